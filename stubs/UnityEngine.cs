// A plain stand-in for the Unity engine, which does not run here and is not rebuilt. It holds only
// the members that the scripts in src/ use, and Engine, the player loop that Unity would run: frames
// of a fixed 0.02 s that call Awake and Start once, then Update, on the components of active
// objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static List<GameObject> Objects = new List<GameObject>();
        internal static List<Component> Components = new List<Component>();
        static int Frames;

        // Drops every object and sets the clock back to 0, so that a new scene can be built.
        public static void Reset()
        {
            Objects.Clear();
            Components.Clear();
            Frames = 0;
            Time.time = 0;
            Time.deltaTime = FrameTime;
        }

        // The first object of that name, hidden or not; null where there is none.
        public static GameObject Find(string name)
        {
            return Objects.Find(o => o.name == name);
        }

        public static void Frame()
        {
            Frames++;
            Time.time = Frames * FrameTime;
            Component[] components = Components.ToArray();
            foreach (Component c in components)
            {
                if (!c.Awoken && !c.Destroyed && c.gameObject.activeInHierarchy)
                {
                    c.Awoken = true;
                    Call(c, "Awake", new object[0]);
                }
            }
            foreach (Component c in components)
            {
                if (!c.Started && !c.Destroyed && c.gameObject.activeInHierarchy)
                {
                    c.Started = true;
                    Call(c, "Start", new object[0]);
                }
            }
            foreach (Component c in components)
            {
                if (c is MonoBehaviour && c.Started && !c.Destroyed && c.gameObject.activeInHierarchy)
                {
                    Call(c, "Update", new object[0]);
                }
            }
        }

        // Public or private method of that name and number of parameters, as Unity finds its messages.
        public static MethodInfo FindMethod(Component c, string name, int parameters)
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (m.Name == name && m.GetParameters().Length == parameters)
                {
                    return m;
                }
            }
            return null;
        }

        internal static void Call(Component c, string name, object[] args)
        {
            MethodInfo m = FindMethod(c, name, args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Unity's Time.deltaTime is the measured time of the last frame; here it stays 0.02, so a
        /// rate of 50 per second, for example, adds exactly 1 per frame.
        /// </summary>
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public class GameObject
    {
        public string name;
        public Transform transform { get; }
        private bool active = true;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public IEnumerable<Component> Components { get { return components; } }

        public void SetActive(bool value)
        {
            // Unity's SetActive(true) runs Awake and OnEnable at once on components that have not
            // yet awoken; this one only sets the flag, and Awake waits for the next Engine.Frame.
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity's AddComponent calls Awake immediately on an active object; here it only
            // registers the component, and its Awake and Start wait for the next Engine.Frame.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Components.Add(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            c.Destroyed = true;
            components.Remove(c);
            Engine.Components.Remove(c);
        }

        // Calls the method of that name on every component that has it, hidden or not; silent
        // where none has it.
        public void SendMessage(string methodName)
        {
            Send(methodName, new object[0]);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, new object[] { value });
        }

        private void Send(string methodName, object[] args)
        {
            foreach (Component c in components.ToArray())
            {
                // With no receiver, Unity's default SendMessage logs an error; this one does
                // nothing.
                Engine.Call(c, methodName, args);
            }
        }
    }

    public class Transform : IEnumerable
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        internal Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
        public Vector3 localPosition { get; set; }
        public int childCount { get { return children.Count; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                // Unity's parent setter keeps the world position and adjusts localPosition; this
                // one keeps localPosition, so position moves with the new parent.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal bool Awoken, Started, Destroyed;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Canvas : Component
    {
        public float scaleFactor = 1;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        private readonly List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T arg)
        {
            foreach (Action<T> call in listeners)
            {
                call(arg);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text = "";
    }

    // Setting text does not end the edit; the user's edit ends with onEndEdit.
    public class InputField : Component
    {
        public string text = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }

    // Setting a different value fires onValueChanged, as in Unity. There are no option lists
    // here, so the value is not clamped.
    public class Dropdown : Component
    {
        private int current;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get { return current; }
            set
            {
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Toggle : Component
    {
        private bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (value != on)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
