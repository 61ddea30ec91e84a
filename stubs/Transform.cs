// Stand-in for the Unity engine's Transform: a position and rotation relative to a parent, without
// scale. Translate and Rotate work in local space, as Unity's default Space.Self does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal void TakeOver(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_LocalRotation = old.m_LocalRotation;
            m_Parent = old.m_Parent;
            if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(old)] = this;
            m_Children.AddRange(old.m_Children);
            foreach (Transform child in m_Children) child.m_Parent = this;
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_Parent.rotation * m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (m_Parent != null) m_Parent.m_Children.Remove(this);
                m_Parent = value;
                if (value != null) value.m_Children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(float x, float y, float z) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(x, y, z); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
    }

    /// <summary>
    /// Has none of Unity's anchors, pivot or size and only takes the plain Transform's place.
    /// </summary>
    public class RectTransform : Transform { }
}
