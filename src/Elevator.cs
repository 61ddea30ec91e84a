/*
 * Tilts this control surface about its local X axis from the up and down flags of the
 * PlaneController on the root object. It moves 50 degrees per second while a flag is set, with up
 * taking priority if both are set, and snaps back to zero when neither is set. The angle is held
 * between -30 and 40 degrees.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

    private PlaneController mPlaneController;
    private float turnSpeed = 50.0f;
    private float angle = -30.0f;
    private float deltaChange = 0.05f;
    private float balance;
	// Use this for initialization
	void Start () {    
        mPlaneController = transform.root.GetComponent<PlaneController>();
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 mRotate = gameObject.transform.localEulerAngles;
        if (!mPlaneController.down && !mPlaneController.up)
        {             
            mRotate.x = 0;
        }
        else if (mPlaneController.up)
        {
            balance = 0;
            mRotate.x -= turnSpeed * Time.deltaTime;
        }
        else if (mPlaneController.down)
        {
            balance = 0;
            mRotate.x += turnSpeed * Time.deltaTime;
        }

        // Euler angles read back in 0..360, so values above 180 become negative before clamping.
        // For example, 350 becomes -10, passes the clamp, and is stored as 350 again below.
        if (mRotate.x > 180)
        {
            mRotate.x -= 360;
        }

        if (mRotate.x > 40)
        {
            mRotate.x = 40;
        }
        else if (mRotate.x < angle)
        {
            mRotate.x = angle;
        }

        if (mRotate.x < 0)
        {
            mRotate.x += 360;
        }


        gameObject.transform.localEulerAngles = mRotate;
	}
}
