// Stand-in for the Unity engine's physics, kept plain: every collider is an axis-aligned box of its
// size around its object, gravity and forces move each Rigidbody's velocity and position on the
// fixed step, and a body's collider meeting another collider sends the trigger or collision
// messages. Rays hit solid colliders only (as with "Queries Hit Triggers" off).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min { get { return transform.position - size / 2; } }
        internal Vector3 max { get { return transform.position + size / 2; } }
    }

    public class WheelCollider : Collider
    {
        /// <summary>
        /// Only stored, since nothing here turns it into wheel spin or thrust, whereas Unity's
        /// WheelCollider drives its body with it.
        /// </summary>
        public float motorTorque;
    }

    public class Collision
    {
        public readonly Collider collider;
        internal Collision(Collider other) { collider = other; }
        public Transform transform { get { return collider.transform; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;
        Vector3 m_Acceleration;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force) m_Acceleration += force / mass;
            else if (mode == ForceMode.Acceleration) m_Acceleration += force;
            else if (mode == ForceMode.Impulse) velocity += force / mass;
            else velocity += force;
        }

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                if (useGravity) velocity += Physics.gravity * dt;
                velocity += m_Acceleration * dt;
                transform.position += velocity * dt;
            }
            m_Acceleration = Vector3.zero;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Read-only here, whereas Unity lets scripts set Physics.gravity.
        /// </summary>
        public static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<KeyValuePair<Collider, Collider>> s_Contacts = new HashSet<KeyValuePair<Collider, Collider>>();

        static List<Collider> Colliders()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy) all.AddRange(go.GetComponents<Collider>());
            return all;
        }

        static bool Overlap(Collider a, Collider b)
        {
            const float touch = 1e-3f;
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x + touch && amax.x >= bmin.x - touch && amin.y <= bmax.y + touch && amax.y >= bmin.y - touch
                && amin.z <= bmax.z + touch && amax.z >= bmin.z - touch;
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders();
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (GameObject go in Engine.objects)
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (!go.activeInHierarchy || !body) continue;
                body.Step(dt);
                foreach (Collider a in go.GetComponents<Collider>())
                    foreach (Collider b in colliders)
                    {
                        if (b.gameObject == go || !a || !b || !Overlap(a, b)) continue;
                        KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                        bool first = !s_Contacts.Contains(pair);
                        now.Add(pair);
                        if (a.isTrigger || b.isTrigger)
                        {
                            string message = first ? "OnTriggerEnter" : "OnTriggerStay";
                            Engine.SendToAll(b.gameObject, message, a);
                            Engine.SendToAll(go, message, b);
                            continue;
                        }
                        // Only OnCollisionEnter is sent, on a contact's first step, and a
                        // kinematic body sends it too. Unity also sends OnCollisionStay and
                        // OnCollisionExit, and sends collision messages only when a non-kinematic
                        // body takes part.
                        if (first)
                        {
                            Engine.SendToAll(b.gameObject, "OnCollisionEnter", new Collision(a));
                            Engine.SendToAll(go, "OnCollisionEnter", new Collision(b));
                        }
                        if (!body.isKinematic) StopAtFace(body, a, b);
                    }
            }
            foreach (KeyValuePair<Collider, Collider> pair in s_Contacts)
                if (!now.Contains(pair) && pair.Key && pair.Value && (pair.Key.isTrigger || pair.Value.isTrigger)
                    && pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy)
                {
                    Engine.SendToAll(pair.Value.gameObject, "OnTriggerExit", pair.Key);
                    Engine.SendToAll(pair.Key.gameObject, "OnTriggerExit", pair.Value);
                }
            s_Contacts = now;
        }

        // Moves the body out of the other box along the axis of least overlap and stops it on that axis.
        static void StopAtFace(Rigidbody body, Collider a, Collider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            float[] overlap = { Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x), Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y),
                Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z) };
            int axis = overlap[0] < overlap[1] ? (overlap[0] < overlap[2] ? 0 : 2) : (overlap[1] < overlap[2] ? 1 : 2);
            float[] ac = { amin.x + amax.x, amin.y + amax.y, amin.z + amax.z }, bc = { bmin.x + bmax.x, bmin.y + bmax.y, bmin.z + bmax.z };
            float push = Math.Max(0, overlap[axis]) * (ac[axis] < bc[axis] ? -1 : 1);
            Vector3 move = axis == 0 ? new Vector3(push, 0, 0) : axis == 1 ? new Vector3(0, push, 0) : new Vector3(0, 0, push);
            body.transform.position += move;
            Vector3 v = body.velocity;
            if (axis == 0) v.x = 0; else if (axis == 1) v.y = 0; else v.z = 0;
            body.velocity = v;
        }

        // True when the ray meets a solid collider that does not hold the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            foreach (Collider c in Colliders())
            {
                if (c.isTrigger) continue;
                Vector3 cmin = c.min, cmax = c.max;
                float[] lo = { cmin.x, cmin.y, cmin.z }, hi = { cmax.x, cmax.y, cmax.z };
                bool inside = true;
                double near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    inside &= o[i] >= lo[i] && o[i] <= hi[i];
                    if (Math.Abs(dir[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
                    double t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far) return true;
            }
            return false;
        }
    }

    // A flat terrain at its own height.
    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain { get { return Engine.FindFirst<Terrain>(t => true); } }
        /// <summary>
        /// Gives the terrain's world y for every position, whereas Unity samples the heightmap and
        /// measures the height from the terrain's own position.
        /// </summary>
        public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
    }
}
