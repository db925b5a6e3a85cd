// Stand-in for the engine's player loop (no renderer): the host's API, life cycle, frames, scenes, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // [NonSerialized]/[Serializable] are read as the engine's serializer reads them

namespace UnityEngine
{
    public static class EngineHost
    {
        // Application.LoadLevel(name) runs build.
        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        // Resources.Load(path) returns it.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            Resources.prefabs[path] = prefab;
        }

        // While open, new GameObjects and their components are assets: never woken, updated, found or destroyed.
        public static IDisposable BuildingAssets()
        {
            Engine.assetDepth++;
            return new AssetScope();
        }

        // Loads now: destroys the live objects, builds the scene, wakes what it made.
        public static void LoadScene(string name)
        {
            Engine.LoadSceneNow(name);
        }

        public static void Step()
        {
            Engine.Frame();
        }

        // Steps until that much unscaled time has passed.
        public static void Run(float seconds)
        {
            double end = Time.unscaledTime + seconds - 1e-6;
            while (Time.unscaledTime < end)
            {
                Engine.Frame();
            }
        }

        public static void Reset()
        {
            Engine.Reset();
        }

        public static string SceneName
        {
            get { return Engine.sceneName; }
        }

        // Live, not destroyed, in creation order.
        public static List<GameObject> LiveObjects
        {
            get { return new List<GameObject>(Engine.live); }
        }

        sealed class AssetScope : IDisposable
        {
            bool done;

            public void Dispose()
            {
                if (!done)
                {
                    done = true;
                    Engine.assetDepth--;
                }
            }
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static int assetDepth;
        internal static string sceneName = "";
        internal static string pendingScene;
        static int deferDepth;
        static readonly List<Component> pendingWake = new List<Component>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes =
            new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // ---- objects and life cycle ----

        internal static void Register(GameObject go)
        {
            if (assetDepth > 0)
            {
                go.isAsset = true;
            }
            else
            {
                live.Add(go);
            }
        }

        // Run-time components wake at once on an active object; while a scene or a clone is being built, afterwards.
        internal static void ComponentAdded(Component c)
        {
            if (c.owner.isAsset)
            {
                return;
            }
            if (deferDepth > 0)
            {
                pendingWake.Add(c);
            }
            else if (c.owner.activeInHierarchy)
            {
                Wake(c);
            }
        }

        static void FlushWake()
        {
            while (deferDepth == 0 && pendingWake.Count > 0)
            {
                List<Component> batch = new List<Component>(pendingWake);
                pendingWake.Clear();
                foreach (Component c in batch)
                {
                    if (!c.awoken && !c.destroyed && c.owner.activeInHierarchy)
                    {
                        Wake(c);
                    }
                }
            }
        }

        static void Wake(Component c)
        {
            c.awoken = true;
            Call(c, "Awake");
            if (c.IsEnabled && !c.enableCalled && !c.destroyed && c.owner.activeInHierarchy)
            {
                c.enableCalled = true;
                Call(c, "OnEnable");
            }
        }

        // Runs a change of activity or parent, then the callbacks of the objects whose activeInHierarchy changed.
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var subtree = new List<GameObject>();
            Subtree(go, subtree);
            var before = new bool[subtree.Count];
            for (int i = 0; i < subtree.Count; i++)
            {
                before[i] = subtree[i].activeInHierarchy;
            }
            change();
            if (go.isAsset)
            {
                return;
            }
            for (int i = 0; i < subtree.Count; i++)
            {
                GameObject g = subtree[i];
                if (before[i] == g.activeInHierarchy || g.destroyed)
                {
                    continue;
                }
                foreach (Component c in g.components.ToArray())
                {
                    if (c.destroyed || g.activeInHierarchy != !before[i])
                    {
                        continue;
                    }
                    if (g.activeInHierarchy)
                    {
                        if (!c.awoken)
                        {
                            if (deferDepth == 0)
                            {
                                Wake(c);
                            }
                        }
                        else if (c.IsEnabled && !c.enableCalled)
                        {
                            c.enableCalled = true;
                            Call(c, "OnEnable");
                        }
                    }
                    else if (c.enableCalled)
                    {
                        c.enableCalled = false;
                        Call(c, "OnDisable");
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.awoken || b.destroyed || b.owner.isAsset || !b.owner.activeInHierarchy)
            {
                return;
            }
            if (b.enabled && !b.enableCalled)
            {
                b.enableCalled = true;
                Call(b, "OnEnable");
            }
            else if (!b.enabled && b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
        }

        static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.childList)
            {
                Subtree(child.gameObject, into);
            }
        }

