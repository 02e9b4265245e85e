// Stand-in for the Unity engine: the frame loop, scene loading and the calls a host program makes
// to drive it (step a frame, set touches and keys, load a scene). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int nextOrder;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int? pendingScene;
        static float fixedTime;
        internal static float time;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        /// <summary>Clears the world, sets the random seed and reads PlayerPrefs from the file.</summary>
        public static void Reset(int seed, string prefsFile)
        {
            objects.Clear();
            doomed.Clear();
            coroutines.Clear();
            scenes.Clear();
            pendingScene = null;
            fixedTime = time = 0;
            quit = false;
            Time.timeScale = 1;
            Input.Clear();
            Physics2D.Clear();
            Random.InitState(seed);
            PlayerPrefs.Load(prefsFile);
        }

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        /// <summary>Takes an object out of the scene: a template for Instantiate that never runs.</summary>
        public static GameObject Prefab(GameObject template)
        {
            foreach (var go in Tree(template)) objects.Remove(go);
            return template;
        }

        internal static void RequestScene(int index) => pendingScene = index;

        public static void LoadScene(int index)
        {
            foreach (var go in objects.Where(o => !Root(o).persistent).ToList()) Remove(go);
            // Unity prints nothing when a scene loads, but this stub writes one line for each
            // load.
            Console.WriteLine("scene: " + index);
            scenes[index]();
        }

        /// <summary>One frame of dt real seconds.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Behaviours()) Begin(b);
            fixedTime += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Call("FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = frameDelta;
            Call("Update");
            foreach (var c in coroutines.ToList()) Resume(c);
            coroutines.RemoveAll(c => c.stopped);
            Input.EndFrame();
            foreach (var go in doomed.ToList()) Remove(go);
            doomed.Clear();
            if (pendingScene is int scene)
            {
                pendingScene = null;
                LoadScene(scene);
            }
        }

        public static void TouchDown(Vector2 position) => Input.Set(position, TouchPhase.Began);
        public static void TouchMove(Vector2 position) => Input.Set(position, TouchPhase.Moved);
        public static void TouchUp() => Input.Set(Input.touchCount > 0 ? Input.GetTouch(0).position : Vector2.zero, TouchPhase.Ended);
        public static void KeyDown(KeyCode key) => Input.keys.Add(key);

        static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        internal static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        static void Remove(GameObject go)
        {
            foreach (var o in Tree(go)) { o.destroyed = true; objects.Remove(o); }
            go.transform.parent = null;
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(Live);

        static void Begin(MonoBehaviour b)
        {
            if (b.started || !Live(b)) return;
            b.started = true;
            Invoke(b, "Start");
        }

        static void Call(string method)
        {
            foreach (var b in Behaviours())
            {
                if (!Live(b)) continue;
                Begin(b);
                Invoke(b, method);
            }
        }

        internal static MethodInfo Method(Type type, string name) =>
            type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal static void Invoke(MonoBehaviour b, string method, params object[] args)
        {
            var m = Method(b.GetType(), method);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static Coroutine Run(Coroutine c)
        {
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (c.stopped) return;
            if (!c.owner.gameObject.activeInHierarchy) { c.stopped = true; return; }
            if (c.wait is float until && time < until) return;
            if (c.wait is WWW www && !www.isDone) return;
            Advance(c);
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.stopped = true; return; }
            }
            catch (Exception e) { Console.Error.WriteLine(e); c.stopped = true; return; }
            var current = c.routine.Current;
            // Only WaitForSeconds and WWW hold a coroutine back here. Any other yielded value,
            // including a Coroutine from StartCoroutine, lets the routine resume next frame. Unity
            // instead makes a yielded Coroutine wait until that routine finishes.
            c.wait = current is WaitForSeconds w ? time + w.seconds : current;
        }
    }
}
