// Stand-in for the engine's GameObject (no renderer): components, hierarchy activity, tags and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool activeFlag = true;
        string objectTag = "Untagged";

        public GameObject(string name) : this(name, typeof(Transform), true)
        {
        }

        internal GameObject(string name, Type transformType, bool register)
        {
            this.name = name;
            Engine.Register(this);
            Attach((Component)Activator.CreateInstance(transformType, true));
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public string tag
        {
            get { return objectTag; }
            // Any string is accepted here, unlike Unity, which throws when the tag is not defined
            // in the tag manager; null is stored as "Untagged".
            set { objectTag = value ?? "Untagged"; }
        }

        public bool activeSelf
        {
            get { return activeFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parentTransform;
                return activeFlag && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value || destroyed)
            {
                return;
            }
            Engine.ChangeHierarchy(this, () => activeFlag = value);
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // Only a RectTransform may replace the plain Transform; the rest keep the one there.
                if (type == typeof(RectTransform) && !(transform is RectTransform))
                {
                    var rect = new RectTransform();
                    rect.owner = this;
                    rect.TakeOver(transform);
                    components[0] = rect;
                }
                return transform;
            }
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Engine.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        // Depth first, this object first; inactive objects only when asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in go.transform.childList)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Calls the method of that name (public or not) on every MonoBehaviour of this active object, if it has one.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (activeInHierarchy && !destroyed)
            {
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour && !c.destroyed)
                    {
                        // The options argument is never passed on, so RequireReceiver has no
                        // effect here, unlike Unity, which logs an error when no component has the
                        // method.
                        Engine.Call(c, methodName, value, true);
                    }
                }
            }
        }
    }
}
