// Stand-in for the Unity 4 player loop and its static services, written from the calls of the scripts under src/; not Unity's code.
// Engine is public so that host/ and the tests can register levels and run frames, as Unity's player does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        public static bool quit;
        private static bool loading;
        private static GameObject hovered;

        // Loads a level at once: every object not kept goes, the level's objects are built, then they wake.
        public static void Load(int level)
        {
            foreach (var gameObject in objects.Where(o => !o.kept && o.transform.parent == null).ToList())
                Object.DestroyImmediate(gameObject);
            Application.loadedLevel = level;
            Application.levelToLoad = -1;
            quit = false;
            hovered = null;
            loading = true;
            levels[level]();
            loading = false;
            Wake();
        }

        // Takes an object built for a level out of the scene, to serve as a prefab.
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children)
                Prefab(child.gameObject);
            return gameObject;
        }

        // One frame: the keys named are pressed in it and let go after it. Says whether it ended by loading a level.
        public static bool Frame(params string[] keys)
        {
            Time.time += Time.deltaTime;
            Input.keys = new HashSet<string>(keys);
            Wake();
            var scripts = Scripts(objects);
            foreach (var script in scripts.Where(s => !s.started && Live(s)))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.started && Live(s)))
                Send(script, "Update");
            foreach (var gameObject in doomed)
                Object.DestroyImmediate(gameObject);
            doomed.Clear();
            Input.keys.Clear();
            if (Application.levelToLoad < 0) return false;
            Load(Application.levelToLoad);
            return true;
        }

        // The pointer moves onto the named object, if it is active and has an enabled collider, and clicks it if asked.
        public static void Point(string name, bool click)
        {
            var target = objects.FirstOrDefault(o => o.name == name && Clickable(o));
            if (target != hovered)
            {
                if (hovered != null && !hovered.destroyed) SendAll(hovered, "OnMouseExit");
                if (target != null) SendAll(target, "OnMouseEnter");
                hovered = target;
            }
            if (click && target != null)
            {
                SendAll(target, "OnMouseDown");
                SendAll(target, "OnClick");
            }
        }

        // What the pointer can reach: an active object with an enabled collider.
        public static bool Clickable(GameObject gameObject)
        {
            var collider = gameObject.GetComponent<BoxCollider>();
            return gameObject.activeInHierarchy && collider != null && collider.enabled;
        }

        public static void Collide(GameObject first, GameObject second)
        {
            SendAll(first, "OnCollisionEnter", new Collision { gameObject = second });
            SendAll(second, "OnCollisionEnter", new Collision { gameObject = first });
        }

        internal static void Wake()
        {
            if (loading) return;
            foreach (var script in Scripts(objects.Where(o => o.activeInHierarchy)).Where(s => !s.awoken))
            {
                script.awoken = true;
                if (!script.gameObject.destroyed) Send(script, "Awake");
            }
        }

        private static List<MonoBehaviour> Scripts(IEnumerable<GameObject> gameObjects)
        {
            return gameObjects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Live(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        private static void SendAll(GameObject target, string message, params object[] args)
        {
            foreach (var script in Scripts(new[] { target }).Where(s => s.enabled))
                Send(script, message, args);
        }

        // Calls the script's method of that name, private ones included; an exception is logged and the frame goes on.
        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        internal static int levelToLoad = -1;

        public static void LoadLevel(int index) { levelToLoad = index; }
        /// <summary>
        /// Only sets a flag here; Unity's Quit closes the player and is ignored in the editor.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step, unlike Unity, where deltaTime is the measured length of the last frame; 32
        /// frames make one second here.
        /// </summary>
        public static float deltaTime = 1 / 32f;
        public static float time;
    }

    public enum KeyCode { Space, Escape }

    public static class Input
    {
        internal static HashSet<string> keys = new HashSet<string>();

        public static bool GetKey(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLower()); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        /// <summary>
        /// Prints the line, where Unity draws it in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { Console.WriteLine("DrawLine " + start + " to " + end + " in " + color); }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
