/*
 * Steers a rigidbody aircraft from press and release calls plus the first propeller's speed, and
 * raises warnings. The public press and release methods set direction flags. Update turns those
 * flags into x and z Euler angles, limited to about ±15 degrees, turns heading while rolled, can
 * ease the angles back to level, and writes them to the transform every frame. Forward
 * acceleration and wheel torque follow the first propeller's speed. Altitude thresholds switch an
 * animator flag and unmute camera audio, and a forward raycast or fast low flight shows a timed
 * warning with looping sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class AirplaneController : MonoBehaviour
{
    private float m_Lift;
    [SerializeField] private UnityEngine.UI.Scrollbar m_Scrollbar;
    private float m_Speed;
    private float mHeight;
    private HashID m_HashID;
    private Rigidbody m_Rigidbody;
    private float m_MaxEnginePower = 40f;  // maximum engine power
    private float m_Throttle = 100f;      // current engine throttle (percentage of maximum, 0 - 100%)
    [SerializeField] private Propeller[] m_Propeller;
    private Animator m_Animator;
    private float balance;
    /// <summary>
    /// Awake sets this to true. Update clears it the first time the height passes 300, and
    /// GetAutoPilot exposes it.
    /// </summary>
    private bool m_AutoPilot = true;
    private bool m_Fly;
    private CursorLockMode cursorLockMode;
    private float deltaChange = 0.0005f;
    private float forceUp;
    public float forceForward;
    [SerializeField] private Transform mCenterOfMass;
    [SerializeField] private GameObject rootCollider;
    /// <summary>
    /// Holds last frame's angles (mX, mY, mZ); the centering lerp in Update starts from these
    /// values.
    /// </summary>
    private Vector3 center;
    /// <summary>
    /// mX and mZ are the x and z Euler angles in degrees, and mY is the heading. Update rebuilds
    /// the rotation from them every frame.
    /// </summary>
    private float mX;
    private float mY;
    private float mZ;
    private WheelCollider[] wheel;

    /// <summary>
    /// Each flag is set by a press method and cleared by the matching release method, so holding
    /// input keeps changing the angle every frame.
    /// </summary>
    private bool left;
    private bool right;
    private bool up;
    private bool down;
    private bool centerBack;
    private float mForce;
    //Warning Airplane
    [SerializeField]
    private Text tWarning;
    /// <summary>
    /// WaringAnimator picks an entry by index: Update passes 1 for fast low flight and Warning
    /// passes 2 for a forward hit.
    /// </summary>
    string[] mWarningText = { "Full throttle for ready fly!", "You can fly now!" ,"There is something in front of the object!"};
    [SerializeField]
    private AudioClip acWarning;
    /// <summary>
    /// Created on the first warning and reused afterwards.
    /// </summary>
    private GameObject gWarning;
    [SerializeField]
    private Animator arWarning;
    // Use this for initialization
    private void Start()
	{
        balance = 0;
        mY = transform.eulerAngles.y;
        center = new Vector3(mX, mY, mZ);
        // The wheels are found under rootCollider and start with zero torque until the first
        // propeller spins.
        wheel = rootCollider.GetComponentsInChildren<WheelCollider>();
        m_Rigidbody = GetComponent<Rigidbody>();
        //Lock cursor to middle of screen
        Cursor.lockState = cursorLockMode;
        //Hide cursor
        Cursor.visible = (CursorLockMode.Locked != cursorLockMode);
        m_HashID = new HashID();
        m_Animator = gameObject.GetComponentInChildren<Animator>();
        // An Animator must exist among the children. Its open flag starts true and is later driven
        // by height.
        m_Animator.SetBool(m_HashID.m_OpenID, true);

        for (int i = 0; i < wheel.Length; i++)
        {
            wheel[i].motorTorque = 0f;
        }

    }
    private void Awake()
    {
        m_AutoPilot = true;
    }
    // Update is called once per frame
    private void Update()
    {
        // Any positive scrollbar value marks the propellers ready. PropellerActive indexes four
        // entries, so m_Propeller needs at least four.
        if (m_Scrollbar.value > 0)
        {
            PropellerActive();
        }
        if (up)
        {
            // The angle changes by 3 degrees per second; at 60 fps that is 0.05 per frame, about 5
            // seconds from 0 to -15. The check runs before the step, so the angle can pass the
            // limit by up to one frame's change.
            if (mX > -15)
            {
                mX -= Time.deltaTime * 3;
            }
           
        }
        if (down)
        {
            if (mX < 15)
            {
                mX += Time.deltaTime * 3;
            }
           
        }


        if (left)
        {
            if (mZ < 15)
            {
                mZ += Time.deltaTime * 3;
            }
            
        }
        if (right)
        {
            if (mZ > -15)
            {
                mZ -= Time.deltaTime * 3;
            }
           
        }


        // While rolled past a ±0.1 degree dead band, the heading turns 3 degrees per second
        // against the sign of mZ; a smaller residue leaves the heading unchanged.
        if (mZ > 0.1f)
        {
            mY -= Time.deltaTime * 3;
        }
        else if (mZ < -0.1f)
        {
            mY += Time.deltaTime * 3;
        }

        if (centerBack)
        {
            
            // balance rises 0.0005 per frame, so it reaches 1 after 2000 frames. The timing depends
            // on frame rate.
            if(balance < 1)
            {
                balance += deltaChange;
            }
            if (mX != 0)
            {
                // center is rewritten from mX every frame, so each frame removes a fraction balance
                // of the remaining angle.
                mX = Mathf.Lerp(center.x, 0, balance);
            }
            mY = center.y;
            if (mZ != 0)
            {
                mZ = Mathf.Lerp(center.z, 0, balance);
            }
            
        }
        // When the propeller speed is above 200 and the height is below 50, warning text 1 is
        // shown each frame.
        float speed = m_Propeller[0].GetSpeed();
        if (speed > 200)
        {
            if(transform.position.y < 50)
            {
                WaringAnimator(1);
            }
        }
        // The raycast warning runs first, then thrust is applied, then the forward speed is
        // sampled.
        Warning();
        PlaneControl();
        CalculateForwardSpeed();
        if (speed > 0)
        {
            for (int i = 0; i < wheel.Length; i++)
            {
                wheel[i].motorTorque = 10f;
            }
        }
        // center is refreshed after every angle change so the next frame's lerp starts from these
        // angles. Setting eulerAngles replaces any rotation physics produced.
        center = new Vector3(mX, mY, mZ);
        transform.eulerAngles = new Vector3(mX, center.y, mZ);
        // Above 30 the flag goes false, and between 0 and 30 it goes true. At exactly 30, or at 0
        // and below, it stays as it was.
        if (transform.position.y > 30)
        {
            m_Animator.SetBool(m_HashID.m_OpenID, false);
        }
        else if(transform.position.y > 0)
        {
            if(transform.position.y < 30)
            {
                 m_Animator.SetBool(m_HashID.m_OpenID, true) ;
            }
        }
        if(transform.position.y > 300)
        {
            if(m_AutoPilot)
            {
                m_AutoPilot = false;
                // The main camera must carry an AudioSource.
                Camera.main.GetComponent<AudioSource>().mute = false;
            }
        }
        
    }

    private void PlaneControl()
    {
        m_Speed = m_Propeller[0].GetSpeed();
        Vector3 forward = transform.forward;
        // Acceleration mode ignores mass, so the propeller speed is used directly as an
        // acceleration along the nose.
        m_Rigidbody.AddForce(forward * m_Speed, ForceMode.Acceleration);
    }

    private void CalculateForwardSpeed()
    {
        Vector3 localVelocity = transform.InverseTransformDirection(m_Rigidbody.velocity);
        // Backward motion reads as 0.
        forceForward = Mathf.Max(0, localVelocity.z);
    }
    /// <summary>
    /// mHeight moves by 1 per call toward the target and becomes the impulse size. Descent is only
    /// applied above 50.
    /// </summary>
    private void Driver(float height)
    {
        if (mHeight < height)
        {
            mHeight += 1;
        }
        if (mHeight > height)
        {
            mHeight -= 1;
        }
        if (height < this.transform.position.y)
        {
            if (transform.position.y > 50)
            {
                DecreaseHeight(mHeight);
            }

        }
        if (transform.position.y < height)
        {
            IncreaseHeight(mHeight);
        }
    }

    private void AutoPilot(float height)
    {
        // Same steps as Driver, but only for targets above 200.
        if (height > 200)
        {
            if (mHeight < height)
            {
                mHeight += 1;
            }
            if (mHeight > height)
            {
                mHeight -= 1;
            }
            if (height < this.transform.position.y)
            {
                if (transform.position.y > 50)
                {
                    DecreaseHeight(mHeight);
                }

            }
            if (transform.position.y < height)
            {
                IncreaseHeight(mHeight);
            }
        }
    }
    public bool GetAutoPilot()
    {
        return m_AutoPilot;
    }
    private void Move(float speed)
    {
        m_Rigidbody.AddForce(transform.forward * speed, ForceMode.Impulse);
    }
    private void Brake(float speed)
    {
        // Velocity is zeroed first, so the backward impulse alone sets the new motion.
        m_Rigidbody.velocity = Vector3.zero;
        m_Rigidbody.AddForce(-transform.forward * speed, ForceMode.Impulse);
    }

    private void IncreaseHeight(float speed)
    {
        m_Rigidbody.AddForce( Vector3.up * speed, ForceMode.Impulse);

    }
    private void DecreaseHeight(float speed)
    {
        m_Rigidbody.velocity = Vector3.zero;
        int ratio = 1;
        if (m_Scrollbar.value == 0)
        {
            ratio = 10;
        }
        // The size comes from the first propeller's limit, not from the argument. For example, a
        // limit of 5 gives 50, or 500 while the scrollbar is at 0.
        m_Rigidbody.AddForce(-Vector3.up * (m_Propeller[0].GetLimit() * 10 )* ratio, ForceMode.Impulse);
    }

    private void PropellerActive()
    {
        // The loop always runs four times, whatever the array's length.
        for(int i = 0; i < 4; i++)
        {
            m_Propeller[i].ready = true;
        }
    }
    private void Off()
    {
        m_Fly = false;
    }


    private void MouseOrbitOff()
    {
    }
    private void MouseOrbitOn()
    {
    }

    public void Center()
    {
        centerBack = true;
        // Resetting balance makes each new centering start slowly again.
        balance = 0f;
    }
    public void UnCenter()
    {
        centerBack = false;
    }

    public void IncreaseX()
    {
        // IncreaseX raises mX through the down flag. DecreaseX lowers it through up, and the Z
        // pair raises or lowers mZ through left and right.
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
    private void ClampHeight(float x)
    {
        if(x>30)
        {
            x = 30;
        }
        if(x < -30)
        {
            x = 30;
        }

    }

    private void Warning()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        // Any collider within 8000 units ahead triggers warning text 2 on every frame it is hit.
        if (Physics.Raycast(transform.position, fwd, 8000f))
        {
            WaringAnimator(2);
        }
    }

    public void WaringAnimator(int index)
    {
        // A new on and off cycle only starts while the on flag is false.
        if (!arWarning.GetBool(Animator.StringToHash("on")))
            WarningON();
        tWarning.text = mWarningText[index];
        // The sound object is placed at the camera, and the AudioSource is added once with
        // acWarning, set to loop and played if silent.
        if (gWarning == null)
            gWarning = new GameObject();
        gWarning.transform.position = Camera.main.transform.position;
        if (gWarning.GetComponent<AudioSource>() == null)
            gWarning.AddComponent<AudioSource>().clip = acWarning;
        gWarning.GetComponent<AudioSource>().loop = true;
        if (!gWarning.GetComponent<AudioSource>().isPlaying)
            gWarning.GetComponent<AudioSource>().Play();
    }

    private void WarningON()
    {
        int warningHash = Animator.StringToHash("on");
        // When off, this turns the flag on and schedules WarningOFF. When WarningOFF calls back 3
        // seconds later, the else branch turns it off and stops the sound, so a warning that is
        // still triggered starts again on the next call.
        if(!arWarning.GetBool(warningHash))
        {
            arWarning.SetBool(warningHash, true);
            StartCoroutine(WarningOFF());
        }
        else
        {
            arWarning.SetBool(warningHash, false);
            gWarning.GetComponent<AudioSource>().Stop();
        }
    }

    System.Collections.IEnumerator WarningOFF()
    {
        yield return new WaitForSeconds(3);
        WarningON();
    }
}
