// Stand-in for the Unity engine's player loop, input, scene loading and screen: a frame loop that
// calls the behaviours by name, and a console screen that prints a line for each change that a
// player would see or hear. It is not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;

        public static TextWriter Screen { get; set; } = Console.Out;
        public static bool HasQuit { get; internal set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Clears every object, kept or not, and the input, for a fresh start.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                Object.DestroyImmediate(o);
            }
            HasQuit = false;
            sceneToLoad = null;
            Input.Clear();
            Cursor.lockState = CursorLockMode.None;
        }

        public static void Frame()
        {
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
            {
                // Awake waits for the next Frame here, whereas Unity calls it as soon as an active
                // object gets the component.
                if (Runs(b) && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in list)
            {
                if (Runs(b) && b.enabled && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // FixedUpdate runs once per frame after Update here. Unity runs it on its own fixed
            // step, before Update, zero or more times a frame.
            foreach (string step in new[] { "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour b in list)
                {
                    if (Runs(b) && b.enabled)
                    {
                        Call(b, step);
                    }
                }
            }
            foreach (MonoBehaviour b in list)
            {
                if (Runs(b))
                {
                    b.StepCoroutines();
                }
            }
            Input.EndFrame();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject o in objects.ToArray())
                {
                    if (!o.destroyed && o.transform.parent == null && !o.kept)
                    {
                        Object.DestroyImmediate(o);
                    }
                }
                Print("[scene] " + name);
                // A name that was never registered throws KeyNotFoundException here, where Unity
                // logs an error for a scene it cannot load.
                scenes[name]();
            }
            foreach (GameObject o in objects)
            {
                if (o.shownActive.HasValue && o.shownActive != o.activeSelf)
                {
                    Print((o.activeSelf ? "[show] " : "[hide] ") + o.name);
                }
                o.shownActive = o.activeSelf;
                o.components.ForEach(c => c.Render());
            }
        }

        private static bool Runs(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        private static void Call(MonoBehaviour b, string name)
        {
            Find(b.GetType(), name)?.Invoke(b, null);
        }

        // Finds a method by name, private, public or static, in the type or its bases.
        private static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        // Rich text tags are shown as plain text.
        internal static void Print(string line)
        {
            Screen.WriteLine(Regex.Replace(line, "<[^>]*>", ""));
        }
    }

    public enum KeyCode
    {
        LeftShift
    }

    // Set by the host for each frame: a button is down for one frame and up for the next.
    public static class Input
    {
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<string> buttonsUp = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool anyKeyDown => buttonsDown.Count > 0;
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        internal static void EndFrame()
        {
            buttonsUp.Clear();
            buttonsUp.UnionWith(buttonsDown);
            buttonsDown.Clear();
        }

        internal static void Clear()
        {
            buttonsDown.Clear();
            buttonsUp.Clear();
            keysHeld.Clear();
            axes.Clear();
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed 0.02 every frame, unlike Unity, which measures how long the last frame
        /// took.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Print("[quit]");
            // This only sets HasQuit. The current frame finishes, and then the host loop stops
            // reading commands.
            Engine.HasQuit = true;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        private static CursorLockMode m_LockState;

        public static CursorLockMode lockState
        {
            get => m_LockState;
            set
            {
                if (value != m_LockState)
                {
                    Engine.Print(value == CursorLockMode.Locked ? "[cursor] locked" : "[cursor] free");
                }
                m_LockState = value;
            }
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component, unlike Unity.
        /// </summary>
        public RequireComponent(Type type)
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

namespace UnityEngine.SceneManagement
{
    // The scene is loaded at the end of the frame, by the builder that the host registered for it.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
