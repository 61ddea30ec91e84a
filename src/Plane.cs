using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;

public class Plane : MonoBehaviour
{

    private AeroplaneController mAeroplane;

    // Use this for initialization
    void Start()
    {
        mAeroplane = GetComponent<AeroplaneController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the throttle argument is driven, from the "Vertical" input axis; roll, pitch, yaw
        // and air brakes stay at zero.
        mAeroplane.Move(0, 0, 0, Input.GetAxis("Vertical"), false);
    }

}
