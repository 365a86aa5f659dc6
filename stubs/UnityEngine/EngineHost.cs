// Stand-in for the engine's player loop: the host's side (frames, finding, broadcasting, a new world).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the engine itself does: runs frames over the live objects; the host and tests drive it.</summary>
    public static class EngineHost
    {
        private const double m_tolerance = 1e-4;

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<(Object target, double due)> s_pending = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();
        /// <summary>Frame time so far: the clock of WaitForSeconds, delayed Destroy and playing sounds.</summary>
        internal static double s_time;
        internal static int s_frame;

        /// <summary>One frame: Start and Update, then coroutines, then the destroys that are due.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            s_frame++;
            s_time += deltaTime;
            var snapshot = new List<Component>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.activeInHierarchy) snapshot.AddRange(go.m_components);
            }
            foreach (Component c in snapshot)
            {
                if (!c.m_started && Runs(c))
                {
                    c.m_started = true;
                    Send(c, "Start", null);
                }
            }
            foreach (Component c in snapshot)
            {
                if (c.m_started && Runs(c)) Send(c, "Update", null);
            }
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_done || c.m_frame == s_frame) continue;
                if (!c.m_owner || !c.m_owner.gameObject.activeInHierarchy) c.m_done = true;
                else if (Ready(c)) Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done);
            List<(Object target, double due)> due = s_pending.FindAll(p => p.due <= s_time + m_tolerance);
            s_pending.RemoveAll(p => p.due <= s_time + m_tolerance);
            foreach ((Object target, double _) in due) DestroyNow(target);
        }

        /// <summary>Frames of deltaTime until seconds of frame time have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.05f)
        {
            for (double t = 0; t < seconds - m_tolerance; t += deltaTime) Step(deltaTime);
        }

        /// <summary>Live objects active in hierarchy with that name.</summary>
        public static List<GameObject> FindActive(string name)
        {
            return s_objects.FindAll(go => go.activeInHierarchy && go.name == name);
        }

        /// <summary>Live components of T on objects active in hierarchy.</summary>
        public static List<T> FindComponents<T>()
        {
            var found = new List<T>();
            foreach (GameObject go in s_objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                {
                    if (c is T t && !c.m_destroyed) found.Add(t);
                }
            }
            return found;
        }

        /// <summary>Sends a message (e.g. OnApplicationPause) to every live behaviour.</summary>
        public static void Broadcast(string message, object argument = null)
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c is Behaviour && !c.m_destroyed) Send(c, message, argument);
                }
            }
        }

        /// <summary>A new world: every live object destroyed at once; no coroutines, pending destroys, cached assets or plug-in call logs.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            s_objects.Clear();
            s_coroutines.Clear();
            s_pending.Clear();
            Resources.s_cache.Clear();
            AndroidJavaObject.Calls.Clear();
            Umeng.Analytics.Calls.Clear();
        }

        private static bool Runs(Component c)
        {
            return !c.m_destroyed && c.m_awoken && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);
        }

        private static bool Ready(Coroutine c)
        {
            if (c.m_wait is WaitForSeconds wait) return s_time - c.m_since >= wait.seconds - m_tolerance;
            if (c.m_wait is Coroutine other) return other.m_done;
            return true;
        }

        internal static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.m_routine.MoveNext();
            }
            catch
            {
                c.m_done = true;
                throw;
            }
            if (!more) c.m_done = true;
            c.m_wait = more ? c.m_routine.Current : null;
            c.m_since = s_time;
            c.m_frame = s_frame;
        }

        internal static void DropInactiveCoroutines()
        {
            foreach (Coroutine c in s_coroutines)
            {
                if (!c.m_owner || !c.m_owner.gameObject.activeInHierarchy) c.m_done = true;
            }
        }

        /// <summary>Puts go and its descendants in the world.</summary>
        internal static void Join(GameObject go)
        {
            go.m_inWorld = true;
            s_objects.Add(go);
            foreach (Transform child in go.transform.m_children) Join(child.gameObject);
        }

        /// <summary>Runs Awake on the not yet awoken components of go's tree that are active and in the world.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.m_inWorld || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (c.m_awoken || c.m_destroyed) continue;
                c.m_awoken = true;
                Send(c, "Awake", null);
            }
            foreach (Transform child in go.transform) Wake(child.gameObject);
        }

        internal static void DestroyNow(Object target)
        {
            if (!target) return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (Component c in go.m_components) c.m_destroyed = true;
                go.transform.Attach(null);
                s_objects.Remove(go);
            }
            else if (target is Transform)
            {
                return;
            }
            else if (target is Component component)
            {
                component.gameObject.m_components.Remove(component);
            }
            target.m_destroyed = true;
        }

        /// <summary>Calls the message method of that name (public or not, base types too, 0 or 1 parameter) on c.</summary>
        internal static void Send(Component c, string message, object argument)
        {
            (Type, string) key = (c.GetType(), message);
            if (!s_methods.TryGetValue(key, out MethodInfo[] methods))
            {
                var list = new List<MethodInfo>();
                for (Type t = key.Item1; t != null && list.Count == 0; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                    }
                }
                s_methods[key] = methods = list.ToArray();
            }
            if (methods.Length == 0) return;
            int wanted = argument == null ? 0 : 1;
            MethodInfo method = Array.Find(methods, m => m.GetParameters().Length == wanted) ?? methods[0];
            object[] args = method.GetParameters().Length == 0 ? null : new[] { argument };
            method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
