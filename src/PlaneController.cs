/*
 * Flies the plane each frame. It moves the plane forward by an amount scaled from the throttle
 * scrollbar and sets its rotation from pitch, roll and yaw built up from the direction flags. It
 * also opens or closes the landing gear with a downward raycast, turns gravity on near the ground
 * or at zero throttle, and raises a warning when something lies ahead. The button handlers at the
 * bottom set the public flags, which Elevator, Rudder, TurnLeft and TurnRight read; PlanePropeller
 * and PlaneAudio read the throttle. Wall hits reach GameController through SetMissonFailed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneController : MonoBehaviour
{
    [SerializeField]
    public Scrollbar scr_Throttle;
    [SerializeField]
    private Text tWarning;
    [SerializeField]
    private AudioClip acWarning;
    [SerializeField]
    private Animator arWarning;
    [SerializeField]
    private GameController gamecontroller;

    /// <summary>
    /// Indexed by WaringAnimator; this class only uses index 2.
    /// </summary>
    private string[] mWarningText = new string[]
    {
        "Full throttle for ready fly!",  
        "You can fly now!",
        "There is something in front of the object!"
    };

    /// <summary>
    /// Set each frame by ApplyGravity; while false, Driver clears the velocity and RotatePlane
    /// allows roll and yaw.
    /// </summary>
    private bool isGround = true;
    private GameObject gWarning;
    private Rigidbody m_Rigidbody;
    private float m_EnginePower;   
    private Animator m_Animator;
    private HashID m_HashID;
    private float deltaChange = 0.0005f;
    /// <summary>
    /// Set to 100 in Start; it scales forward movement here and propeller speed in PlanePropeller.
    /// </summary>
    public float m_Force;
    private float m_Forward;
    /// <summary>
    /// Last frame's angles, used as the starting point of the centering lerp.
    /// </summary>
    private Vector3 center;
    private float mLimitX = 30;
    private float mLimitZ = 30;
    private float mRotateSpeed = 10.0f;
    /// <summary>
    /// Pitch, yaw and roll in degrees, kept here rather than read from the transform, so they are
    /// not wrapped to 0..360.
    /// </summary>
    private float mX;
    private float mY;
    private float mZ;
    public bool left;
    public bool right;
    public bool up;
    public bool down;
    public bool centerBack;
    public bool isAuto;
    private float mForce;
    private float balance;

    // Use this for initialization
    void Start()
    {
        m_HashID = new HashID();
        m_Animator = gameObject.GetComponentInChildren<Animator>();
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Animator.SetBool(m_HashID.m_OpenID, true);
        m_Force = 100f;
        balance = 0;
        // Auto mode starts at full throttle.
        if (isAuto)
        {
            scr_Throttle.value = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Driver reads isGround as ApplyGravity set it on the previous frame, because ApplyGravity
        // runs later in this sequence.
        Driver();
        RotatePlane();
        OpenWheelAndCloseWheel();
        ApplyGravity();
        Warning();
    }
    public void SetMissonFailed()
    {
        gamecontroller.SetCollisionWall(true);
    }
    public float CalculateForwardSpeed()
    {
        // For example, a throttle of 0.5 gives 500.
        return scr_Throttle.value * 1000;
    }

    private void Driver()
    {
        if (!isGround)
        {
            // In the air, the rigidbody velocity is cleared so only the Translate below moves the
            // plane.
            m_Rigidbody.velocity = Vector3.zero;
        }
        // balance rises by 0.0005 * 100 = 0.05 per frame, so thrust ramps up over about 20 frames;
        // RotatePlane's centering also adds to it.
        if (balance < 1)
        {
            balance += deltaChange * m_Force;
        }
        // z becomes throttle * balance and at full ramp equals the throttle value.
        float z = Mathf.Lerp(0, scr_Throttle.value, balance);
        Vector3 speed = new Vector3(0, 0, z);
        // Translate is in local space, so movement follows the heading; at full throttle and full
        // balance this is 100 units per second.
        transform.Translate(speed * Time.deltaTime * m_Force);
    }

    public void ResetBalance()
    {
        balance = 0f;
    }
    private void RotatePlane()
    {
        if (up)
        {
            if (mX > -mLimitX)
            {
                // Nose-up builds at a fifth of the return speed: 2 degrees per second, against 10
                // per second back to zero, and the return is clamped so it cannot overshoot.
                mX -= Time.deltaTime * mRotateSpeed / 5;
            }
        }
        else
        {
            if (mX < 0)
            {
                mX += Time.deltaTime * mRotateSpeed;
                mX = Mathf.Clamp(mX, -mLimitX, 0);
            }
        }

        if (down)
        {
            if (mX < mLimitX)
            {
                mX += Time.deltaTime * mRotateSpeed / 5;
            }
        }
        else
        {
            if (mX > 0)
            {
                mX -= Time.deltaTime * mRotateSpeed;
                mX = Mathf.Clamp(mX, 0, mLimitX);
            }
        }
        // Roll only changes in the air; on the ground, mZ keeps its last value.
        if (!isGround)
        {
            if (left)
            {
                if (mZ < mLimitZ)
                {
                    mZ += Time.deltaTime * mRotateSpeed;
                }
            }
            else
            {
                if (mZ > 0)
                {
                    mZ -= Time.deltaTime * mRotateSpeed;
                    mZ = Mathf.Clamp(mZ, 0, mLimitZ);
                }
            }
            if (right)
            {
                if (mZ > -mLimitZ)
                {
                    mZ -= Time.deltaTime * mRotateSpeed;
                }
            }
            else
            {
                if (mZ < 0)
                {
                    mZ += Time.deltaTime * mRotateSpeed;
                    mZ = Mathf.Clamp(mZ, -mLimitZ, 0);
                }
            }

            // Yaw follows roll: a bank beyond 0.1 degrees turns the heading at 10 degrees per
            // second, and a left bank lowers mY.
            if (mZ > 0.1)
            {
                mY -= Time.deltaTime * mRotateSpeed;
            }
            else if (mZ < -0.1)
            {
                mY += Time.deltaTime * mRotateSpeed;
            }
        }

        if (centerBack)
        {
            // Centering shares balance with Driver, so both ramps add to the same factor; it is
            // cleared only by ResetBalance.
            if (balance < 1)
            {
                balance += deltaChange * mRotateSpeed;
            }
            if (mX != 0)
            {
                // Eases from last frame's angles toward level; once balance reaches 1, pitch and
                // roll snap to 0 while the heading is kept.
                mX = Mathf.Lerp(center.x, 0, balance);
            }
            mY = center.y;
            if (mZ != 0)
            {
                mZ = Mathf.Lerp(center.z, 0, balance);
            }
        }
        center = new Vector3(mX, mY, mZ);
        // Writes world angles, replacing any rotation physics applied this frame.
        transform.eulerAngles = new Vector3(mX, center.y, mZ); 
    }

    private void ApplyGravity()
    {
        // Gravity comes on at zero throttle, or below height 20 unless climbing; in both cases the
        // plane counts as grounded.
        if (scr_Throttle.value == 0 || (transform.position.y < 20 && !up))
        {
            m_Rigidbody.useGravity = true;
            isGround = true;
        }
        else
        {
            isGround = false;
            m_Rigidbody.useGravity = false;
        }
    }

    private void OpenWheelAndCloseWheel()
    {
        Vector3 dir = transform.TransformDirection(Vector3.down);
        // The gear opens when any collider lies within 50 units along the plane's down direction,
        // cast from one unit above its pivot.
        if (Physics.Raycast(transform.position + Vector3.up, dir, 50))
        {
            m_Animator.SetBool(m_HashID.m_OpenID, true);
        }
        else
        {
            m_Animator.SetBool(m_HashID.m_OpenID, false);
        }
    }

    private void Warning()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        // Any collider within 3000 units straight ahead turns the warning on for that frame.
        if (Physics.Raycast(transform.position, fwd, 3000f))
        {
            WarningON();
        }
        else
        {
            WarningOFF();
        }
    }

    public void WaringAnimator(int index)
    {
        // The index must be within the three entries of mWarningText.
        tWarning.text = mWarningText[index];
        if (gWarning == null)
        {
            // One holder object is reused, with one looping AudioSource that WarningOFF removes.
            gWarning = new GameObject();
        }
        // Parented to the main camera so the warning is heard where the camera is.
        gWarning.transform.position = Camera.main.transform.position;
        gWarning.transform.parent = Camera.main.transform;
        // The clip is assigned only when the source is added; WarningOFF destroys the source, so
        // the next warning adds a fresh one.
        if (gWarning.GetComponent<AudioSource>() == null)
            gWarning.AddComponent<AudioSource>().clip = acWarning;
        gWarning.GetComponent<AudioSource>().loop = true;
        if (!gWarning.GetComponent<AudioSource>().isPlaying)
            gWarning.GetComponent<AudioSource>().Play();
    }

    private void WarningON()
    {
        WaringAnimator(2);
        int warningHash = Animator.StringToHash("on");
        // Sets the animator flag only when it is not already on.
        if (!arWarning.GetBool(warningHash))
        {
            arWarning.SetBool(warningHash, true);
        }
    }

    private void WarningOFF() {
        // Removes the warning's AudioSource, leaving the camera's own engine sound alone.
        if (gWarning != null && gWarning.GetComponent<AudioSource>())
        {
            Destroy(gWarning.GetComponent<AudioSource>());
        }
        int warningHash = Animator.StringToHash("on");
        arWarning.SetBool(warningHash, false);
    }

    /// <summary>
    /// Empty handlers; input reaches this class through the flag setters below.
    /// </summary>
    public void Elevator()
    {
    }

    public void TurnLeft()
    {

    }

    public void TurnRight()
    {

    }

    /// <summary>
    /// Centering lasts while Center is held; UnCenter stops it, but balance keeps whatever value
    /// its ramp reached.
    /// </summary>
    public void Center()
    {
        centerBack = true;
    }
    public void UnCenter()
    {
        centerBack = false;
    }

    /// <summary>
    /// IncreaseX maps to down, DecreaseX to up, IncreaseZ to left and DecreaseZ to right, each
    /// cleared by its Un pair; the Y handlers do nothing.
    /// </summary>
    public void IncreaseX()
    {
        down = true;
    }

    public void IncreaseY()
    {

    }

    public void IncreaseZ()
    {
        left = true;
    }

    public void UnIncreaseX()
    {
        down = false;
    }

    public void UnIncreaseY()
    {

    }

    public void UnIncreaseZ()
    {
        left = false;
    }

    public void DecreaseX()
    {
        up = true;
    }

    public void DecreaseY()
    {

    }

    public void DecreaseZ()
    {
        right = true;
    }

    public void UnDecreaseX()
    {
        up = false;
    }

    public void UnDecreaseY()
    {

    }

    public void UnDecreaseZ()
    {
        right = false;
    }
}
