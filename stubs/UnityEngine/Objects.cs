// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component,
// Transform, Behaviour and MonoBehaviour, with only what the game scripts use. Not the engine:
// there are no scene files; Host (Host.cs) keeps the scene and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) =>
            Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && !Alive(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Gives the short type name, as in "Cube (GameObject)"; Unity's ToString puts the full
        /// name, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Clone(original, position, rotation);

        // Goes at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Host.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type) =>
            Host.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, asset, selfActive = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        internal bool isAsset => transform.root.gameObject.asset;
        public GameObject gameObject => this;

        // Whether the object and all its parents are active.
        public bool active
        {
            get => selfActive && (transform.parent == null || transform.parent.gameObject.active);
            set => selfActive = value;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && c);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // Only Awake is sent; Unity follows Awake with OnEnable for an enabled script on an
            // active object, which never happens in this stub.
            if (!isAsset && active && c is MonoBehaviour m) m.Awaken();
            return c;
        }

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public GUIElement guiElement => GetComponent<GUIElement>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public void SendMessage(string methodName) => Messages.Send(this, methodName, null, false, false);
        public void SendMessage(string methodName, object value) => Messages.Send(this, methodName, value, true, false);
        public void BroadcastMessage(string methodName) => Messages.Send(this, methodName, null, false, true);
        public void BroadcastMessage(string methodName, object value) => Messages.Send(this, methodName, value, true, true);

        // By name, or by a path such as "GUI/playerHealth"; a leading "/" starts at a root object.
        public static GameObject Find(string name)
        {
            var parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (var go in Host.Live().Where(g => g.name == parts[0] && (!name.StartsWith("/") || g.transform.parent == null)))
            {
                var t = go.transform;
                for (var i = 1; t != null && i < parts.Length; i++) t = t.FindChild(parts[i]);
                if (t != null && t.gameObject.active) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, or an empty array below, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;
        public Camera camera => gameObject.camera;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public GUIText guiText => gameObject.guiText;
        public GUITexture guiTexture => gameObject.guiTexture;
        public GUIElement guiElement => gameObject.guiElement;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object waitFor;
        internal float resumeAt;
        internal int yieldedFrame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Awaken()
        {
            if (awoken) return;
            awoken = true;
            Host.scripts.Add(this);
            Messages.Call(this, "Awake");
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            // A name with no coroutine method makes First throw InvalidOperationException here;
            // Unity only logs that the coroutine couldn't be started.
            var m = GetType().GetMethods(Messages.Flags).First(x => x.Name == methodName && typeof(IEnumerator).IsAssignableFrom(x.ReturnType));
            var args = m.GetParameters().Length == 0 ? new object[0] : new[] { Messages.Convert(value, m.GetParameters()[0].ParameterType) };
            return StartCoroutine((IEnumerator)Messages.Unwrap(() => m.Invoke(this, args)));
        }
    }

    // Calls scripts' methods by name, as the engine's messages do.
    internal static class Messages
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object Unwrap(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static object Convert(object value, Type to)
        {
            if (value == null || to.IsInstanceOfType(value)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(to)) return System.Convert.ChangeType(value, to);
            return value;
        }

        static MethodInfo Find(Type type, string name, bool hasValue, object value)
        {
            var ms = type.GetMethods(Flags).Where(m => m.Name == name).ToList();
            return ms.FirstOrDefault(m => hasValue && m.GetParameters().Length == 1 &&
                       (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value) || value is IConvertible))
                   ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0)
                   ?? ms.FirstOrDefault(m => m.GetParameters().Length == 1);
        }

        // Calls a script's own method if it has one, starting it as a coroutine when it yields.
        internal static bool Call(MonoBehaviour s, string name, object value = null, bool hasValue = false)
        {
            var m = Find(s.GetType(), name, hasValue, value);
            if (m == null) return false;
            var args = m.GetParameters().Length == 0 ? new object[0] : new[] { Convert(value, m.GetParameters()[0].ParameterType) };
            try
            {
                var result = Unwrap(() => m.Invoke(s, args));
                if (result is IEnumerator e) s.StartCoroutine(e);
            }
            catch (Exception e) { Host.Error(e); }
            return true;
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, bool children, bool required = true)
        {
            var targets = children ? go.transform.Descendants().Select(t => t.gameObject).ToList() : new List<GameObject> { go };
            var received = false;
            foreach (var s in targets.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (s) received |= Call(s, name, value, hasValue);
            // A broadcast with no receiver logs nothing here, though Unity's BroadcastMessage
            // requires a receiver by default.
            if (!received && !children && required)
                Debug.LogError("SendMessage " + name + " has no receiver on " + go.name);
        }
    }

    // Copies an object with its children and components for Instantiate.
    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var src = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(src, null, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            foreach (var t in copy.transform.Descendants())
                if (t.gameObject.active)
                    foreach (var s in t.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Awaken();
            return map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, selfActive = src.selfActive };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Skip(1).Where(x => x))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children.ToList()) Copy(child.gameObject, go.transform, map);
            return go;
        }

        // Engine parts keep all their state; scripts keep their public (serialized) fields, as in the engine.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            var engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (var t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    var v = f.GetValue(from);
                    // Each Material gets its own copy here; Unity's Instantiate leaves the clone
                    // on the same shared material.
                    if (v is Material m) v = new Material(m);
                    else if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                    // Other reference values, such as arrays and lists, are shared with the
                    // original here; Unity gives the clone its own copy of serialized arrays and
                    // lists.
                    f.SetValue(to, v);
                }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
