// Stand-in for the Unity engine (not rebuilt): the frame loop, coroutines, scenes, and the controls
// that the host (example/) uses to build scenes, run frames and press keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        // Where the host sees what a player would: scene loads, sounds, URLs and Android calls.
        public static Action<string> Print = Console.WriteLine;

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Object> destroyLater = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Component> toWake = new List<Component>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int building, frame;
        internal static double time;
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static Scene active;
        internal static object pendingLoad;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static void ClearScenes() => scenes.Clear();
        public static void Press(KeyCode key) => pressed.Add(key);

        // A prefab: an object outside the scene, copied by Instantiate.
        public static GameObject Asset(string name) => new GameObject(name) { asset = true };

        public static IEnumerable<GameObject> Roots => all.Where(o => o.live && o.transform.parent == null).ToList();
        public static IEnumerable<GameObject> Children(GameObject o) => o.transform.children.Select(t => t.gameObject).Where(c => !c.destroyed).ToList();
        public static bool Kept(GameObject o) => o.transform.root.gameObject.kept;
        public static IEnumerable<KeyValuePair<string, object>> Saved => PlayerPrefs.store.OrderBy(p => p.Key, StringComparer.Ordinal);

        // An object by name (active ones first), or by a path from a scene root "a/b/c".
        public static GameObject Lookup(string path)
        {
            var live = all.Where(o => o.live).ToList();
            var parts = path.Split(new[] { '/' }, 2);
            if (parts.Length == 2)
                return live.Where(o => o.transform.parent == null && o.name == parts[0])
                    .Select(o => o.transform.Find(parts[1])).FirstOrDefault(t => t != null)?.gameObject;
            return live.FirstOrDefault(o => o.name == path && o.activeInHierarchy) ?? live.FirstOrDefault(o => o.name == path);
        }

        public static void Reset()
        {
            foreach (var o in all.ToList()) DestroyNow(o);
            all.Clear(); destroyLater.Clear(); invokes.Clear(); coroutines.Clear(); toWake.Clear();
            pressed.Clear(); down.Clear();
            building = frame = 0; time = 0; pendingLoad = null; active = default;
            Time.timeScale = 1f;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            PlayerPrefs.DeleteAll();
            AndroidJavaObject.Reset();
        }

        // Loads a scene at once: every object but those kept by DontDestroyOnLoad goes, then the
        // scene is built and its objects wake.
        public static void Load(object scene)
        {
            int index = scene is int i ? i : scenes.FindIndex(s => s.name == (string)scene);
            if (index < 0 || index >= scenes.Count)
            {
                Print("scene " + scene + " is not in the build");
                return;
            }
            foreach (var o in all.Where(o => !Kept(o)).ToList()) DestroyNow(o);
            active = new Scene(scenes[index].name, index);
            Print("scene: " + active.name);
            building++;
            scenes[index].build();
            EndBuild();
            Starts();
        }

        public static void Step(int frames = 1)
        {
            for (int n = 0; n < frames; n++) Frame();
        }

        static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            down = pressed;
            pressed = new HashSet<KeyCode>();
            Starts();
            // FixedUpdate runs exactly once per frame here, unless timeScale is 0. Unity runs it
            // zero, one or several times per frame, depending on how much time has passed.
            if (Time.timeScale > 0) Run("FixedUpdate");
            Run("Update");
            foreach (var inv in invokes.ToList())
                if (time + 1e-6 >= inv.at)
                {
                    invokes.Remove(inv);
                    if (inv.owner) Message(inv.owner, inv.method);
                }
            foreach (var c in coroutines.ToList())
                if (!Alive(c.owner)) coroutines.Remove(c);
                else if (c.frame < frame && time + 1e-6 >= c.until && !c.Next()) coroutines.Remove(c);
            Run("LateUpdate");
            down.Clear();
            foreach (var o in destroyLater.ToList()) DestroyNow(o);
            destroyLater.Clear();
            if (pendingLoad != null)
            {
                var scene = pendingLoad;
                pendingLoad = null;
                Load(scene);
            }
        }

        // Start once before the first Update; a loaded scene starts at once, as the player sees it.
        static void Starts()
        {
            foreach (var mb in Scripts())
                if (!mb.started && Alive(mb)) { mb.started = true; Message(mb, "Start"); }
        }

        static bool Alive(MonoBehaviour mb) => mb && mb.gameObject.live && mb.gameObject.activeInHierarchy;
        static List<MonoBehaviour> Scripts() =>
            all.Where(o => o.live && o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
               .Where(mb => mb.enabled && mb.awoken).ToList();
        static void Run(string message)
        {
            foreach (var mb in Scripts()) if (mb.started && mb.enabled && Alive(mb)) Message(mb, message);
        }

        static void Message(MonoBehaviour mb, string name)
        {
            var m = Method(mb.GetType(), name, 0);
            if (m != null) Call(mb, m, null);
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            if (!methods.TryGetValue((type, name, args), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                methods[(type, name, args)] = m;
            }
            return m;
        }

        // A script's exception is printed and the frame goes on, as in Unity.
        internal static void Call(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
        }
        internal static void Error(Exception e) => Print("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        internal static void Added(Component c)
        {
            if (building > 0) toWake.Add(c);
            else Wake(c);
        }

        internal static void EndBuild()
        {
            if (--building > 0) return;
            var list = toWake.ToList();
            toWake.Clear();
            foreach (var c in list) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed || !c.gameObject.live || !c.gameObject.activeInHierarchy) return;
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Message(mb, "Awake");
            }
            if (c is AudioSource a && a.playOnAwake && a.enabled) a.Play();
        }

        internal static void Activate(GameObject o)
        {
            if (building > 0) return;
            foreach (var c in o.components.ToList()) Wake(c);
            foreach (var child in Children(o)) if (child.active) Activate(child);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject go && !go.destroyed)
            {
                foreach (var child in Children(go)) DestroyNow(child);
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
                go.transform.destroyed = true;
                go.transform.SetParent(null);
                all.Remove(go);
            }
            else if (o is Component c && !(o is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, active = source.active };
            go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Where(c => !c.destroyed))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                // Fields are copied as they stand, so a reference to the source's own objects or
                // components still points at the source. Unity's Instantiate instead redirects
                // references inside the copied hierarchy to the new copies.
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.DeclaringType != typeof(MonoBehaviour)) f.SetValue(n, f.GetValue(c));
                n.gameObject = go;
                go.components.Add(n);
                Added(n);
            }
            foreach (var child in Children(source)) Copy(child, go.transform);
            return go;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;

        // Runs to the next yield: WaitForSeconds counts scaled time, anything else waits a frame.
        internal bool Next()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Engine.Error(e);
                return false;
            }
            // A yielded nested coroutine costs only one frame here. Unity waits for that coroutine
            // to finish.
            until = Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            frame = Engine.frame;
            return true;
        }
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// A fixed 0.02 s scaled by timeScale in this stub, whereas Unity measures the real time of
        /// each frame.
        /// </summary>
        public static float deltaTime => Engine.frameTime * timeScale;
    }

    public static class Input
    {
        // True for the one frame after the host presses the key.
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist here, numbered from 0 in order. Unity's KeyCode has many more keys
        /// and gives them other numbers, such as 27 for Escape.
        /// </summary>
        None, Escape, Space, Return, Backspace, Tab, LeftArrow, RightArrow, UpArrow, DownArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.active;
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingLoad = sceneBuildIndex;
    }
}
