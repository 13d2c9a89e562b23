// Stand-in for Unity's frame loop and its static services (UnityEngine, UnityEngine.SceneManagement),
// written for this project: not the engine. Engine is the host's side: it runs one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Localization.Settings;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static long frame;
        internal static double now;
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // What the game asked of the host, readable by it.
        public static bool QuitRequested;
        public static string OpenedURL;
        public static string Label;

        // A fresh engine: no objects, time at 0, no keys held, every setting at its default.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            frame = 0;
            now = 0;
            pendingScene = null;
            SceneManager.active = "";
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.Reset();
            Physics.pairs.Clear();
            PlayerPrefs.DeleteAll();
            QuitRequested = false;
            OpenedURL = null;
            Label = null;
            Application.targetFrameRate = -1;
            QualitySettings.vSyncCount = 0;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            RenderSettings.skybox = null;
            RenderSettings.fog = false;
            Screen.Reset();
            LocalizationSettings.SelectedLocale = null;
        }

        // Runs one frame: Awake, Start, triggers, agents, Update, coroutines, OnGUI, then a
        // requested scene load.
        public static void Frame(float realDelta)
        {
            frame++;
            Time.deltaTime = realDelta * Time.timeScale;
            now += Time.deltaTime;
            Input.BeginFrame();

            List<MonoBehaviour> pending;
            // Awake waits here for the start of the next frame, and the loop repeats so objects
            // made during Awake are woken in the same frame; Unity sends Awake as soon as an
            // active object or component is created.
            while ((pending = Active().Where(b => !b.awoken).ToList()).Count > 0)
                foreach (MonoBehaviour b in pending)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (MonoBehaviour b in Active().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }

            Physics.Step();
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy) go.GetComponent<AI.NavMeshAgent>()?.Step();

            foreach (MonoBehaviour b in Active().ToList())
                if (b.gameObject.activeInHierarchy && b.enabled) Send(b, "Update");

            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && frame >= c.readyFrame && now + 1e-6 >= c.resumeAt) c.Step();
            coroutines.RemoveAll(c => c.done);

            // OnGUI reaches disabled behaviours too, where Unity skips them.
            foreach (MonoBehaviour b in Active().ToList())
                if (b.gameObject.activeInHierarchy) Send(b, "OnGUI");

            if (pendingScene != null)
            {
                // Old objects are dropped without OnDisable or OnDestroy, both of which Unity
                // sends when a scene is unloaded.
                objects.Clear();
                coroutines.Clear();
                Physics.pairs.Clear();
                SceneManager.active = pendingScene;
                pendingScene = null;
            }
        }

        // Runs frames of the given real length until the given real time has passed.
        public static void Run(float seconds, float realDelta = 1f / 60)
        {
            for (int i = (int)Math.Round(seconds / realDelta); i > 0; i--) Frame(realDelta);
        }

        public static void Press(KeyCode key) { Input.held.Add(key); Input.pressed.Add(key); }
        public static void Release(KeyCode key) { Input.held.Remove(key); }
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

        static IEnumerable<MonoBehaviour> Active() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject go) =>
            objects.Contains(go) ? go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList() : Enumerable.Empty<MonoBehaviour>();

        // Calls a message by name, on private methods too, as Unity does.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void StopCoroutinesOfInactive()
        {
            foreach (Coroutine c in coroutines)
                if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
        public static int frameCount => (int)Engine.frame;
        public static float timeScale = 1;
    }

    public enum KeyCode { A, C, D, E, F, S, W, Space, LeftShift, LeftControl, Escape, F2, Mouse0, Mouse1 }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Reset() { held.Clear(); pressed.Clear(); down.Clear(); axes.Clear(); }

        // A press counts as "down" in the first frame after it.
        internal static void BeginFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);

        // Unity's default input settings: Horizontal from A/D, Vertical from S/W; the host sets the mouse.
        public static float GetAxis(string axis)
        {
            if (axis == "Horizontal") return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
            if (axis == "Vertical") return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
            return axes.TryGetValue(axis, out float v) ? v : 0;
        }

        /// <summary>
        /// Same as GetAxis here, since keys give -1, 0 or 1 at once; in Unity only the Raw form
        /// does, while GetAxis eases keyboard input toward those values over several frames.
        /// </summary>
        public static float GetAxisRaw(string axis) => GetAxis(axis);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// Only records the request, where a Unity player would close.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }

        public static void OpenURL(string url)
        {
            Engine.OpenedURL = url;
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Keeps only the last text passed, ignoring position and style, where Unity draws it on
        /// screen.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Engine.Label = text; }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory and emptied by Engine.Reset, where Unity saves PlayerPrefs between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() { prefs.Clear(); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }

        // A missing key, or one saved as another type, reads as Unity's default.
        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        // A plain stand-in for the monitor's display modes (sizes repeat at other refresh rates);
        // the host may set its own.
        public static Resolution[] resolutions;
        public static Resolution currentResolution;
        public static int width, height;
        public static bool fullScreen;

        static Screen() { Reset(); }

        internal static void Reset()
        {
            resolutions = new[] { (1280, 720), (1280, 1024), (1920, 1080), (1920, 1080), (2560, 1440) }
                .Select(r => new Resolution { width = r.Item1, height = r.Item2 }).ToArray();
            SetResolution(1920, 1080, true);
        }

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
            currentResolution = new Resolution { width = w, height = h };
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };

        // The current scene ends at the end of this frame; the host then builds the next one.
        public static void LoadScene(string sceneName)
        {
            if (string.IsNullOrEmpty(sceneName)) Debug.Log("Scene '' couldn't be loaded");
            else Engine.pendingScene = sceneName;
        }
    }
}
