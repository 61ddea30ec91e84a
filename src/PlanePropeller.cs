/*
 * Spins two propeller transforms around this object in opposite directions and eases this object's
 * AudioSource pitch toward the throttle of the root PlaneController. Zero throttle drops the pitch
 * to 0.1. The lerp factor grows by 0.001 per frame until it reaches 1, so the pitch tracks the
 * throttle more closely over time. The spin axis is the forward vector scaled by throttle times
 * force plus pitch.
 */
using UnityEngine;

public class PlanePropeller : MonoBehaviour
{
    private PlaneController m_PlaneController;
    [SerializeField]
    private Transform m_Propeller1;
    [SerializeField]
    private Transform m_Propeller2;
    private AudioSource mAudioSource;
    private float pitchChange;
    private float mSpeedPropeller;
    private float deltaChange = 0.001f;

    void Start()
    {
        pitchChange = 0;
        mAudioSource = GetComponent<AudioSource>();       
        mAudioSource.mute = false;
        m_PlaneController = transform.root.GetComponent<PlaneController>();
    }

    void Update()
    {
        CalculatePitch();
        ApplyPropeller();
    }

    private void ApplyPropeller()
    {
        // The two blades turn at 720 and 360 degrees per second in opposite directions about the
        // same point.
        m_Propeller1.RotateAround(transform.position, transform.forward * mSpeedPropeller, Time.deltaTime * -720f);
        m_Propeller2.RotateAround(transform.position, transform.forward * mSpeedPropeller, Time.deltaTime * 360f);
    }

    private void CalculatePitch()
    {
        mSpeedPropeller = m_PlaneController.scr_Throttle.value * m_PlaneController.m_Force;
        if (m_PlaneController.scr_Throttle.value == 0)
        {
            mAudioSource.pitch = 0.1f;
        }
        if (mAudioSource.pitch > 1)
        {
            mAudioSource.pitch = 1;
        }
        // Unlike PlaneAudio, this factor grows at any throttle and stops at 1 after about 1000
        // frames.
        if (pitchChange < 1)
        {
            pitchChange += deltaChange;
        }

        mAudioSource.pitch = Mathf.Lerp(mAudioSource.pitch, m_PlaneController.scr_Throttle.value, pitchChange);
        // For example, throttle 0.5, force 100 and pitch 0.5 give 50.5.
        mSpeedPropeller += mAudioSource.pitch;
    }
}
