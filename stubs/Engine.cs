// Stand-in for the Unity engine (not the engine): the scene, its objects and scripts, and the frame
// loop that sends them their messages. No rendering, no sound output, no collision detection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

// The tests read the scene's objects, such as a copy that Instantiate made.
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    /// <summary>
    /// Does the engine's part: loads the scene that was built in code and runs its frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static bool loaded;
        internal static float now;

        /// <summary>Drops every earlier object; the objects made after this are the scene being built.</summary>
        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            loaded = false;
            now = 0;
        }

        /// <summary>Runs frames of Time.deltaTime; the first one loads the scene.</summary>
        public static void Tick(int frames = 1)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                if (!loaded)
                {
                    loaded = true;
                    foreach (GameObject go in objects.ToArray())
                        if (go.activeSelf)
                            go.Wake();
                }
                Each(script => { script.started = true; script.Call("Start"); }, script => !script.started);
                // Each Tick runs exactly one FixedUpdate and one physics step before Update, while
                // Unity runs fixed steps at their own rate, zero or several per frame.
                Each(script => script.Call("FixedUpdate"));
                foreach (GameObject go in objects.ToArray())
                    foreach (Rigidbody2D body in go.components.OfType<Rigidbody2D>())
                        if (go.activeInHierarchy)
                            body.Step();
                Each(script => script.Call("Update"));
                foreach (var running in routines.ToArray())
                    if (!running.owner.gameObject.activeInHierarchy || !running.routine.MoveNext())
                        routines.Remove(running);
                Each(script => script.Call("LateUpdate"));
                now += Time.deltaTime;
                foreach (GameObject go in objects.Where(go => go.destroyAt <= now + 0.0001f).ToArray())
                {
                    go.destroyed = true;
                    objects.Remove(go);
                }
            }
        }

        static void Each(Action<MonoBehaviour> message, Func<MonoBehaviour, bool> only = null)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                    if (go.activeInHierarchy && script.enabled && script.awake && (only == null || only(script)))
                        message(script);
        }
    }

#pragma warning disable CS0660, CS0661 // equality stays by reference; == also treats a destroyed object as null
    public class Object
#pragma warning restore CS0660, CS0661
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Gone(Object o) => (object)o == null || o.destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : (object)a == (object)b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Only a GameObject can be destroyed here; a component passed in is ignored, where Unity
        /// would remove that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject go)
                go.destroyAt = Math.Min(go.destroyAt, Engine.now + t);
        }

        /// <summary>
        /// Copies the object and its scripts; references to the original's own object or components
        /// point to the copy's.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The cast accepts only a GameObject, where Unity can also clone a component and
            // return the clone's component.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            copy.components.Clear();
            var copies = new Dictionary<object, object> { [source] = copy };
            foreach (Component c in source.components)
            {
                Component k = (Component)c.MemberwiseClone();
                if (k is MonoBehaviour script)
                    script.awake = script.started = false;
                copies[c] = k;
                copy.components.Add(k);
            }
            foreach (Component k in copy.components)
                for (Type t = k.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(k) is object value && copies.TryGetValue(value, out object mapped))
                            field.SetValue(k, mapped);
            copy.transform = (Transform)copies[source.transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (Engine.loaded && copy.activeSelf)
                copy.Wake();
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal float destroyAt = float.MaxValue;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>After the scene is loaded, turning an object on sends Awake (the first time) and OnEnable.</summary>
        public void SetActive(bool value)
        {
            // Turning an object off sends no OnDisable in this stub, unlike Unity.
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (value && Engine.loaded)
                Wake();
        }

        internal void Wake()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Wake();
        }

        /// <summary>Calls the method of that name, private ones too, on every script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script has is skipped silently here, while Unity's SendMessage
            // by default logs an error when nothing receives it.
            if (activeInHierarchy)
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                    script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awake, started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (enabled)
                Call("OnEnable");
        }

        internal object Call(string name, object value = null)
        {
            MethodInfo method = Find(GetType(), name);
            if (method == null)
                return null;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Runs the coroutine to its first yield now, and a step a frame after that.</summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)Call(methodName);
            if (routine.MoveNext())
                Engine.routines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        Quaternion _rotation = Quaternion.identity;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Objects have no parents here, so the local position is the position.</summary>
        public Vector3 localPosition { get => position; set => position = value; }

        public Quaternion rotation
        {
            get => _rotation;
            set
            {
                float length = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
                _rotation = length == 0 ? Quaternion.identity : new Quaternion(value.x / length, value.y / length, value.z / length, value.w / length);
            }
        }

        public Vector3 right
        {
            get => rotation * Vector3.right;
            set => rotation = Quaternion.AngleAxis(Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg, Vector3.forward);
        }
    }
}
