/*
 * Drives the main camera's AudioSource pitch from the throttle of the root PlaneController. Zero
 * throttle drops the pitch to 0.1; otherwise the pitch is eased toward the throttle value each
 * frame.
 */
using UnityEngine;

public class PlaneAudio : MonoBehaviour
{
    private PlanePropeller m_PlanePropeller;
    private PlaneController m_PlaneController;
    private AudioSource m_AudioSource;
    private float m_PitchChange;
    private float m_DeltaChange = 0.001f;

    // Use this for initialization
    void Start()
    {
        m_PlanePropeller = GetComponent<PlanePropeller>();
        m_PlaneController = transform.root.GetComponent<PlaneController>();
        m_AudioSource = Camera.main.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        CalculatePitch();
    }

    private void CalculatePitch()
    {
        if(m_PlaneController.scr_Throttle.value == 0)
        {
            m_AudioSource.pitch = 0.1f;
        }
        if (m_AudioSource.pitch > 1)
        {
            m_AudioSource.pitch = 1;
        }
        // The lerp factor grows by 0.001 per frame only while the throttle is full and is never
        // reset, so the pitch follows the throttle more tightly the longer full throttle has been
        // held.
        if(m_PitchChange < 1 && m_PlaneController.scr_Throttle.value == 1)
        {
            m_PitchChange += m_DeltaChange;
        }
        m_AudioSource.pitch = Mathf.Lerp(m_AudioSource.pitch, m_PlaneController.scr_Throttle.value, m_PitchChange);
    }
}
