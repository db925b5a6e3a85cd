// Stand-in for the engine's Object base, ScriptableObject and serialization attributes (no renderer).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value ?? ""; }
        }

        public int GetInstanceID()
        {
            // Identity hash codes can repeat across objects in this stub, unlike Unity, whose
            // instance IDs are unique among loaded objects.
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        // A destroyed object compares equal to null and is false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return GetInstanceID();
        }

        public static void Destroy(Object obj)
        {
            Engine.QueueDestroy(obj);
        }

        // Clones the whole hierarchy; the clone is live at once (or once the scene being built is done).
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original);
        }

        // Live components on objects active in the hierarchy; never assets.
        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in Engine.FindComponents(type))
            {
                return c;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (Component c in Engine.FindComponents(typeof(T)))
            {
                found.Add((T)(Object)c);
            }
            return found.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here, unlike Unity, which keeps them in its min and max fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public enum SendMessageOptions
    {
        /// <summary>
        /// Only DontRequireReceiver exists here, unlike Unity, which also has RequireReceiver as 0.
        /// </summary>
        DontRequireReceiver = 1
    }

    public enum Space
    {
        Self = 1
    }
}
