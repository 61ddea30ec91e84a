/*
 * Deflects this surface about its local X axis while the left flag is set and copies the negated
 * angles onto lapRight. While right is set, the surface holds its angle. With neither flag set, it
 * applies a lerp toward 0 whose factor grows by 0.05 per frame.
 */
using UnityEngine;

public class TurnLeft : MonoBehaviour
{

    private PlaneController mPlaneController;
    private float turnSpeed = 50.0f;  
    [SerializeField]
    private GameObject lapRight;
    private float deltaChange = 0.05f;
    private float balance;
    // Use this for initialization
    void Start()
    {
        mPlaneController = transform.root.GetComponent<PlaneController>();
    }
    // Update is called once per frame
    void Update()
    {
        Vector3 mRotate = gameObject.transform.localEulerAngles;       
        if (mPlaneController.left)
        {
            // Restarting the return ramp on every left frame makes the next release begin from a
            // factor of 0.
            balance = 0;
            mRotate.x -= turnSpeed * Time.deltaTime;
        }
        else if (!mPlaneController.right)
        {
            if (balance < 1 )
            {
                balance += deltaChange;              
            }
            // The lerp runs on the stored 0..360 value; after about 20 idle frames the factor
            // reaches 1 and the angle is set to 0.
            mRotate.x = Mathf.Lerp(mRotate.x, 0, balance);
        }

        // Values above 180 become negative so the ±30 clamp applies; for example, 340 becomes -20.
        if (mRotate.x > 180)
        {
            mRotate.x -= 360;
        }

        if (mRotate.x > 30)
        {
            mRotate.x = 30;
        }
        else if (mRotate.x < -30)
        {
            mRotate.x = -30;
        }

        if (mRotate.x < 0)
        {
            mRotate.x += 360;
        }


        gameObject.transform.localEulerAngles = mRotate;
        // lapRight receives the negated angles of all three axes, so it deflects the opposite way.
        lapRight.transform.localEulerAngles = -mRotate;

    }
}
