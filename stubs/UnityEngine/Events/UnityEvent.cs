// Stand-in for UnityEngine.Events (Unity engine, not available here): UnityAction delegates and UnityEvent
// with runtime listeners and persistent ("inspector") listeners, which Instantiate copies with their target remapped.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    internal class PersistentCall
    {
        public Object target;
        public int call;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        // The persistent calls' delegates, by index; a copied PersistentCall keeps its index.
        private static readonly List<Delegate> calls = new List<Delegate>();

        [SerializeField] private List<PersistentCall> persistentCalls = new List<PersistentCall>();
        [NonSerialized] private List<Delegate> listeners;

        public void RemoveAllListeners() => listeners?.Clear();

        protected void Add(Delegate call) => (listeners ??= new List<Delegate>()).Add(call);

        protected void Remove(Delegate call) => listeners?.Remove(call);

        protected void AddPersistent(Object target, Delegate call)
        {
            persistentCalls.Add(new PersistentCall { target = target, call = calls.Count });
            calls.Add(call);
        }

        // Persistent calls whose target is alive, then the runtime listeners (as they were when Invoke began).
        protected IEnumerable<(Object target, Delegate call)> Calls()
        {
            Delegate[] runtime = listeners?.ToArray() ?? Array.Empty<Delegate>();
            foreach (PersistentCall p in persistentCalls.ToArray())
            {
                if (p.target != null)
                {
                    yield return (p.target, calls[p.call]);
                }
            }
            foreach (Delegate d in runtime)
            {
                yield return (null, d);
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void RemoveListener(UnityAction call) => Remove(call);

        /// <summary>
        /// Unity's UnityEvent has no such runtime method, since there persistent listeners are set
        /// in the inspector or through the editor's UnityEventTools.
        /// </summary>
        public void AddPersistentListener<T>(T target, Action<T> call) where T : Object =>
            AddPersistent(target, (Action<Object>)(o => call((T)o)));

        public void Invoke()
        {
            foreach (var (target, call) in Calls())
            {
                if (call is UnityAction action)
                {
                    action();
                }
                else
                {
                    ((Action<Object>)call)(target);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void AddPersistentListener<TTarget>(TTarget target, Action<TTarget, T0> call) where TTarget : Object =>
            AddPersistent(target, (Action<Object, T0>)((o, arg0) => call((TTarget)o, arg0)));

        public void Invoke(T0 arg0)
        {
            foreach (var (target, call) in Calls())
            {
                if (call is UnityAction<T0> action)
                {
                    action(arg0);
                }
                else
                {
                    ((Action<Object, T0>)call)(target, arg0);
                }
            }
        }
    }
}
