// Replacement for the standard assets' aeroplane controller, which can't be had here, written from
// its one caller (src/Plane.cs): Move turns the plane by roll, pitch and yaw and drives it forward
// through its Rigidbody in proportion to the throttle; the air brakes slow it.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
        public float m_MaxEnginePower = 40f;
        public float m_TurnSpeed = 45f;
        public float m_AirBrakesEffect = 3f;
        private Rigidbody m_Rigidbody;

        private void Start()
        {
            m_Rigidbody = GetComponent<Rigidbody>();
        }

        public void Move(float roll, float pitch, float yaw, float throttle, bool airBrakes)
        {
            float turn = m_TurnSpeed * Time.deltaTime;
            transform.Rotate(pitch * turn, yaw * turn, -roll * turn);
            m_Rigidbody.AddForce(transform.forward * (throttle * m_MaxEnginePower));
            if (airBrakes)
            {
                m_Rigidbody.velocity = m_Rigidbody.velocity * Mathf.Max(0, 1 - m_AirBrakesEffect * Time.deltaTime);
            }
        }
    }
}
