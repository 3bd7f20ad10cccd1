// The host part of the engine stand-in: it keeps the scene, steps frames in the engine's order,
// runs coroutines, loads levels and lets the start, the tests and tries set input, click objects
// and see what happened. The engine itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<Object> toDestroy = new HashSet<Object>();
        internal static readonly HashSet<string> held = new HashSet<string>(), up = new HashSet<string>(), keysDown = new HashSet<string>(), keysUp = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static string pendingLevel;
        static float fixedTime;

        public static string LoadedLevel;
        public static readonly List<string> LevelsLoaded = new List<string>();
        public static bool QuitRequested;
        public static readonly List<string> Errors = new List<string>();
        // Called once a level has loaded, to build what the scene holds.
        public static Action<string> LevelBuilder;

        internal static IEnumerable<GameObject> Live() =>
            objects.Where(g => g && g.active && !g.isAsset).ToList();

        public static void Reset()
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear(); scripts.Clear(); routines.Clear(); toDestroy.Clear();
            held.Clear(); up.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear();
            pendingLevel = LoadedLevel = null; LevelsLoaded.Clear(); QuitRequested = false; Errors.Clear();
            LevelBuilder = null; PlayerPrefs.values.Clear(); Physics.ignored.Clear(); Physics.touching.Clear();
            Time.time = fixedTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            Screen.showCursor = true; Screen.lockCursor = false;
        }

        // An object kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { asset = true };
            objects.Remove(go);
            return go;
        }

        public static GameObject Child(GameObject parent, string name, Vector3 localPosition = default)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = localPosition;
            return go;
        }

        // Input for the next frame: a held button, a button released, a key pressed or released, an axis.
        public static void Hold(string button, bool down = true) { if (down) held.Add(button); else held.Remove(button); }
        public static void Release(string button) { held.Remove(button); up.Add(button); }
        public static void KeyDown(string key) => keysDown.Add(key);
        public static void KeyUp(string key) => keysUp.Add(key);
        public static void Axis(string name, float value) => axes[name] = value;

        public static void MouseDown(GameObject go) => Messages.Send(go, "OnMouseDown", null, false, false, false);
        public static void MouseUp(GameObject go) => Messages.Send(go, "OnMouseUp", null, false, false, false);
        public static void MouseEnter(GameObject go) => Messages.Send(go, "OnMouseEnter", null, false, false, false);
        public static void MouseExit(GameObject go) => Messages.Send(go, "OnMouseExit", null, false, false, false);

        internal static void Error(Exception e)
        {
            Errors.Add(e.ToString());
            Console.WriteLine("Exception: " + e);
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (var t = 0f; t < seconds - 1e-4f; t += dt) Step(dt);
        }

        public static void Step(float dt = 0.02f)
        {
            Time.frameCount++;
            StartNew();
            Time.deltaTime = Time.fixedDeltaTime;
            fixedTime += dt * Time.timeScale;
            // Fixed steps caught up in one frame have no cap here; Unity limits them through
            // Time.maximumDeltaTime.
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f && Time.timeScale > 0)
            {
                fixedTime -= Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            StartNew();
            Each("Update");
            RunRoutines();
            Each("LateUpdate");
            EndFrame();
            up.Clear(); keysDown.Clear(); keysUp.Clear();
        }

        static bool Runs(MonoBehaviour s) => s && s.enabled && s.gameObject.active && !s.gameObject.isAsset;

        static void StartNew()
        {
            foreach (var s in scripts.ToList())
                if (!s.started && Runs(s))
                {
                    s.started = true;
                    Messages.Call(s, "Main");
                    Messages.Call(s, "Start");
                }
        }

        static void Each(string method)
        {
            foreach (var s in scripts.ToList())
                if (s.started && Runs(s)) Messages.Call(s, method);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Error(e); return; }
            c.waitFor = c.routine.Current;
            c.yieldedFrame = Time.frameCount;
            if (c.waitFor is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
            if (c.waitFor is IEnumerator inner) c.waitFor = StartRoutine(c.owner, inner);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt - 1e-5f;
                case WWW w: return w.isDone;
                case Coroutine o: return o.done;
                default: return Time.frameCount > c.yieldedFrame;
            }
        }

        static void RunRoutines()
        {
            foreach (var c in routines.ToList())
                if (!c.done && c.owner && Ready(c)) Advance(c);
            routines.RemoveAll(c => c.done || !c.owner);
        }

        internal static void LoadLevel(string level) => pendingLevel = level;

        static void EndFrame()
        {
            foreach (var o in toDestroy.ToList()) Remove(o);
            toDestroy.Clear();
            if (pendingLevel == null) return;
            var level = pendingLevel;
            pendingLevel = null;
            foreach (var g in objects.Where(g => g && g.transform.parent == null && !g.keep && !g.asset).ToList()) Remove(g);
            LoadedLevel = level;
            LevelsLoaded.Add(level);
            Debug.Log("Loaded level " + level);
            // No OnLevelWasLoaded message goes to scripts after a load in this stub, unlike
            // Unity's level loading.
            LevelBuilder?.Invoke(level);
        }

        /// <summary>
        /// Removal sends no OnDisable or OnDestroy message in this stub, unlike Unity, which calls
        /// OnDestroy on each destroyed script.
        /// </summary>
        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var t in g.transform.Descendants().ToList())
                {
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
            scripts.RemoveAll(s => !s);
        }
    }
}
