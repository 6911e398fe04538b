// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent and UnityAction): runtime listeners, and the
// listeners a prefab's editor wiring holds (persistent calls).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners are kept in the order added; Invoke calls a snapshot, so a listener may add or remove others.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();

        protected void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
        protected void RemoveCall(Delegate call) { int i = m_Calls.LastIndexOf(call); if (i >= 0) m_Calls.RemoveAt(i); }
        protected Delegate[] Calls() { return m_Calls.ToArray(); }
        public void RemoveAllListeners() { m_Calls.Clear(); }

        /// <summary>A listener wired in the editor: its target and method name are serialized with the event, so a copy
        /// that Instantiate makes calls the copy's target. Persistent calls run before the runtime listeners.</summary>
        [Serializable]
        public class PersistentCall { public UnityEngine.Object target; public string methodName; }

        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        protected void AddPersistentCall(Delegate call) { m_PersistentCalls.Add(new PersistentCall { target = (UnityEngine.Object)call.Target, methodName = call.Method.Name }); }
        protected void InvokePersistent(object[] args)
        {
            foreach (var p in m_PersistentCalls.ToArray())
                if (p.target) p.target.GetType().GetMethod(p.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(p.target, args);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        /// <summary>The editor's wiring of a prefab's event (what UnityEventTools.AddPersistentListener writes); the host's prefab content adds it.</summary>
        public void AddPersistentListener(UnityAction call) { AddPersistentCall(call); }
        public void Invoke() { InvokePersistent(null); foreach (var c in Calls()) ((UnityAction)c)(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0) { foreach (var c in Calls()) ((UnityAction<T0>)c)(arg0); }
    }
}
