// Stand-in for the engine's physics (no simulation): colliders' world boxes begin to overlap -> trigger/collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        bool m_Enabled = true;
        [SerializeField]
        bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        internal override bool IsEnabled
        {
            get { return m_Enabled; }
        }

        // World axis-aligned box: local center through the transform, size times lossyScale (rotation ignored).
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds(transform.TransformPoint(LocalCenter), size);
            }
        }

        internal virtual Vector3 LocalCenter
        {
            get { return Vector3.zero; }
        }

        internal virtual Vector3 LocalSize
        {
            get { return Vector3.zero; }
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField]
        Vector3 m_Center = Vector3.zero;
        [SerializeField]
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        internal override Vector3 LocalCenter { get { return m_Center; } }
        internal override Vector3 LocalSize { get { return m_Size; } }
    }

    // Keeps its velocity; nothing moves or turns it.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void AddTorque(float x, float y, float z)
        {
        }
    }

    public class Collision
    {
        /// <summary>
        /// Only the other collider is held here, unlike Unity's Collision, which also carries
        /// contact points, impulse and relative velocity.
        /// </summary>
        readonly Collider other;

        internal Collision(Collider other)
        {
            this.other = other;
        }

        public GameObject gameObject { get { return other.gameObject; } }
    }

    internal static class PhysicsWorld
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // One frame: pairs whose boxes begin to overlap send OnTriggerEnter or OnCollisionEnter to both objects.
        internal static void Step()
        {
            var colliders = new List<Collider>();
            var boxes = new List<Bounds>();
            foreach (GameObject go in Engine.live)
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is Collider collider && collider.enabled && !collider.destroyed)
                    {
                        colliders.Add(collider);
                        boxes.Add(collider.bounds);
                    }
                }
            }
            var now = new HashSet<(Collider, Collider)>();
            var began = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!boxes[i].Intersects(boxes[j]) || a.transform.IsChildOf(b.transform)
                        || b.transform.IsChildOf(a.transform))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
                    {
                        began.Add((a, b));
                    }
                }
            }
            touching = now;
            // Only the Enter messages are sent in this stub; Unity also sends the Stay and Exit
            // messages for triggers and collisions.
            foreach ((Collider a, Collider b) in began)
            {
                if (!Live(a) || !Live(b))
                {
                    continue;
                }
                // Neither message needs a Rigidbody here, unlike Unity, where a trigger event
                // needs a Rigidbody on one of the pair and a collision message needs a
                // non-kinematic one.
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        static bool Live(Collider c)
        {
            return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
        }

        internal static void Reset()
        {
            touching.Clear();
        }
    }
}
