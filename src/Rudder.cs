/*
 * Swings the rudder about its local Y axis at 50 degrees per second while the root
 * PlaneController's left or right flag is set, with right taking priority if both are set. The
 * angle is held within ±30 degrees. When neither flag is set, the rudder snaps back to zero at
 * once.
 */
using UnityEngine;

public class Rudder : MonoBehaviour {

    private PlaneController mPlaneController;
    private float turnSpeed = 50.0f;    
    private float deltaChange = 0.05f;
    private float balance;
    // Use this for initialization
    void Start() {
        mPlaneController = transform.root.GetComponent<PlaneController>();
    }

    // Update is called once per frame
    void Update()
    {     
        TurnRudder();
    }

    public void TurnRudder()
    {
        Vector3 mRotate = gameObject.transform.localEulerAngles;
        if (!mPlaneController.right && !mPlaneController.left)
        {
            mRotate.y = 0;
            gameObject.transform.localEulerAngles = mRotate;
        }
        else
        {
            if (mPlaneController.right)
            {
                balance = 0;
                mRotate.y -= turnSpeed * Time.deltaTime;
            }
            else if (mPlaneController.left)
            {
                balance = 0;
                mRotate.y += turnSpeed * Time.deltaTime;
            }

            // Maps the 0..360 reading to signed degrees before clamping; for example, 340 becomes
            // -20, stays within range, and is stored as 340 again below.
            if (mRotate.y > 180)
            {
                mRotate.y -= 360;
            }

            if (mRotate.y > 30)
            {
                mRotate.y = 30;
            }
            else if (mRotate.y < -30)
            {
                mRotate.y = -30;
            }

            // Converts negative results back to 0..360 before writing them to the transform.
            if (mRotate.y < 0)
            {
                mRotate.y += 360;
            }


            gameObject.transform.localEulerAngles = mRotate;
        }

    }
}