        internal static IEnumerable<Component> FindComponents(Type type)
        {
            foreach (GameObject go in live.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        // ---- calling the game's methods by name ----

        // The most derived method of that name (any visibility) taking no argument, or one if allowed.
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        if (m.GetParameters().Length == 0)
                        {
                            break;
                        }
                    }
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static bool Call(Component c, string name)
        {
            return Call(c, name, null, false);
        }

        // Calls it if there; an exception is logged and the frame goes on, as in the engine.
        internal static bool Call(Component c, string name, object argument, bool allowArgument)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] parameters = m.GetParameters();
            if (parameters.Length == 1 && !allowArgument)
            {
                return false;
            }
            object[] args = null;
            if (parameters.Length == 1)
            {
                Type p = parameters[0].ParameterType;
                if (argument != null && !p.IsInstanceOfType(argument))
                {
                    return false;
                }
                args = new[] { argument ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
            }
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, Time.scaledTime + Math.Max(0, delay)));
        }

        internal static bool IsInvoking(MonoBehaviour target)
        {
            return invokes.Exists(i => ReferenceEquals(i.target, target));
        }

        internal static void CancelInvoke(MonoBehaviour target)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.target, target));
        }

        static void RunInvokes()
        {
            var due = invokes.FindAll(i => i.due <= Time.scaledTime + 1e-7);
            if (due.Count == 0)
            {
                return;
            }
            invokes.RemoveAll(i => i.due <= Time.scaledTime + 1e-7);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (var i in due)
            {
                if (!i.target.destroyed && !Call(i.target, i.method))
                {
                    Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method
                        + " couldn't be called.");
                }
            }
        }

        // ---- the frame ----

        internal static void Frame()
        {
            Time.Advance();
            var components = new List<Component>();
            foreach (GameObject go in live.ToArray())
            {
                components.AddRange(go.components);
            }
            foreach (Component c in components)
            {
                if (!c.started && Runs(c))
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            foreach (Component c in components)
            {
                if (c.started && Runs(c))
                {
                    Call(c, "Update");
                }
            }
            foreach (Component c in components)
            {
                if (c.started && Runs(c))
                {
                    Call(c, "LateUpdate");
                }
            }
            RunInvokes();
            foreach (Component c in components)
            {
                if (c is Animator animator && Runs(c))
                {
                    animator.Advance();
                }
            }
            PhysicsWorld.Step();
            DestroyQueued();
            if (pendingScene != null)
            {
                LoadSceneNow(pendingScene);
            }
        }

        static bool Runs(Component c)
        {
            return c.awoken && !c.destroyed && c.IsEnabled && c.owner.activeInHierarchy;
        }

        // ---- Destroy ----

        internal static void QueueDestroy(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject.");
                return;
            }
            if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.isAsset)
                {
                    return;
                }
                var subtree = new List<GameObject>();
                Subtree(go, subtree);
                foreach (GameObject g in subtree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        Disable(c);
                    }
                }
                foreach (GameObject g in subtree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c.awoken && !c.destroyed)
                        {
                            c.awoken = false;
                            Call(c, "OnDestroy");
                        }
                    }
                }
                Transform parent = go.transform.parentTransform;
                if (parent != null)
                {
                    parent.childList.Remove(go.transform);
                    go.transform.parentTransform = null;
                }
                // By reference: destroyed objects compare equal to each other, as to null.
                var gone = new HashSet<GameObject>(subtree, ReferenceEqualityComparer.Instance);
                live.RemoveAll(gone.Contains);
                foreach (GameObject g in subtree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                    }
                }
            }
            else if (obj is Component component)
            {
                if (component.owner.isAsset)
                {
                    return;
                }
                Disable(component);
                if (component.awoken)
                {
                    Call(component, "OnDestroy");
                }
                component.owner.components.RemoveAll(c => ReferenceEquals(c, component));
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Disable(Component c)
        {
            if (c.enableCalled && !c.destroyed)
            {
                c.enableCalled = false;
                Call(c, "OnDisable");
            }
        }

        // ---- scenes ----

        internal static void LoadSceneNow(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                throw new ArgumentException("No scene registered under the name " + name);
            }
            pendingScene = null;
            DestroyAllLive();
            sceneName = name;
            deferDepth++;
            try
            {
                build();
            }
            finally
            {
                deferDepth--;
            }
            FlushWake();
        }

        // Objects made by OnDestroy go too, for a few rounds.
        static void DestroyAllLive()
        {
            for (int round = 0; round < 8 && live.Count > 0; round++)
            {
                foreach (GameObject go in live.ToArray())
                {
                    DestroyNow(go);
                }
                DestroyQueued();
            }
            destroyQueue.Clear();
            invokes.Clear();
            pendingWake.Clear();
        }

        internal static void Reset()
        {
            DestroyAllLive();
            scenes.Clear();
            Resources.Reset();
            PhysicsWorld.Reset();
            Time.Reset();
            Application.targetFrameRate = -1;
            Input.Reset();
            sceneName = "";
            pendingScene = null;
            deferDepth = 0;
            assetDepth = 0;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (original is ScriptableObject)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original is GameObject g ? g : ((Component)original).owner;
            var pairs = new List<(Component from, Component to)>();
            GameObject root;
            deferDepth++;
            try
            {
                root = CloneObject(source, map, pairs);
                root.name = source.name + "(Clone)";
                foreach ((Component from, Component to) in pairs)
                {
                    CopyFields(from, to, map);
                }
            }
            finally
            {
                deferDepth--;
            }
            FlushWake();
            return (Object)map[original];
        }

        static GameObject CloneObject(GameObject source, Dictionary<object, object> map,
            List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name, source.transform.GetType(), true);
            copy.tag = source.tag;
            copy.activeFlag = source.activeFlag;
            Transform from = source.transform, to = copy.transform;
            to.localPos = from.localPos;
            to.localRot = from.localRot;
            to.localScl = from.localScl;
            map[source] = copy;
            map[from] = to;
            pairs.Add((from, to));
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                ComponentAdded(clone);
                map[c] = clone;
                pairs.Add((c, clone));
            }
            foreach (Transform child in source.transform.childList)
            {
                GameObject childCopy = CloneObject(child.gameObject, map, pairs);
                childCopy.transform.parentTransform = to;
                to.childList.Add(childCopy.transform);
            }
            return copy;
        }

        // Public and [SerializeField] fields, from the type down to (not including) Component.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object) && t != typeof(Object)
                && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0)
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return SerializableType(f.FieldType);
        }

        // What the engine's serializer keeps: plain values, engine objects, delegates (event listeners),
        // arrays and List<T> of those, and [Serializable] classes of the game.
        static bool SerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType)
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return SerializableType(t.GetGenericArguments()[0]);
            }
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly;
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out object mapped) ? mapped : obj;
            }
            if (value is Delegate d)
            {
                Delegate result = null;
                foreach (Delegate call in d.GetInvocationList())
                {
                    Delegate one = call;
                    if (call.Target is Object target && map.TryGetValue(target, out object mappedTarget))
                    {
                        one = Delegate.CreateDelegate(call.GetType(), mappedTarget, call.Method);
                    }
                    result = Delegate.Combine(result, one);
                }
                return result;
            }
            Type t = value.GetType();
            if (t.IsValueType || value is string)
            {
                return value;
            }
            if (map.TryGetValue(value, out object done))
            {
                return done;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                map[value] = copy;
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (SerializableType(t))
            {
                object copy;
                try
                {
                    copy = Activator.CreateInstance(t, true);
                }
                catch (MissingMethodException)
                {
                    copy = RuntimeHelpers.GetUninitializedObject(t);
                }
                map[value] = copy;
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
