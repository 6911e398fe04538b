// Stand-in for the Unity engine: the player loop (script messages, coroutines, deferred Destroy,
// scene loads), Time on the real clock, the yield instructions, and EngineHost, the entry the host and tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal Func<bool> m_Wait;
        internal bool m_EndOfFrame, m_Done;
        internal int m_StepFrame;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> m_Poll;
        bool m_IsDone;
        float m_Progress;
        public bool isDone => m_Poll != null ? m_Poll() : m_IsDone;
        public float progress { get => m_Poll != null ? (m_Poll() ? 1f : 0f) : m_Progress; internal set => m_Progress = value; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { m_Progress = 1f; m_IsDone = true;  }
    }

    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static double s_LastReal, s_LevelLoadTime;
        internal static int Frame;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float timeSinceLevelLoad => (float)(time - s_LevelLoadTime);
        internal static void Advance()
        {
            double now = s_Clock.Elapsed.TotalSeconds;
            unscaledDeltaTime = (float)Math.Min(now - s_LastReal, 1.0 / 3.0);
            s_LastReal = now;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
            Frame++;
        }
        internal static void LevelLoaded() => s_LevelLoadTime = time;
        internal static void Reset() { s_LastReal = s_Clock.Elapsed.TotalSeconds; time = deltaTime = unscaledDeltaTime = 0f; s_LevelLoadTime = 0; Frame = 0; timeScale = 1f; }
    }

    // Runs the scripts' messages, found by name as the engine does (private methods included).
    internal static class PlayerLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static Action s_PendingSceneLoad;
        internal static bool s_QuitRequested;

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return s_Methods[(type, name)] = m;
        }

        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = FindMethod(mb.GetType(), message);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try
            {
                var r = m.Invoke(mb, args.Length == 0 ? null : args);
                if (r is IEnumerator routine && mb && mb.gameObject.activeInHierarchy) StartCoroutine(mb, routine, message);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            s_Behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Wake(mb);
        }
        internal static void AddedTree(GameObject root)
        {
            foreach (var mb in root.GetComponentsInChildren<MonoBehaviour>(true)) s_Behaviours.Add(mb);
            foreach (var mb in root.GetComponentsInChildren<MonoBehaviour>(false)) if (mb) Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) { mb.m_Awoken = true; Send(mb, "Awake"); }
            if (mb && mb.enabled && !mb.m_OnEnabled && mb.gameObject.activeInHierarchy) { mb.m_OnEnabled = true; Send(mb, "OnEnable"); }
        }
        static void Sleep(MonoBehaviour mb)
        {
            if (mb.m_OnEnabled) { mb.m_OnEnabled = false; Send(mb, "OnDisable"); }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!mb || mb.gameObject.activeInHierarchy != nowActive) continue;
                if (nowActive) Wake(mb);
                else { Sleep(mb); StopCoroutines(mb, c => true); }
            }
        }
        internal static void EnabledChanged(MonoBehaviour mb, bool value)
        {
            if (value) Wake(mb); else Sleep(mb);
        }
        internal static void Destroying(MonoBehaviour mb, bool active)
        {
            if (mb.m_Destroyed) return;
            Sleep(mb);
            if (mb.m_Awoken) Send(mb, "OnDestroy");
            StopCoroutines(mb, c => true);
            s_Behaviours.Remove(mb);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = name };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in s_Coroutines.ToArray())
                if (co.m_Owner == (object)owner && which(co)) { co.m_Done = true; s_Coroutines.Remove(co); }
        }

        static void Step(Coroutine co)
        {
            co.m_Wait = null; co.m_EndOfFrame = false; co.m_StepFrame = Time.Frame;
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { co.m_Done = true; s_Coroutines.Remove(co); return; }
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { co.m_Done = true; s_Coroutines.Remove(co); Debug.LogException(e); return; }
                if (co.m_Done) return;
                if (!moved) { co.m_Stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: var until = Time.time + w.m_Seconds; co.m_Wait = () => Time.time < until; return;
                    case WaitForEndOfFrame _: co.m_EndOfFrame = true; return;
                    case Coroutine c: co.m_Wait = () => !c.m_Done; return;
                    case AsyncOperation op: co.m_Wait = () => !op.isDone; return;
                    case IEnumerator e: co.m_Stack.Push(e); continue;
                    default: return;
                }
            }
        }
        static void TickCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_EndOfFrame != endOfFrame) continue;
                if (!co.m_Owner) { co.m_Done = true; s_Coroutines.Remove(co); continue; }
                if (!endOfFrame && co.m_StepFrame == Time.Frame) continue;
                if (co.m_Wait != null && co.m_Wait()) continue;
                Step(co);
            }
        }

        internal static void ScheduleDestroy(Object obj, float at) => s_Destroys.Add((obj, at));

        internal static void Frame()
        {
            Time.Advance();
            var all = s_Behaviours.ToArray();
            foreach (var mb in all)
                if (mb && !mb.m_Started && mb.isActiveAndEnabled) { mb.m_Started = true; Send(mb, "Start"); }
            foreach (var mb in all)
                if (mb && mb.m_Started && mb.isActiveAndEnabled) Send(mb, "Update");
            TickCoroutines(false);
            foreach (var mb in all)
                if (mb && mb.m_Started && mb.isActiveAndEnabled) Send(mb, "LateUpdate");
            TickCoroutines(true);
            foreach (var d in s_Destroys.ToArray())
                if (d.at <= Time.time && s_Destroys.Remove(d)) Object.DestroyNow(d.obj);
            var load = s_PendingSceneLoad;
            s_PendingSceneLoad = null;
            load?.Invoke();
        }

        internal static void Quit()
        {
            if (s_QuitRequested) return;
            foreach (var mb in s_Behaviours.ToArray()) if (mb) Send(mb, "OnApplicationQuit");
            s_QuitRequested = true;
        }

        // The app to the background (paused) or back: as on a phone, the focus goes before the pause and comes back after the return.
        internal static void Pause(bool paused)
        {
            foreach (var message in paused ? new[] { "OnApplicationFocus", "OnApplicationPause" } : new[] { "OnApplicationPause", "OnApplicationFocus" })
                foreach (var mb in s_Behaviours.ToArray())
                    if (mb && mb.gameObject.activeInHierarchy) Send(mb, message, message == "OnApplicationPause" ? paused : !paused);
        }

        internal static void Reset()
        {
            // As when the player stops: every live script gets OnDisable and OnDestroy before its object goes.
            var live = new HashSet<GameObject>(GameObject.s_Live);
            foreach (var mb in s_Behaviours.ToArray()) if (live.Contains(mb.gameObject)) Destroying(mb, true);
            foreach (var go in GameObject.s_Live.ToArray()) { go.m_Destroyed = true; foreach (var c in go.m_Components) c.m_Destroyed = true; }
            GameObject.s_Live.Clear();
            s_Behaviours.Clear(); s_Coroutines.Clear(); s_Destroys.Clear();
            s_PendingSceneLoad = null; s_QuitRequested = false;
            Time.Reset();
        }
    }

    // The host's and the tests' entry: the scene table, and running frames on the real clock (60 a second, or
    // Application.targetFrameRate when the game sets one).
    public static class EngineHost
    {
        internal static readonly List<(string name, Type root)> s_Scenes = new List<(string, Type)>();
        static readonly Stopwatch s_Pace = Stopwatch.StartNew();
        const double FrameSeconds = 1.0 / 60.0;

        // Adds a scene; its build index is the order of registration. Loading it creates a root object carrying rootComponent.
        public static void RegisterScene(string name, Type rootComponent)
        {
            int index = s_Scenes.FindIndex(s => s.name == name);
            if (index >= 0) s_Scenes[index] = (name, rootComponent); else s_Scenes.Add((name, rootComponent));
        }

        // A scene that holds more root objects than the one carrying its game class: each of otherRoots gets its own object.
        internal static readonly Dictionary<string, Type[]> s_SceneObjects = new Dictionary<string, Type[]>();
        public static void RegisterScene(string name, Type rootComponent, params Type[] otherRoots)
        {
            RegisterScene(name, rootComponent);
            s_SceneObjects[name] = otherRoots;
        }

        // A prefab whose asset name is not the name of the game class it carries (MenuPrefabs/PresentBox carries
        // PresentBoxMenu): Resources.Load of that name answers a placeholder prefab carrying component.
        public static void RegisterPrefab(string name, Type component) => Resources.s_Classes[name] = component;

        public static bool QuitRequested => PlayerLoop.s_QuitRequested;

        // The app going to the background (the home key, another app) and coming back: OnApplicationFocus and OnApplicationPause.
        public static void ApplicationPause(bool paused) => PlayerLoop.Pause(paused);

        // The device's browser: the last address Application.OpenURL opened (none after a reset).
        public static string OpenedUrl { get; internal set; }

        // The values that the device's Java side holds in its fields ("class.field"), which AndroidJavaObject.Get reads.
        public static readonly Dictionary<string, object> AndroidFields = new Dictionary<string, object>();

        // What a real prefab holds beyond its placeholder (children, rows, extra components): the host sets this, and each
        // placeholder prefab made by Resources.Load is handed to it (its game component) once its fields are filled.
        public static Action<Component> PrefabMade;

        // The live root objects, in the order they were made (the hierarchy's order of roots).
        public static GameObject[] RootObjects() => GameObject.s_Live.Where(go => go && go.transform.parent == null).ToArray();

        // Runs count frames (fewer if Application.Quit is called).
        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !PlayerLoop.s_QuitRequested; i++) OneFrame();
        }

        // Runs frames until condition holds, the game quits, or timeoutSeconds of real time pass; returns whether it held.
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (PlayerLoop.s_QuitRequested || clock.Elapsed.TotalSeconds >= timeoutSeconds) return condition();
                OneFrame();
            }
            return true;
        }

        // Drops every object, loaded asset and all loop state, for tests. Scene registrations stay; PlayerPrefs are
        // read again from their file (under Application.persistentDataPath, which a test may have changed).
        public static void Reset()
        {
            // As the application's quit: each live object is destroyed with its OnDisable/OnDestroy, so the game's own
            // counts kept by those messages (open popups ...) end at zero.
            foreach (var go in GameObject.s_Live.ToArray())
                if (go && go.transform.parent == null)
                    try { Object.DestroyNow(go); } catch (Exception e) { Debug.LogException(e); }
            PlayerLoop.Reset();
            SceneManager.Reset();
            Resources.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            OpenedUrl = null;
        }

        static void OneFrame()
        {
            double frame = Application.targetFrameRate > 0 ? 1.0 / Application.targetFrameRate : FrameSeconds;
            double wait = frame - s_Pace.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            s_Pace.Restart();
            PlayerLoop.Frame();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int m_Handle;
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        internal bool IsValid() => m_Handle != 0;
        public override bool Equals(object o) => o is Scene s && s.m_Handle == m_Handle;
        public override int GetHashCode() => m_Handle;
        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
    }

    // Scenes are not written: loading one makes it active, drops the old scene's objects (not DontDestroyOnLoad
    // ones) and creates a root object carrying the component that the host registered for that scene name.
    public static class SceneManager
    {
        static readonly Dictionary<GameObject, int> s_SceneOf = new Dictionary<GameObject, int>();
        static Scene s_Active;
        static int s_NextHandle;

        public static int sceneCountInBuildSettings => EngineHost.s_Scenes.Count;
        public static Scene GetActiveScene() => s_Active;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => PlayerLoop.s_PendingSceneLoad += () => Load(sceneName, IndexOf(sceneName), mode);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => PlayerLoop.s_PendingSceneLoad += () => Load(NameOf(sceneBuildIndex), sceneBuildIndex, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Async(() => Load(sceneName, IndexOf(sceneName), mode));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => Async(() => Load(NameOf(sceneBuildIndex), sceneBuildIndex, mode));

        public static AsyncOperation UnloadSceneAsync(string sceneName) => Async(() => Unload(s => s.name == sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => Async(() => Unload(s => s.buildIndex == sceneBuildIndex));
        public static AsyncOperation UnloadSceneAsync(Scene scene) => Async(() => Unload(s => s.m_Handle == scene.m_Handle));

        static readonly List<Scene> s_Scenes = new List<Scene>();
        static int IndexOf(string name) => EngineHost.s_Scenes.FindIndex(s => s.name == name);
        static string NameOf(int index) => index >= 0 && index < EngineHost.s_Scenes.Count ? EngineHost.s_Scenes[index].name : null;

        // The operation loads at a frame's end once activation is allowed (progress waits at 0.9 before that).
        static AsyncOperation Async(Action work)
        {
            var op = new AsyncOperation { progress = 0.9f };
            void Try()
            {
                if (!op.allowSceneActivation) { PlayerLoop.s_PendingSceneLoad += Try; return; }
                work();
                op.Finish();
            }
            PlayerLoop.s_PendingSceneLoad += Try;
            return op;
        }

        static void Load(string name, int index, LoadSceneMode mode)
        {
            if (name == null) { Debug.LogError("Scene with build index " + index + " couldn't be loaded: not in the build settings"); return; }
            Track();
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in GameObject.s_Live.ToArray())
                    if (go && go.transform.parent == null && !go.m_DontDestroy) Object.DestroyNow(go);
                s_Scenes.Clear();
            }
            var scene = new Scene { m_Handle = ++s_NextHandle, name = name, buildIndex = index };
            s_Scenes.Add(scene);
            if (mode == LoadSceneMode.Single || !s_Active.IsValid()) { s_Active = scene; Time.LevelLoaded(); }
            var root = index >= 0 ? EngineHost.s_Scenes[index].root : null;
            var roots = new List<Type> { root };
            if (EngineHost.s_SceneObjects.TryGetValue(name, out var others)) roots.AddRange(others);
            foreach (var type in roots)
            {
                if (type == null) continue;
                var go = new GameObject(type == root ? name : type.Name);
                s_SceneOf[go] = scene.m_Handle;
                go.SetActive(false);
                var c = go.AddComponent(type);
                Resources.FillPlaceholders(c);
                // A scene object is a prefab placed in the scene: it holds what that prefab holds.
                EngineHost.PrefabMade?.Invoke(c);
                go.SetActive(true);
            }
        }

        // Objects created since the last load belong to the active scene, which is how they are unloaded.
        static void Track()
        {
            foreach (var go in GameObject.s_Live)
                if (go.transform.parent == null && !s_SceneOf.ContainsKey(go)) s_SceneOf[go] = s_Active.m_Handle;
            foreach (var dead in s_SceneOf.Keys.Where(g => !g).ToList()) s_SceneOf.Remove(dead);
        }

        static void Unload(Func<Scene, bool> which)
        {
            Track();
            foreach (var scene in s_Scenes.Where(which).ToList())
            {
                foreach (var go in GameObject.s_Live.ToArray())
                    if (go && go.transform.parent == null && !go.m_DontDestroy && s_SceneOf.TryGetValue(go, out var h) && h == scene.m_Handle) Object.DestroyNow(go);
                s_Scenes.Remove(scene);
                if (s_Active == scene) s_Active = s_Scenes.LastOrDefault();
            }
        }

        internal static void Reset() { s_SceneOf.Clear(); s_Scenes.Clear(); s_Active = default; }
    }
}
