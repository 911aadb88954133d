// Stand-in for the Unity engine (UnityEngine): the player loop. Not a Unity API; the host program drives it.
//
//   Build the first scene (new GameObject(..).AddComponent<..>(), Resources.Load + Instantiate, or a
//   handler in Application.LevelBuilder), then call PlayerLoop.RunFrame() per frame, or Run(frames) /
//   Run(seconds). Each frame advances Time by FrameStep (default 1/30 s) and does, in Unity's order:
//   Start (behaviours not started yet), FixedUpdate (as many fixed steps as the time allows), Update,
//   Invoke'd calls, coroutines, LateUpdate, OnRenderObject (after the cameras would render), OnGUI (once for
//   each GUI event queued in GUI.Events, then for the Repaint), coroutines waiting for the end of frame, queued Destroys,
//   then a level change asked for by Application.LoadLevel. Run stops early after Application.Quit().
//
// Awake and OnEnable come when a behaviour is added to an active object or its object becomes active;
// OnDisable and OnDestroy when it is disabled, deactivated or destroyed. Callbacks are found by name
// (public or private); an exception in one is logged (Debug.LogException, kept in LastException) and the
// loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static float FrameStep = 1f / 30f;
        public static Exception LastException { get; private set; }

        internal static readonly List<GameObject> _objects = new List<GameObject>();        // scene objects, creation order
        internal static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>(); // scene behaviours, add order
        internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> _invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static int _assetMode; // > 0 while Resources builds asset objects (kept out of the scene)
        internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float at, rate; }

        public static void Run(int frames) { for (int i = 0; i < frames && !Application._quit; i++) RunFrame(); }
        public static void Run(float seconds) => Run((int)Math.Ceiling(seconds / FrameStep - 1e-4));

        public static void RunFrame()
        {
            Time.Advance(FrameStep);
            ForEach(b => { if (!b._started) { b._started = true; Call(b, "Start"); } }, false);
            float dt = Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEach(b => Call(b, "FixedUpdate"));
            }
            Time.deltaTime = dt;
            ForEach(b => Call(b, "Update"));
            RunInvokes();
            ResumeCoroutines(false);
            ForEach(b => Call(b, "LateUpdate"));
            ForEach(b => Call(b, "OnRenderObject"));
            foreach (var e in GUI.TakeEvents()) { Event.current = e; ForEach(b => Call(b, "OnGUI")); }
            ResumeCoroutines(true);
            ProcessDestroys();
            Application.FinishLevelLoad();
        }

        static void ForEach(Action<MonoBehaviour> call, bool startedOnly = true)
        {
            foreach (var b in _behaviours.ToArray())
                if (!b._destroyed && b._onEnabled && (b._started || !startedOnly)) call(b);
        }

        // ---- calling methods by name ----
        static readonly Dictionary<(Type, string, Type, bool), MethodInfo> _methodCache = new Dictionary<(Type, string, Type, bool), MethodInfo>();

        // A method of that name on the type or its bases: with a value, one taking it (else one taking none);
        // without, one taking none (else one taking one parameter, given its default).
        internal static MethodInfo FindMethod(Type type, string name, object value, bool allowParameter = true)
        {
            var key = (type, name, value?.GetType(), allowParameter);
            if (_methodCache.TryGetValue(key, out var found)) return found;
            MethodInfo none = null, one = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && (none == null && one == null); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0) none ??= m;
                    else if (ps.Length == 1 && allowParameter && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) one ??= m;
                }
            return _methodCache[key] = value != null ? one ?? none : none ?? one;
        }

        // Calls the named method on the behaviour; returns whether it has one. An IEnumerator result runs as a coroutine.
        internal static bool Call(MonoBehaviour target, string name, object value = null, bool allowParameter = false)
        {
            var m = FindMethod(target.GetType(), name, value, allowParameter);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object arg = value ?? (ps.Length == 1 && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
                object r = m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e) StartCoroutine(target, e, name);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); }
            return true;
        }

        internal static void Report(Exception e) { LastException = e; Debug.LogException(e); }

        static readonly Dictionary<string, Type> _typeCache = new Dictionary<string, Type>();
        // A loaded type by class name or full name, engine objects first.
        internal static Type FindType(string name)
        {
            if (_typeCache.TryGetValue(name, out var found)) return found;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                    if (t != null && (t.Name == name || t.FullName == name) && (found == null || (!typeof(Object).IsAssignableFrom(found) && typeof(Object).IsAssignableFrom(t)))) found = t;
            }
            return _typeCache[name] = found;
        }

        // ---- activity ----
        internal static void RefreshTree(GameObject go)
        {
            foreach (var t in go.transform.GetComponentsInChildren<Transform>(true))
                foreach (var c in t.gameObject._components.ToArray()) c.Refresh();
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); return null; }
            var c = new Coroutine { _owner = owner, _method = method, _routine = routine };
            c._stack.Push(routine);
            _coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var c in _coroutines) if (ReferenceEquals(c._owner, owner) && which(c)) c._done = true;
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        static void Step(Coroutine c)
        {
            while (!c._done)
            {
                if (c._owner._destroyed) { c._done = true; break; }
                var top = c._stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); c._done = true; break; }
                if (c._done) break;
                if (!moved) { c._stack.Pop(); if (c._stack.Count == 0) c._done = true; continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c._stack.Push(nested); continue; }
                if (y is Coroutine other && other._done) continue;
                c._wait = y;
                c._waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) c._waitUntil = Time.time + w._seconds;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object y = c._wait;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            switch (y)
            {
                case Coroutine other: return other._done;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                case WaitForSeconds _: return Time.frameCount > c._waitFrame && Time.time >= c._waitUntil;
                default: return Time.frameCount > c._waitFrame;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var c in _coroutines.ToArray())
            {
                if (!c._done && c._owner._destroyed) c._done = true;
                if (!c._done && Ready(c, endOfFrame)) Step(c);
            }
            _coroutines.RemoveAll(c => c._done);
        }

        static void RunInvokes()
        {
            foreach (var e in _invokes.ToArray())
            {
                if (e.owner._destroyed) { _invokes.Remove(e); continue; }
                if (Time.time < e.at) continue;
                if (e.rate > 0) e.at += e.rate; else _invokes.Remove(e);
                Call(e.owner, e.method);
            }
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object obj, float at) => _destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));

        static void ProcessDestroys()
        {
            foreach (var e in _destroyQueue.ToArray())
                if (e.Value <= Time.time) { _destroyQueue.Remove(e); DestroyNow(e.Key); }
            Sweep();
        }

        internal static void Sweep()
        {
            _objects.RemoveAll(g => g._destroyed);
            _behaviours.RemoveAll(b => b._destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                var tree = go.transform.GetComponentsInChildren<Transform>(true);
                var dying = new List<MonoBehaviour>();
                foreach (var t in tree) foreach (var c in t.gameObject._components) if (c is MonoBehaviour mb) { mb._dying = true; dying.Add(mb); }
                foreach (var mb in dying) Retire(mb);
                go.transform.DetachForDestroy();
                foreach (var t in tree) { t.gameObject._destroyed = true; foreach (var c in t.gameObject._components) c._destroyed = true; }
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb) { mb._dying = true; Retire(mb); }
                comp.gameObject?._components.Remove(comp);
                comp._destroyed = true;
            }
            else { obj._destroyed = true; Resources.Forget(obj); }
        }

        // OnDisable (if enabled and active), then OnDestroy (if it was awake); each at most once.
        static void Retire(MonoBehaviour mb)
        {
            if (mb._onEnabled) { mb._onEnabled = false; Call(mb, "OnDisable"); }
            if (mb._awoken) { mb._awoken = false; Call(mb, "OnDestroy"); }
        }
    }
}
