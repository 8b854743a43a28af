// A stand-in for the Unity engine (not the engine): objects, components and the frame loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only Awake runs here, and only on this object's own scripts; in Unity, activation
            // also calls OnEnable, deactivation calls OnDisable, and children are active only
            // while their parent is.
            if (value)
            {
                foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
                {
                    m.Awaken();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (activeSelf && c is MonoBehaviour m)
            {
                m.Awaken();
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Itself first, then its children, depth first.
        public T GetComponentInChildren<T>()
        {
            // Inactive objects are searched here too, unlike Unity, whose GetComponentInChildren
            // skips them unless asked to include them.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parent;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        // Positions are world positions here: the stand-in moves no child with its parent.
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private bool awoken;
        internal bool started;

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
        }

        internal void Awaken()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// The stand-in's own call for one frame of the engine: Start once, then Update on every enabled
    /// MonoBehaviour of an active GameObject, then audio and animation move on by deltaTime.
    /// </summary>
    public static class EngineLoop
    {
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Only each object's own activeSelf is checked, so a child of an inactive parent still
            // runs, unlike Unity.
            List<Component> live = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
            List<MonoBehaviour> scripts = live.OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            foreach (MonoBehaviour m in scripts.Where(m => m && m.enabled))
            {
                m.Call("Update");
            }
            foreach (AudioSource s in live.OfType<AudioSource>())
            {
                s.Advance(deltaTime);
            }
            foreach (Animator a in live.OfType<Animator>())
            {
                a.Advance(deltaTime);
            }
        }
    }
}
