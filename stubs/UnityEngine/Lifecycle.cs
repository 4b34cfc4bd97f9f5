// Stand-in for the Unity player's script lifecycle (Unity engine, not available here): Awake, OnEnable,
// Start, the update messages, OnDisable, OnDestroy and deferred destruction; the game's message methods
// are private, so they are found by reflection (once per type).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Engine
    {
        private static readonly Dictionary<string, Dictionary<Type, MethodInfo>> methods = new Dictionary<string, Dictionary<Type, MethodInfo>>();
        internal static readonly List<MonoBehaviour> alive = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<(float at, Object obj)> delayed = new List<(float, Object)>();
        private static int holding;

        private sealed class HoldScope : IDisposable
        {
            public void Dispose() => holding--;
        }

        // No messages while a clone or a multi-component object is being put together.
        internal static IDisposable Hold()
        {
            holding++;
            return new HoldScope();
        }

        internal static bool IsLive(GameObject go) => holding == 0 && go.sceneData != null && go.sceneData.live;

        internal static void ObjectAdded(GameObject root)
        {
            if (IsLive(root) && root.activeInHierarchy)
            {
                Activate(root);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (IsLive(c.gameObject) && c.gameObject.activeInHierarchy)
            {
                WakeComponent(c);
            }
        }

        internal static void Activate(GameObject go)
        {
            Wake(go);
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelfField && go.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                WakeComponent(c);
            }
        }

        private static void WakeComponent(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            c.OnActiveChanged(true);
            if (!(c is MonoBehaviour mb))
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                alive.Add(mb);
                Send(mb, "Awake");
            }
            if (mb.enabledField && !mb.onEnableSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                SendOnEnable(mb);
            }
        }

        private static void SendOnEnable(MonoBehaviour mb)
        {
            mb.onEnableSent = true;
            if (!mb.started && !mb.startQueued)
            {
                mb.startQueued = true;
                startQueue.Add(mb);
            }
            Send(mb, "OnEnable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                Sleep(c);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelfField)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        private static void Sleep(Component c)
        {
            c.OnActiveChanged(false);
            if (c is MonoBehaviour mb)
            {
                Coroutines.StopAll(mb);
                if (mb.onEnableSent)
                {
                    SendOnDisable(mb);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.destroyed && IsLive(mb.gameObject) && mb.gameObject.activeInHierarchy)
            {
                if (mb.enabledField && !mb.onEnableSent)
                {
                    SendOnEnable(mb);
                }
                else if (!mb.enabledField && mb.onEnableSent)
                {
                    SendOnDisable(mb);
                }
            }
        }

        private static void SendOnDisable(MonoBehaviour mb)
        {
            mb.onEnableSent = false;
            Send(mb, "OnDisable");
        }

        internal static void MarkForDestroy(Object obj, float delay)
        {
            if (delay > 0f)
            {
                delayed.Add((Time.time + delay, obj));
            }
            else if (!toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        internal static void ProcessDestroys()
        {
            foreach (var d in delayed.Where(d => d.at <= Time.time).ToList())
            {
                delayed.Remove(d);
                toDestroy.Add(d.obj);
            }
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            switch (obj)
            {
                case GameObject go:
                    if (IsLive(go) && go.activeInHierarchy)
                    {
                        Deactivate(go);
                    }
                    var tree = new List<GameObject>();
                    SendDestroy(go, tree);
                    go.transform.SetParentRaw(null);
                    foreach (GameObject g in tree)
                    {
                        g.sceneData?.objects.Remove(g);
                        g.destroyed = true;
                        g.components.ForEach(c => c.destroyed = true);
                    }
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    if (IsLive(c.gameObject) && c.gameObject.activeInHierarchy)
                    {
                        Sleep(c);
                    }
                    SendOnDestroy(c);
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        private static void SendDestroy(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Component c in go.components.ToList())
            {
                SendOnDestroy(c);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                SendDestroy(child.gameObject, tree);
            }
        }

        private static void SendOnDestroy(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                Coroutines.StopAll(mb);
                Send(mb, "OnDestroy");
                alive.Remove(mb);
            }
        }

        internal static void RunStarts()
        {
            for (int i = 0; i < startQueue.Count; i++)
            {
                MonoBehaviour mb = startQueue[i];
                mb.startQueued = false;
                if (!mb.started && mb.isActiveAndEnabled && mb.awoken)
                {
                    mb.started = true;
                    if (Send(mb, "Start") is IEnumerator routine)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
            startQueue.Clear();
        }

        internal static void RunUpdates(string message)
        {
            Dictionary<Type, MethodInfo> byType = MethodsNamed(message);
            foreach (MonoBehaviour mb in alive.ToArray())
            {
                // Most behaviours lack the method: that lookup goes before isActiveAndEnabled's walk up the hierarchy.
                if (mb.started && Find(byType, mb.GetType(), message, 0) is MethodInfo m && mb.isActiveAndEnabled)
                {
                    Invoke(mb, m, Array.Empty<object>());
                }
            }
        }

        // To every behaviour on an active object (pause, focus, quit).
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in alive.ToArray())
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    Send(mb, message, args);
                }
            }
        }

        // To the behaviours on one object, enabled or not (collisions, particle callbacks).
        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                {
                    Send(mb, message, args);
                }
            }
        }

        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = Find(MethodsNamed(message), mb.GetType(), message, args.Length);
            return m == null ? null : Invoke(mb, m, args);
        }

        private static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // The message's method of each type (null when it has none).
        private static Dictionary<Type, MethodInfo> MethodsNamed(string message)
        {
            if (!methods.TryGetValue(message, out var byType))
            {
                methods[message] = byType = new Dictionary<Type, MethodInfo>();
            }
            return byType;
        }

        private static MethodInfo Find(Dictionary<Type, MethodInfo> byType, Type type, string message, int argCount)
        {
            if (!byType.TryGetValue(type, out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    // A method is found only when its parameter count equals the number of
                    // arguments the message passes, so an OnCollisionEnter2D declared without its
                    // Collision2D parameter is never called in this stub, while Unity calls such a
                    // method.
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == argCount && !m.IsGenericMethod);
                }
                byType[type] = found;
            }
            return found;
        }

        // Everything goes without messages (StandIn.Player.Reset).
        internal static void Clear()
        {
            foreach (SceneData s in SceneData.Loaded)
            {
                foreach (GameObject go in s.objects)
                {
                    go.destroyed = true;
                    go.components.ForEach(c => c.destroyed = true);
                }
            }
            alive.Clear();
            startQueue.Clear();
            toDestroy.Clear();
            delayed.Clear();
            holding = 0;
            Coroutines.Clear();
        }
    }
}
