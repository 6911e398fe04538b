// Stand-in for the Unity engine: the application and device side (Application, PlayerPrefs, Debug, Input, Screen,
// SystemInfo, Handheld, TouchScreenKeyboard, Profiler, AndroidJavaObject/Class) for a headless run on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { English = 10, Japanese = 22, Unknown = 42 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        // Folders come from the settings UNITY_PERSISTENT_DATA_PATH / UNITY_TEMPORARY_CACHE_PATH, else the system's temp folder.
        static string Folder(string setting, string fallback)
        {
            var path = Environment.GetEnvironmentVariable(setting);
            if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "game-standin", fallback);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }
        public static string persistentDataPath => Folder("UNITY_PERSISTENT_DATA_PATH", "persistent");
        public static string temporaryCachePath => Folder("UNITY_TEMPORARY_CACHE_PATH", "cache");
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/');
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";

        public static RuntimePlatform platform =>
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// A fixed string here. Unity reports the engine version the player actually runs on.
        /// </summary>
        public static string unityVersion => "5.6.0f3";
        public static string version => "1.0.0";
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isWebPlayer => false;
        public static bool genuine => true;
        public static bool genuineCheckAvailable => false;
        public static bool HasProLicense() => false;
        public static string absoluteURL => "";
        public static string srcValue => "";
        public static int streamedBytes => 0;
        public static float GetStreamProgressForLevel(int levelIndex) => levelIndex >= 0 && levelIndex < EngineHost.s_Scenes.Count ? 1f : 0f;
        public static bool CanStreamedLevelBeLoaded(int levelIndex) => levelIndex >= 0 && levelIndex < EngineHost.s_Scenes.Count;
        /// <summary>
        /// Always Japanese here. Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.Japanese;
        /// <summary>
        /// Always a local network here. Unity reports the device's actual connection state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool runInBackground { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        public static void Quit() => PlayerLoop.Quit();
        public static void CancelQuit() => PlayerLoop.s_QuitRequested = false;
        public static void OpenURL(string url) { EngineHost.OpenedUrl = url; Debug.Log("Application.OpenURL: " + url); }
        /// <summary>
        /// Only the function name is logged: the arguments are dropped and no page script runs.
        /// Unity's web player calls the JavaScript function in the hosting page.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args) => Debug.Log("Application.ExternalCall: " + functionName);
        /// <summary>
        /// Writes no file here. Unity saves a screenshot to filename.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize) { }
        /// <summary>
        /// Permission is never granted here: the check is always false, and the request finishes at
        /// once without asking. Unity asks the user and reports the answer.
        /// </summary>
        public static bool HasUserAuthorization(UserAuthorization mode) => false;
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { var op = new AsyncOperation(); op.Finish(); return op; }
        public static AsyncOperation LoadLevelAsync(int index) => SceneManagement.SceneManager.LoadSceneAsync(index);
        public static AsyncOperation LoadLevelAsync(string levelName) => SceneManagement.SceneManager.LoadSceneAsync(levelName);
    }

    // A key/value store kept as JSON in a file under Application.persistentDataPath, written on each change.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
                return s_Values;
            }
        }
        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
        public static void Save() { if (s_Values != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values)); }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        internal static void Reload() => s_Values = null;
    }

    public class Logger
    {
        public bool logEnabled { get; set; } = true;
        public void Log(object message) { if (logEnabled) Debug.Write(LogType.Log, message); }
    }

    public static class Debug
    {
        public static Logger logger { get; } = new Logger();
        public static bool isDebugBuild => true;
        internal static void Write(LogType type, object message)
        {
            var text = message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine((type == LogType.Log ? "" : type + ": ") + text);
            Application.RaiseLog(text, "", type);
        }
        public static void Log(object message) { if (logger.logEnabled) Write(LogType.Log, message); }
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) { if (logger.logEnabled) Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) { if (logger.logEnabled) Write(LogType.Error, message); }
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
        public static void Break() { }
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27, Z = 122 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
    public struct AccelerationEvent
    {
        public Vector3 acceleration { get; set; }
        public float deltaTime { get; set; }
    }

    // No device here: no touches, keys or mouse buttons unless a test sets them (SetTouches, SetMouse, SetKeyDown).
    public static class Input
    {
        static Touch[] s_Touches = new Touch[0];
        static readonly HashSet<int> s_MouseDown = new HashSet<int>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        public static void SetTouches(params Touch[] touches) => s_Touches = touches ?? new Touch[0];
        public static void SetMouse(Vector3 position, int buttonDown) { mousePosition = position; s_MouseDown.Clear(); if (buttonDown >= 0) s_MouseDown.Add(buttonDown); }
        public static void SetKeyDown(KeyCode key, bool down) { if (down) s_KeysDown.Add(key); else s_KeysDown.Remove(key); }
        internal static void Reset() { s_Touches = new Touch[0]; s_MouseDown.Clear(); s_KeysDown.Clear(); mousePosition = Vector3.zero; }

        public static int touchCount => s_Touches.Length;
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// A press stays down until a test clears it through SetMouse, SetKeyDown or Reset. In
        /// Unity, GetMouseButtonDown and GetKeyDown are true only in the frame the press began.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => s_MouseDown.Contains(button);
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
        public static bool anyKey => s_KeysDown.Count > 0 || s_MouseDown.Count > 0;
        /// <summary>
        /// True for as long as any key or button is held. In Unity, anyKeyDown is true only in the
        /// frame a press began.
        /// </summary>
        public static bool anyKeyDown => anyKey;
        public static string inputString => "";
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool compensateSensors { get; set; } = true;
        /// <summary>
        /// A fixed vector with no events here. Unity reads the device's accelerometer.
        /// </summary>
        public static Vector3 acceleration => new Vector3(0, -1, 0);
        public static int accelerationEventCount => 0;
        public static AccelerationEvent[] accelerationEvents => new AccelerationEvent[0];
        public static DeviceOrientation deviceOrientation => DeviceOrientation.LandscapeLeft;
    }

    public static class Screen
    {
        // A phone held sideways at the game's design size (1334 x 750); the settings UNITY_SCREEN_WIDTH / UNITY_SCREEN_HEIGHT change it.
        static int Size(string setting, int fallback) => int.TryParse(Environment.GetEnvironmentVariable(setting), out var v) ? v : fallback;
        public static int width => Size("UNITY_SCREEN_WIDTH", 1334);
        public static int height => Size("UNITY_SCREEN_HEIGHT", 750);
        public static int sleepTimeout { get; set; } = -2;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum NPOTSupport { None, Restricted, Full }

    public static class SystemInfo
    {
        public static string deviceModel => "Headless";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType => System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString();
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static int graphicsMemorySize => 0;
        public static string graphicsDeviceName => "Null Device";
        public static string graphicsDeviceVendor => "";
        public static int graphicsDeviceVendorID => 0;
        public static int graphicsDeviceID => 0;
        public static string graphicsDeviceVersion => "NULL 1.0";
        public static int graphicsShaderLevel => 0;
        public static NPOTSupport npotSupport => NPOTSupport.Full;
        public static int supportedRenderTargetCount => 1;
        public static bool supports3DTextures => false;
        public static bool supportsAccelerometer => false;
        public static bool supportsComputeShaders => false;
        public static bool supportsGyroscope => false;
        public static bool supportsImageEffects => false;
        public static bool supportsInstancing => false;
        public static bool supportsLocationService => false;
        public static bool supportsRenderToCubemap => false;
        public static bool supportsShadows => false;
        public static bool supportsVibration => false;
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing here. Unity vibrates a handheld device.
        /// </summary>
        public static void Vibrate() { }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    // No on-screen keyboard here: Open returns a keyboard that stays open until a test sets done or wasCanceled.
    public sealed class TouchScreenKeyboard
    {
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) => new TouchScreenKeyboard { text = text, active = true };
        public string text { get; set; }
        public bool active { get; set; }
        public bool done { get; set; }
        public bool wasCanceled { get; set; }
    }

    // The device's Java side: a class whose stand-in is written under the Java class's own name (a plugin's, in
    // stubs/Plugins) is made and called by reflection, an AndroidJavaObject argument handed on as its object; any
    // other class is not here: calls do nothing and answer empty values.
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;
        readonly Type m_Type;
        readonly object m_Object;
        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            m_Type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            if (m_Type != null && !(this is AndroidJavaClass)) m_Object = Activator.CreateInstance(m_Type, args);
        }
        object Invoke(string methodName, object[] args) =>
            m_Type?.GetMethod(methodName)?.Invoke(m_Object, args.Select(a => a is AndroidJavaObject j ? j.m_Object : a).ToArray());
        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Invoke(methodName, args) is T t ? t : default;
        // A field of the device's Java side that the host sets (EngineHost.AndroidFields, "class.field"), else empty.
        public T Get<T>(string fieldName) => EngineHost.AndroidFields.TryGetValue(m_ClassName + "." + fieldName, out var value) && value is T t ? t : default;
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Invoke(methodName, args) is T t ? t : default;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Profiling
{
    // Memory figures of this process, as the managed runtime reports them.
    public static class Profiler
    {
        public static uint usedHeapSize => (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
        public static long GetMonoUsedSize() => GC.GetTotalMemory(false);
        public static long GetMonoHeapSize() => GC.GetGCMemoryInfo().HeapSizeBytes;
        public static long GetTotalAllocatedMemory() => GC.GetTotalAllocatedBytes();
        public static long GetTotalReservedMemory() => Environment.WorkingSet;
        public static long GetTotalUnusedReservedMemory() => Math.Max(0, Environment.WorkingSet - GC.GetTotalMemory(false));
    }
}
