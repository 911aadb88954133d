// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, the base of game scripts. The player loop
// (PlayerLoop.cs) calls its Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/OnDisable/OnDestroy by name;
// here are its coroutines and delayed calls (Invoke).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started, _onEnabled, _dying; // _onEnabled: OnEnable was called and OnDisable not since

        internal override void Refresh()
        {
            if (_destroyed || _dying || gameObject == null || gameObject._isAsset) return;
            bool live = gameObject.activeInHierarchy;
            if (live && !_awoken) { _awoken = true; PlayerLoop.Call(this, "Awake"); }
            bool want = live && enabled && !_destroyed;
            if (want && !_onEnabled) { _onEnabled = true; PlayerLoop.Call(this, "OnEnable"); }
            else if (!want && _onEnabled) { _onEnabled = false; PlayerLoop.Call(this, "OnDisable"); }
            if (!gameObject.activeInHierarchy) StopAllCoroutines(); // deactivating an object stops its coroutines
        }

        // ---- coroutines: run to the first yield now, then resumed by the player loop ----
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = PlayerLoop.FindMethod(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return PlayerLoop.StartCoroutine(this, routine, methodName);
        }
        public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutines(this, c => c._method == methodName);
        public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutines(this, c => c._routine == routine);
        public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutines(this, c => c == routine);
        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this, c => true);

        // ---- delayed calls by method name (scaled time) ----
        public void Invoke(string methodName, float time) => PlayerLoop._invokes.Add(new PlayerLoop.InvokeEntry { owner = this, method = methodName, at = Time.time + time, rate = 0f });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop._invokes.Add(new PlayerLoop.InvokeEntry { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => PlayerLoop._invokes.RemoveAll(e => e.owner == this);
        public void CancelInvoke(string methodName) => PlayerLoop._invokes.RemoveAll(e => e.owner == this && e.method == methodName);
        public bool IsInvoking(string methodName) => PlayerLoop._invokes.Exists(e => e.owner == this && e.method == methodName);
    }
}
