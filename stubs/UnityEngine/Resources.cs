// Stand-in for the engine's Resources and Sprite (no renderer): registered prefabs, JSON ScriptableObjects, art placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // A registered prefab; else Resources/<path>.json in the build output; else a placeholder for art.
        public static Object Load(string path, Type type)
        {
            if (prefabs.TryGetValue(path, out GameObject prefab))
            {
                if (typeof(Component).IsAssignableFrom(type))
                {
                    return prefab.GetComponent(type);
                }
                return type.IsInstanceOfType(prefab) ? prefab : null;
            }
            string key = type.FullName + ":" + path;
            if (loaded.TryGetValue(path, out Object cached) && type.IsInstanceOfType(cached))
            {
                return cached;
            }
            if (loaded.TryGetValue(key, out cached))
            {
                return cached;
            }
            Object result = null;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (File.Exists(file))
            {
                result = LoadJson(file);
                if (result != null)
                {
                    result.name = LastSegment(path);
                    loaded[path] = result;
                }
                // System.Text.Json fills only public fields and properties here, so private fields
                // marked SerializeField keep their defaults, unlike Unity, which fills them.
                return type.IsInstanceOfType(result) ? result : null;
            }
            // Any path yields a blank Sprite or AudioClip in this stub, unlike Unity, which
            // returns null when no asset exists at the path.
            if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                result = (Object)Activator.CreateInstance(type);
                result.name = LastSegment(path);
                loaded[key] = result;
            }
            return result;
        }

        static Object LoadJson(string file)
        {
            string text = File.ReadAllText(file);
            string className;
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                if (!document.RootElement.TryGetProperty("class", out JsonElement element))
                {
                    return null;
                }
                className = element.GetString();
            }
            Type type = FindType(className);
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError("Resources: no ScriptableObject class named " + className);
                return null;
            }
            var options = new JsonSerializerOptions { IncludeFields = true };
            return (Object)JsonSerializer.Deserialize(text, type, options);
        }

        static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name);
                if (type != null)
                {
                    return type;
                }
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && type.Name == name)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        static string LastSegment(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        internal static void Reset()
        {
            prefabs.Clear();
            loaded.Clear();
        }
    }

    // Art: a blank placeholder (no renderer).
    public class Sprite : Object
    {
    }
}
