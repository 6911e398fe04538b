// Stand-in for the Unity engine: engine types that src/ names (declarations; members are added beside them as src/ calls them).
namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator { public abstract bool keepWaiting { get; } public object Current => null; public bool MoveNext() => keepWaiting; public virtual void Reset() { } }
    public sealed class WaitUntil : CustomYieldInstruction { public override bool keepWaiting => false; }
    public sealed class WaitWhile : CustomYieldInstruction { public override bool keepWaiting => false; }
    public sealed class Coroutine : YieldInstruction { }
    public class AsyncOperation : YieldInstruction { }
    public class WWW : CustomYieldInstruction, System.IDisposable { public override bool keepWaiting => false; public void Dispose() { } }
    public sealed class WWWForm { }

    public static class Time { }
    public static class Mathf { }
    public static class Random { }
    public static class Debug { }
    public static class Input { }
    public static class Screen { }
    public static class SystemInfo { }
    public static class Handheld { }
    public static class PlayerPrefs { }
    public static class Application { }
    public static class Resources { }
    public static class GUI { }
    public static class GL { }
    public static class ColorUtility { }
    public sealed class GUIStyle { }
    public sealed class Event { }
    public enum EventType { }
    public sealed class TouchScreenKeyboard { }
    public enum TouchScreenKeyboardType { }
    public enum KeyCode { }
    public enum TouchPhase { }
    public struct Touch { }
    public struct AccelerationEvent { }
    public enum DeviceOrientation { }
    public enum DeviceType { }
    public enum NPOTSupport { }
    public enum RuntimePlatform { }
    public enum SystemLanguage { }
    public enum ThreadPriority { }
    public enum NetworkReachability { }
    public enum UserAuthorization { }
    public enum LogType { }
    [System.Flags] public enum HideFlags { }

    public struct Vector2 { }
    public struct Vector3 { }
    public struct Vector4 { }
    public struct Quaternion { }
    public struct Rect { }
    public struct Color { }
    public struct Color32 { }
    public class AnimationCurve { }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public enum RenderTextureFormat { }
    public sealed class Sprite : Object { }
    public class Material : Object { }
    public sealed class Shader : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { }
    public class AssetBundle : Object { }
    public class Camera : Behaviour { }
    public class Renderer : Component { }
    public class MeshRenderer : Renderer { }
    public class ParticleSystem : Component { }
    public class Animator : Behaviour { }
    public struct AnimatorStateInfo { }
    public class Animation : Behaviour { }
    public class AudioSource : Behaviour { }
    public class AndroidJavaObject : System.IDisposable { public void Dispose() { } }
    public class AndroidJavaClass : AndroidJavaObject { }

    public class PropertyAttribute : System.Attribute { }
    [System.AttributeUsage(System.AttributeTargets.Field)] public sealed class SerializeField : System.Attribute { }
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)] public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [System.AttributeUsage(System.AttributeTargets.Field)] public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : System.Attribute { public RequireComponent(System.Type type) { } public RequireComponent(System.Type type, System.Type type2) { } }
    [System.AttributeUsage(System.AttributeTargets.Class)] public sealed class ExecuteInEditMode : System.Attribute { }
    [System.AttributeUsage(System.AttributeTargets.Class)] public sealed class AddComponentMenu : System.Attribute { public AddComponentMenu(string menuName) { } }
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : System.Attribute { public ContextMenu(string itemName) { } }
}
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
    public struct Scene { }
    public enum LoadSceneMode { Single, Additive }
}
namespace UnityEngine.Networking
{
    public class UnityWebRequest : System.IDisposable { public void Dispose() { } }
}
namespace UnityEngine.Profiling
{
    public static class Profiler { }
}
