// Stand-in for the Unity engine: the player loop (scenes of the build list, frames, messages, coroutines,
// triggers, mouse clicks) and the engine's static services that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static Action[] buildList = new Action[0];
        public static int scene = -1;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroying = new HashSet<GameObject>();
        internal static int? next;
        internal static int frame;
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool building;

        // The player starts with scene 0 of its build list.
        public static void Start(params Action[] scenes)
        {
            buildList = scenes;
            quit = false;
            Load(0);
        }

        // Ends the current scene's objects, builds the scene at that index, then wakes its objects.
        public static void Load(int index)
        {
            objects.Clear(); destroying.Clear(); coroutines.Clear(); touching.Clear(); awoken.Clear(); started.Clear();
            next = null;
            scene = index;
            building = true;
            buildList[index]();
            building = false;
            foreach (var g in objects.ToList()) Wake(g);
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0 && !quit; n--) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.time = frame * step;
            Time.deltaTime = step;
            Input.Next();
            var live = objects.Where(g => g.activeInHierarchy).ToList();
            foreach (var g in live) Wake(g);
            foreach (var g in live) foreach (var b in Behaviours(g)) if (started.Add(b)) Call(b, "Start");
            Triggers();
            var camera = Camera.main;
            if (Input.GetMouseButtonDown(0) && camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out var hit, Mathf.Infinity, ~0))
                Send(hit.collider.gameObject, "OnMouseDown");
            foreach (var g in objects.ToList()) if (g.activeInHierarchy) foreach (var b in Behaviours(g)) if (started.Contains(b)) Call(b, "Update");
            foreach (var c in coroutines.ToList()) if (c.frame < frame && Time.time >= c.until && !c.Step()) coroutines.Remove(c);
            Input.End();
            var dead = objects.Where(Dying).ToList();
            objects.RemoveAll(dead.Contains);
            coroutines.RemoveAll(c => dead.Contains(c.owner.gameObject));
            destroying.Clear();
            if (next is int index) Load(index);
        }

        static bool Dying(GameObject g) => destroying.Contains(g) || g.transform.parent != null && Dying(g.transform.parent.gameObject);

        // Awake, once, for each script of an active object; while a scene is built, it waits for the whole scene.
        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (var b in Behaviours(g)) if (awoken.Add(b)) Call(b, "Awake");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (c.Step()) coroutines.Add(c);
            return c;
        }

        // Both objects' scripts hear of two colliders that start or stop overlapping.
        static void Triggers()
        {
            var all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (Overlap(all[i], all[j])) now.Add((all[i], all[j]));
            var entered = now.Except(touching).ToList();
            var left = touching.Except(now).Where(p => all.Contains(p.Item1) && all.Contains(p.Item2)).ToList();
            touching = now;
            foreach (var (a, b) in entered) { Send(a.gameObject, "OnTriggerEnter", b); Send(b.gameObject, "OnTriggerEnter", a); }
            foreach (var (a, b) in left) { Send(a.gameObject, "OnTriggerExit", b); Send(b.gameObject, "OnTriggerExit", a); }
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static List<MonoBehaviour> Behaviours(GameObject g) => g.components.OfType<MonoBehaviour>().ToList();

        static void Send(GameObject g, string message, params object[] args)
        {
            foreach (var b in Behaviours(g)) Call(b, message, args);
        }

        // A message by name, private or public; an exception in it is logged and the frame goes on, as in Unity.
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float until;

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            frame = Engine.frame;
            until = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Backspace = 8, Space = 32, A = 97, D = 100, F = 102, G = 103, S = 115, X = 120, Mouse0 = 323, Mouse1 = 324 }

    // What the player presses is down during the next frame only; the mouse stays where it was put.
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static void Press(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);

        internal static void Next()
        {
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void End() => down.Clear();
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        // A ray straight down hits the highest collider under it among the mask's layers, on its top.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var g in Engine.objects)
                if (g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
                    foreach (var c in g.components.OfType<Collider>())
                    {
                        Vector3 p = c.transform.position, h = c.size * 0.5f;
                        if (Math.Abs(ray.origin.x - p.x) <= h.x && Math.Abs(ray.origin.z - p.z) <= h.z && (hitInfo.collider == null || p.y + h.y > hitInfo.point.y))
                            hitInfo = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, p.y + h.y, ray.origin.z) };
                    }
            return hitInfo.collider != null;
        }
    }

    public struct LayerMask
    {
        public static readonly string[] layers = new string[32]; // the project's layer names, by layer
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Sum(l => 1 << l);
    }

    // Loads the file of that name from the game's Resources folder (copied beside the program), or gives null.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
    }

    // The player's log: one line each on standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        // The player ends after the current frame.
        public static void Quit() => Engine.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the current frame; an index not in the build list is reported and the scene goes on.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < Engine.buildList.Length) Engine.next = sceneBuildIndex;
            else Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
        }
    }
}
