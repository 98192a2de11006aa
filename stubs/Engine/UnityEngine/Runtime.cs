// Stand-in for part of the Unity engine: Debug, Time, Application, Screen, Input, SystemInfo, Physics, GUI, audio settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed at false, unlike Unity, where it is true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }
        public static bool developerConsoleVisible { get; set; }

        static void Write(LogType type, string message)
        {
            string prefix = type == LogType.Log ? "" : type + ": ";
            Console.Error.WriteLine(prefix + message);
            Application.RaiseLog(message, type == LogType.Log ? "" : Environment.StackTrace, type);
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(LogType.Log, Text(message)); }
        public static void Log(object message, Object context) { Write(LogType.Log, Text(message)); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message)); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, Text(message)); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, Text(message)); }
        public static void LogError(object message, Object context) { Write(LogType.Error, Text(message)); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception == null ? "Null" : exception.ToString()); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Text(message)); }
        /// <summary>
        /// Does nothing here, unlike Unity, where it pauses the editor.
        /// </summary>
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Time
    {
        static float m_Time;
        static float m_Unscaled;
        static float m_DeltaTime;
        static float m_UnscaledDelta;
        static int m_FrameCount;
        internal static float levelLoadTime;

        public static float time { get { return m_Time; } }
        public static float deltaTime { get { return m_DeltaTime; } }
        /// <summary>
        /// Returns the raw frame step, unlike Unity, which smooths deltaTime over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return m_DeltaTime; } }
        public static float unscaledTime { get { return m_Unscaled; } }
        public static float unscaledDeltaTime { get { return m_UnscaledDelta; } }
        /// <summary>
        /// Moves only by the steps the host passes to Advance, so time spent between frames is not
        /// counted, unlike Unity's real time since startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return m_Unscaled; } }
        public static float timeSinceLevelLoad { get { return m_Time - levelLoadTime; } }
        /// <summary>
        /// Equal to time, unlike Unity, where fixedTime moves in whole fixedDeltaTime steps.
        /// </summary>
        public static float fixedTime { get { return m_Time; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return m_FrameCount; } }
        public static int renderedFrameCount { get { return m_FrameCount; } }
        public static int captureFramerate { get; set; }

        internal static void Advance(float step)
        {
            m_FrameCount++;
            m_UnscaledDelta = step;
            m_Unscaled += step;
            // The step is scaled by timeScale but never clamped to maximumDeltaTime, which Unity
            // applies to deltaTime. A step of 0.5 at timeScale 1 gives deltaTime 0.5 here, not
            // 0.333.
            m_DeltaTime = step * timeScale;
            m_Time += m_DeltaTime;
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        static LogCallback registered;
        static bool inLogCallback;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (inLogCallback) return;
            inLogCallback = true;
            try
            {
                if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
                if (registered != null) registered(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Exception in a log callback: " + e);
            }
            finally
            {
                inLogCallback = false;
            }
        }

        public static void RegisterLogCallback(LogCallback handler) { registered = handler; }
        public static void RegisterLogCallbackThreaded(LogCallback handler) { registered = handler; }

        static string Folder(string path)
        {
            string full = Path.GetFullPath(path);
            Directory.CreateDirectory(full);
            return full.Replace('\\', '/');
        }

        public static string persistentDataPath { get { return Folder(EngineHost.DataPath); } }
        public static string temporaryCachePath { get { return Folder(Path.Combine(EngineHost.DataPath, "cache")); } }
        public static string dataPath { get { return Folder(Path.Combine(EngineHost.DataPath, "data")); } }
        public static string streamingAssetsPath { get { return Folder(Path.Combine(EngineHost.DataPath, "StreamingAssets")); } }

        /// <summary>
        /// These platform answers are fixed values, unlike Unity, which reports the platform and
        /// player the game actually runs in.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isWebPlayer { get { return false; } }
        public static bool isLoadingLevel { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string bundleIdentifier { get; set; } = "com.example.game";
        public static string identifier { get { return bundleIdentifier; } }
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion { get { return "5.3.5f1"; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Japanese;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static ThreadPriority backgroundLoadingPriority { get; set; }
        public static int levelCount { get { return EngineHost.Scenes.Count; } }

        public static string loadedLevelName { get { return EngineHost.CurrentScene ?? ""; } }
        public static int loadedLevel { get { return EngineHost.CurrentSceneIndex; } }

        public static void LoadLevel(string name) { EngineHost.LoadScene(name); }
        public static void LoadLevel(int index) { EngineHost.LoadScene(SceneName(index)); }
        public static AsyncOperation LoadLevelAsync(string levelName) { return EngineHost.LoadSceneAsync(levelName); }
        public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.LoadSceneAsync(SceneName(index)); }

        static string SceneName(int index)
        {
            List<string> names = EngineHost.Scenes.Keys.ToList();
            return index >= 0 && index < names.Count ? names[index] : index.ToString();
        }

        /// <summary>
        /// Only sets a flag for the host, unlike Unity's Quit, which ends the player.
        /// </summary>
        public static void Quit() { EngineHost.QuitRequested = true; }
        /// <summary>
        /// The URL is only recorded in the host's list, unlike Unity, which opens it in the browser
        /// or another app.
        /// </summary>
        public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }
        /// <summary>
        /// Neither overload writes a file, unlike Unity, which saves a PNG screenshot under
        /// filename.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
        public static void CaptureScreenshot(string filename, int superSize) { }
        public static void ExternalCall(string functionName, params object[] args) { }
    }

    public static class Screen
    {
        // a landscape device, as the game is laid out (568 x 320 points at two pixels a point)
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
        public static float dpi { get; set; } = 320f;
        public static bool fullScreen { get; set; } = true;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }

        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) { SetResolution(w, h, full); }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> current = new HashSet<KeyCode>();
        // The host's finger: one step of it a frame (pressed, moved ..., lifted), seen as touch 0 and as the mouse's left button.
        static readonly Queue<Touch> steps = new Queue<Touch>();
        static Touch[] touching = new Touch[0];
        static Vector2 fingerAt;

        internal static void Press(KeyCode key) { pending.Add(key); }

        internal static void Finger(TouchPhase phase, Vector2 position) { steps.Enqueue(new Touch { phase = phase, position = position, rawPosition = position }); }

        internal static bool FingerBusy { get { return steps.Count > 0; } }

        internal static void BeginFrame()
        {
            current.Clear();
            foreach (KeyCode k in pending) current.Add(k);
            pending.Clear();
            touching = new Touch[0];
            if (steps.Count == 0) return;
            Touch t = steps.Dequeue();
            t.deltaPosition = t.phase == TouchPhase.Began ? Vector2.zero : t.position - fingerAt;
            t.deltaTime = Time.deltaTime;
            // tapCount is always 1, unlike Unity, which counts quick repeated taps in the same
            // place.
            t.tapCount = 1;
            fingerAt = t.position;
            touching = new[] { t };
        }

        internal static void EndFrame() { current.Clear(); }

        // A key the host pressed is down, held and released within one frame (a tap of the key).
        public static bool GetKeyDown(KeyCode key) { return current.Contains(key); }
        public static bool GetKey(KeyCode key) { return current.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return current.Contains(key); }
        public static bool GetKeyDown(string name) { return current.Any(k => k.ToString().Equals(name, StringComparison.OrdinalIgnoreCase)); }
        public static bool GetKey(string name) { return GetKeyDown(name); }
        public static bool GetKeyUp(string name) { return GetKeyDown(name); }
        /// <summary>
        /// Buttons and axes are always off and 0 here, whatever the name, unlike Unity, which reads
        /// them from the input manager's settings.
        /// </summary>
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool anyKey { get { return current.Count > 0; } }
        public static bool anyKeyDown { get { return current.Count > 0; } }
        public static string inputString { get { return ""; } }

        static bool Touching(int button, Func<TouchPhase, bool> phase) { return button == 0 && touching.Length > 0 && phase(touching[0].phase); }

        // The touch screen's finger as the mouse (Unity simulates the mouse with touches).
        public static Vector3 mousePosition { get { return fingerAt; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool mousePresent { get { return false; } }
        public static bool GetMouseButton(int button) { return Touching(button, p => p != TouchPhase.Ended); }
        public static bool GetMouseButtonDown(int button) { return Touching(button, p => p == TouchPhase.Began); }
        public static bool GetMouseButtonUp(int button) { return Touching(button, p => p == TouchPhase.Ended); }

        public static int touchCount { get { return touching.Length; } }
        public static Touch[] touches { get { return (Touch[])touching.Clone(); } }
        public static Touch GetTouch(int index) { return touching[index]; }
        public static bool multiTouchEnabled { get; set; }
        public static bool touchSupported { get { return true; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.LandscapeLeft; } }
        public static bool imeIsSelected { get { return false; } }
        public static string compositionString { get { return ""; } }
        public static void ResetInputAxes() { }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string deviceName { get { return "stand-in"; } }
        public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string operatingSystem { get { return "Android OS 6.0 / API-23"; } }
        public static int systemMemorySize { get { return 2048; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
        public static string graphicsDeviceVendor { get { return "Stand-in"; } }
        public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0"; } }
        public static int graphicsShaderLevel { get { return 30; } }
        public static string processorType { get { return "ARMv7"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int maxTextureSize { get { return 4096; } }
        public static bool supportsVibration { get { return true; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // The physics step's triggers: two enabled colliders of active objects whose boxes overlap, one of them a trigger and
        // one on an object with a rigidbody, are told (both) when they start to touch, each step they go on, and when they part.
        internal static void Step(IEnumerable<GameObject> objects)
        {
            List<Collider> colliders = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>())
                .Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in colliders.Where(c => c.gameObject.components.OfType<Rigidbody>().Any()))
                foreach (Collider b in colliders)
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && !now.Contains((b, a)) && a.bounds.Intersects(b.bounds))
                        now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
            HashSet<(Collider, Collider)> before = touching;
            touching = now;
            foreach (var pair in now) Touch(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in before)
                if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Touch(pair, "OnTriggerExit");
        }

        static void Touch((Collider, Collider) pair, string message)
        {
            EngineHost.Message(pair.Item1.gameObject, message, pair.Item2);
            EngineHost.Message(pair.Item2.gameObject, message, pair.Item1);
        }

        // No other physics in the stand-in: rays hit nothing.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray) { return false; }
        public static bool Raycast(Ray ray, float maxDistance) { return false; }
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
        /// <summary>
        /// Starts as the zero vector, unlike Unity's default of (0, -9.81, 0).
        /// </summary>
        public static Vector3 gravity { get; set; }
    }

    public static class AudioSettings
    {
        /// <summary>
        /// Follows the host-advanced realtimeSinceStartup, unlike Unity, whose dspTime is the audio
        /// system's own clock.
        /// </summary>
        public static double dspTime { get { return Time.realtimeSinceStartup; } }
        public static int outputSampleRate { get { return 44100; } }
    }

    public class GUIContent
    {
        public string text;
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyle() { }
        /// <summary>
        /// Copies only fontSize, alignment and fontStyle. wordWrap and the normal state are not
        /// carried over, so the copy gets a fresh, empty GUIStyleState, unlike Unity, which copies
        /// every setting of the style.
        /// </summary>
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; fontStyle = other.fontStyle; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
        public Texture2D background { get; set; }
    }

    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
    }

    // Immediate-mode GUI: nothing is drawn and nothing is pressed.
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static int depth { get; set; }
        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static string TextField(Rect position, string text) { return text; }
        public static string TextArea(Rect position, string text) { return text; }
        public static bool Toggle(Rect position, bool value, string text) { return value; }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }
}
