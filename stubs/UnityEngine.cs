// A plain stand-in for the Unity engine (the host, which can't be had here): only the members
// that the scripts call, plus the few that the host program in example/ needs to run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        // Every object of the scene, its pending Destroys and Invokes.
        internal static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        /// <summary>
        /// Clones the object with its components and children under parent; references inside
        /// the clone point at its own parts, and lists and events are not shared.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (MonoBehaviour component in map.Values.OfType<MonoBehaviour>())
            {
                for (System.Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object part && map.TryGetValue(part, out Object own))
                        {
                            field.SetValue(component, own);
                        }
                        else if (value is UnityEventBase)
                        {
                            field.SetValue(component, Activator.CreateInstance(field.FieldType));
                        }
                        else if (value is IList list)
                        {
                            field.SetValue(component, Activator.CreateInstance(field.FieldType, list));
                        }
                    }
                }
            }
            copy.transform.SetParent(parent);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.activeSelf = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (MonoBehaviour component in original.components.OfType<MonoBehaviour>())
            {
                // MemberwiseClone also copies private fields and started, so a clone of a
                // component that has started never gets Start; Unity copies only serialized fields
                // and starts each clone.
                MonoBehaviour clone = (MonoBehaviour)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>Carried out at the end of the frame.</summary>
        public static void Destroy(GameObject obj)
        {
            // This Object has no == operator, so a destroyed object never compares equal to null
            // here as it does in Unity.
            destroyed.Add(obj);
        }

        /// <summary>Only live objects that are active in the hierarchy.</summary>
        public static T[] FindObjectsOfType<T>()
        {
            return live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Plays one frame: Start once on each active component that has not started, then
        /// Update, then the Invokes that are due, then the pending Destroys.
        /// </summary>
        public static void PlayFrame()
        {
            float frameStart = Time.realtimeSinceStartup;
            // Awake, OnEnable, LateUpdate and OnDestroy are never called in this stub, unlike
            // Unity.
            foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
            {
                behaviour.Call("Update");
            }
            foreach (var invoke in invokes.Where(i => i.time < frameStart).ToList())
            {
                invokes.Remove(invoke);
                invoke.target.Call(invoke.method);
            }
            foreach (GameObject obj in destroyed)
            {
                obj.transform.SetParent(null);
                Remove(obj);
            }
            destroyed.Clear();
        }

        static void Remove(GameObject obj)
        {
            live.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Remove(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            live.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// A Vector2 field that nothing here moves; Unity's position is a Vector3 that parenting
        /// and layout change.
        /// </summary>
        public Vector2 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the named method, private ones too, on a frame after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add((this, methodName, Time.realtimeSinceStartup + time));
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // A folder kept between runs; here the current folder.
        public static string persistentDataPath => Environment.CurrentDirectory;
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // System.Text.Json writes public properties too, which Unity's JsonUtility leaves out.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: Unity adds the required component along with this one, but this
        /// stub adds none.
        /// </summary>
        public RequireComponent(System.Type requiredComponent)
        {
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
