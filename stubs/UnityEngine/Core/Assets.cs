// Stand-in for the Unity engine: assets and rendering. There is no art and no renderer here: Resources.Load
// answers blank placeholders, placeholder prefabs named after game classes, and text assets read from
// data/Resources/; textures, materials, cameras, animators and the like keep the state the game reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();
        internal static readonly Dictionary<string, Type> s_Classes = new Dictionary<string, Type>();
        const int MaxPlaceholderDepth = 3;

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            if (s_Cache.TryGetValue((path, systemTypeInstance), out var cached) && cached) return cached;
            // Unity gives null for a path with no asset. Here Make invents a missing asset, so
            // null comes only for a null path, an abstract component type, or an art type without
            // a parameterless constructor.
            var asset = Make(path, systemTypeInstance);
            if (asset != null) s_Cache[(path, systemTypeInstance)] = asset;
            return asset;
        }
        internal static void Reset() => s_Cache.Clear();
        /// <summary>
        /// Unity unloads unreferenced assets over later frames. Here nothing is unloaded, the cache
        /// keeps every asset, and the operation is already finished when it is returned.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }

        static Object Make(string path, Type type)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(TextAsset).IsAssignableFrom(type)) return TextAsset.FromFile(path);
            if (type == typeof(Object))
                return (Object)TextAsset.FromFile(path) ?? Prefab(name, GameClass(name)).gameObject;
            if (type == typeof(GameObject)) return Prefab(name, GameClass(name)).gameObject;
            if (typeof(Component).IsAssignableFrom(type))
            {
                var cls = GameClass(name);
                if (cls == null || !type.IsAssignableFrom(cls)) cls = type;
                if (cls.IsAbstract) return null;
                return Prefab(name, cls).GetComponent(type);
            }
            return Blank(type, name);
        }

        internal static Object AssetPlaceholder(string name)
        {
            var cls = GameClass(name);
            return cls != null ? Prefab(name, cls).gameObject : Blank(typeof(Sprite), name);
        }

        // A game class that the asset's name names (a component type), or null.
        static Type GameClass(string name)
        {
            if (s_Classes.TryGetValue(name, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Where(a => a != typeof(Object).Assembly && !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
                .Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericTypeDefinition)
                .OrderBy(x => x.IsNested).FirstOrDefault();
            return s_Classes[name] = t;
        }

        // A placeholder prefab: a GameObject (not in the scene) carrying the component, its serialized fields filled.
        static Component Prefab(string name, Type component)
        {
            bool outer = GameObject.s_CreatingAsset;
            GameObject.s_CreatingAsset = true;
            try
            {
                var go = new GameObject(name);
                if (component == null) return go.transform;
                var c = go.AddComponent(component);
                FillPlaceholders(c);
                EngineHost.PrefabMade?.Invoke(c);
                return c;
            }
            finally { GameObject.s_CreatingAsset = outer; }
        }

        // A blank asset of an art type (Sprite, Texture2D, Material, AudioClip ...), named after the path.
        internal static Object Blank(Type type, string name)
        {
            if (type == typeof(Object) || type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) return null;
            var o = (Object)ctor.Invoke(null);
            o.name = name;
            return o;
        }

        // Serialized fields of the game's own classes (public, or [SerializeField]) that hold no value get what the
        // engine's serializer would give them ("" for a string, a new serializable object) or blank placeholders: a child GameObject, a component on its own child object (or the owner itself, or the
        // nearest owner above it, when that is of the field's type), blank art; arrays and lists stay empty.
        internal static void FillPlaceholders(Component c) => Fill(c, new List<Component>());

        static void Fill(Component c, List<Component> owners)
        {
            owners.Add(c);
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Cloner.IsSerialized(f)) continue;
                    var ft = f.FieldType;
                    var value = f.GetValue(c);
                    if (value == null && ft == typeof(string)) { f.SetValue(c, ""); continue; }
                    if (ft.IsArray) { if (value == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); else FillElements((Array)value); continue; }
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (value == null) f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                    if (value == null && ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
                    { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                    if (!typeof(Object).IsAssignableFrom(ft) || (value is Object o && o)) continue;
                    f.SetValue(c, Placeholder(c, ft, f.Name, owners));
                }
            owners.RemoveAt(owners.Count - 1);
        }

        // The serializer keeps no null element in an array of a serializable class: each gets a new object.
        static void FillElements(Array array)
        {
            var et = array.GetType().GetElementType();
            if (!et.IsClass || typeof(Object).IsAssignableFrom(et) || !et.IsDefined(typeof(SerializableAttribute), false) || et.GetConstructor(Type.EmptyTypes) == null) return;
            for (int i = 0; i < array.Length; i++) if (array.GetValue(i) == null) array.SetValue(Activator.CreateInstance(et), i);
        }

        static Object Placeholder(Component owner, Type type, string name, List<Component> owners)
        {
            if (type == typeof(GameObject)) { var go = new GameObject(name) { m_BlankPrefab = true }; go.transform.SetParent(owner.transform, false); return go; }
            if (typeof(Component).IsAssignableFrom(type))
            {
                var above = owners.LastOrDefault(type.IsInstanceOfType);
                if (above != null && !typeof(Transform).IsAssignableFrom(type)) return above;
                bool own = type.Assembly != typeof(Object).Assembly;
                if (type.IsAbstract || (own && owners.Count > MaxPlaceholderDepth)) return null;
                var child = new GameObject(name) { m_BlankPrefab = true };
                child.transform.SetParent(owner.transform, false);
                if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
                var comp = child.AddComponent(type);
                if (own) { Fill(comp, owners); EngineHost.PrefabMade?.Invoke(comp); }
                return comp;
            }
            return Blank(type, name);
        }

        internal static string DataFolder
        {
            get
            {
                var set = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                if (!string.IsNullOrEmpty(set)) return set;
                foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "data", "Resources"))) return Path.Combine(d.FullName, "data", "Resources");
                return null;
            }
        }
    }

    public class TextAsset : Object
    {
        byte[] m_Bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        public string text => Encoding.UTF8.GetString(m_Bytes);
        public byte[] bytes => m_Bytes;
        public override string ToString() => text;

        // Resources/<path>.<any extension> under data/Resources, or null when no such file ships.
        internal static TextAsset FromFile(string path)
        {
            var root = Resources.DataFolder;
            if (root == null) return null;
            var dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f.Length).FirstOrDefault();
            return file == null ? null : new TextAsset { m_Bytes = File.ReadAllBytes(file), name = Path.GetFileName(path) };
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // Reads the picture's size from PNG or JPEG data; there are no pixels here.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
                return true;
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length;)
            {
                if (data[i] != 0xFF) return false;
                int marker = data[i + 1], len = data[i + 2] << 8 | data[i + 3];
                if (marker >= 0xC0 && marker <= 0xC3) { height = data[i + 5] << 8 | data[i + 6]; width = data[i + 7] << 8 | data[i + 8]; return true; }
                i += 2 + len;
            }
            return false;
        }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        /// <summary>
        /// Unity pools temporary textures and may hand a released one back. Here each call makes a
        /// new texture, and ReleaseTemporary destroys it.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer, format);
        public static void ReleaseTemporary(RenderTexture temp) => Object.DestroyNow(temp);
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { texture = new Texture2D(); rect = new Rect(0, 0, texture.width, texture.height); }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y), name = texture?.name ?? "" };
    }

    public sealed class Shader : Object
    {
        internal Shader() { }
        /// <summary>
        /// Unity gives null for a shader it cannot find. Here every name, known or not, gives a new
        /// shader.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>(), m_Scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; m_Textures = new Dictionary<string, Texture>(source.m_Textures); m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets); m_Scales = new Dictionary<string, Vector2>(source.m_Scales); m_Colors = new Dictionary<string, Color>(source.m_Colors); }
        internal Shader shader;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out var t) ? t : null;
        public void SetTexture(string name, Texture value) => m_Textures[name] = value;
        public Vector2 GetTextureOffset(string name) => m_Offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
        public void SetTextureOffset(string name, Vector2 value) => m_Offsets[name] = value;
        public Vector2 GetTextureScale(string name) => m_Scales.TryGetValue(name, out var v) ? v : Vector2.one;
        public void SetTextureScale(string name, Vector2 value) => m_Scales[name] = value;
        /// <summary>
        /// Unity answers from the shader's declared properties. Here a name counts once something
        /// has been set under it, and _MainTex and _Color count on every material.
        /// </summary>
        public bool HasProperty(string name) => m_Textures.ContainsKey(name) || m_Colors.ContainsKey(name) || m_Offsets.ContainsKey(name) || m_Scales.ContainsKey(name) || name == "_MainTex" || name == "_Color";
        public Color GetColor(string name) => m_Colors.TryGetValue(name, out var c) ? c : Color.white;
        public void SetColor(string name, Color value) => m_Colors[name] = value;
        public bool SetPass(int pass) => true;
    }

    public class AudioClip : Object
    {
        internal AudioClip() { }
    }

    // A bundle file that exists opens; the art inside is not here, so each asset asked of it is a placeholder
    // (a prefab carrying the game class that its name names, else a blank sprite).
    public class AssetBundle : Object
    {
        internal AssetBundle() { }
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = Path.GetFileNameWithoutExtension(path) } : null;
        public Object LoadAsset(string name) => m_Destroyed ? null : Resources.AssetPlaceholder(name);
        /// <summary>
        /// The argument is ignored, so assets already loaded from the bundle stay. Unity destroys
        /// them when the argument is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) => m_Destroyed = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity gives the first enabled camera tagged MainCamera; here the tag is not checked, so
        /// whichever camera is found answers.
        /// </summary>
        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        /// <summary>
        /// Unity's camera is perspective by default. Here every camera is orthographic with a
        /// half-height of 5 units, so on a view 1080 pixels high one unit is 1080 / 10 = 108
        /// pixels.
        /// </summary>
        const float orthographicSize = 5f;
        // An orthographic camera looking down +z, its view filling the screen (or its target texture).
        Vector2 PixelSize => targetTexture != null ? new Vector2(targetTexture.width, targetTexture.height) : new Vector2(Screen.width * rect.width, Screen.height * rect.height);
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var size = PixelSize; var unit = size.y / (2f * orthographicSize);
            var local = transform.InverseTransformPoint(position);
            return new Vector3(size.x / 2f + local.x * unit, size.y / 2f + local.y * unit, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var size = PixelSize; var unit = size.y / (2f * orthographicSize);
            return transform.TransformPoint(new Vector3((position.x - size.x / 2f) / unit, (position.y - size.y / 2f) / unit, position.z));
        }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        /// <summary>
        /// Unity's getter clones the shared material the first time it is read. Here a material
        /// that was set comes back as it is, and a renderer without one gets a new blank material.
        /// </summary>
        public Material material { get => m_Material ?? (m_Material = new Material()); set => m_Material = value; }
    }
    public class MeshRenderer : Renderer { }

    // The renderer that the engine gives every particle system (its sorting order is set through GetComponent<Renderer>).
    public class ParticleSystemRenderer : Renderer { }

    // No particles are drawn: a system that plays is alive for one second of its simulation time.
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        float m_StartedAt = float.NegativeInfinity;
        bool m_Stopped = true;
        public MainModule main => new MainModule(this);
        public bool isPlaying => !m_Stopped && IsAlive();
        public void Play() => Play(true);
        public void Play(bool withChildren) { m_StartedAt = Time.time; m_Stopped = false; }
        public void Stop() => Stop(true);
        /// <summary>
        /// Unity's Stop by default only stops emitting, so the system stays alive until its
        /// particles die. Here it stops at once, and IsAlive turns false immediately.
        /// </summary>
        public void Stop(bool withChildren) => m_Stopped = true;
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => !m_Stopped && (Time.time - m_StartedAt) * m_Speed < 1f;
        internal float m_Speed = 1f;
        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public float simulationSpeed { get => m_System.m_Speed; set => m_System.m_Speed = value; }
        }
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPath;
        internal float m_Normalized;
        public int fullPathHash => m_FullPath;
        public int nameHash => m_FullPath;
        public float normalizedTime => m_Normalized;
    }

    // No animation clips here: a state that is played runs for one second of (scaled) time and then stays at its end.
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
        int m_State;
        float m_StateTime;
        public float speed { get; set; } = 1f;
        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (var ch in name ?? "") h = (h ^ ch) * 16777619; return h; }
        }
        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash) => Play(stateNameHash, -1, 0f);
        public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, 0f);
        public void Play(int stateNameHash, int layer, float normalizedTime) { m_State = stateNameHash; m_StateTime = Time.time - normalizedTime / Math.Max(speed, 1e-6f); }
        /// <summary>
        /// layerIndex is ignored: every layer shares one state here, where Unity keeps one state
        /// per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { m_FullPath = m_State, m_Normalized = Math.Max(0f, (Time.time - m_StateTime) * speed) };
        public void SetBool(string name, bool value) => m_Parameters[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_Parameters[id] = value;
        public bool GetBool(string name) => m_Parameters.TryGetValue(StringToHash(name), out var v) && v is bool b && b;
        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        /// <summary>
        /// In Unity a transition consumes the trigger. Here the trigger stays set, and the call
        /// only restarts the current state's clock.
        /// </summary>
        public void SetTrigger(int id) { m_Parameters[id] = true; m_StateTime = Time.time; }
    }

    // Legacy animation: a clip that is played runs for one second, then stops.
    public class Animation : Behaviour
    {
        float m_Until = float.NegativeInfinity;
        public bool isPlaying => Time.time < m_Until;
        public bool Play() { m_Until = Time.time + 1f; return true; }
        public bool Play(string animation) => Play();
        public void Stop() => m_Until = float.NegativeInfinity;
    }

    // No sound here: a source plays its clip until stopped or paused (or its clip's length, when it has one).
    public class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying => m_Playing;
        /// <summary>
        /// Unity's isPlaying turns false when a non-looping clip ends. Here it stays true until
        /// Pause or Stop, whatever the clip or loop.
        /// </summary>
        public void Play() => m_Playing = true;
        public void Pause() => m_Playing = false;
        public void Stop() => m_Playing = false;
    }

    public sealed class Event
    {
        /// <summary>
        /// Unity's Event.current is null outside OnGUI. Here it is always a Layout event.
        /// </summary>
        public static Event current { get; internal set; } = new Event();
        public EventType type { get; set; } = EventType.Layout;
        public KeyCode keyCode { get; set; }
    }
    public enum EventType { keyDown = 4, Layout = 8 }

    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(string styleName) { name = styleName; }
        public string name { get; set; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }
    public sealed class GUIStyleState { public Color textColor { get; set; } }

    // Immediate-mode debug screens: nothing is drawn and no button is ever pressed.
    public static class GUI
    {
        static string s_NextControl, s_Focused = "";
        public static bool Button(Rect position, string text) => false;
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static string TextField(Rect position, string text) => text;
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static string TextArea(Rect position, string text) => text;
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static void SetNextControlName(string name) => s_NextControl = name;
        /// <summary>
        /// Unity names the control that has focus. Here the focused name never changes from its
        /// initial value, whatever SetNextControlName stored.
        /// </summary>
        public static string GetNameOfFocusedControl() => s_Focused;
    }

    // Low-level drawing: no renderer here, so the calls draw nothing.
    public static class GL
    {
        public const int LINES = 1, TRIANGLES = 4;
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void LoadPixelMatrix() { }
        public static void Viewport(Rect pixelRect) { }
    }
}
