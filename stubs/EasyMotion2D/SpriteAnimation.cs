// Stand-in for EasyMotion2D (2D sprite animation for Unity): SpriteAnimation, the animation clock. Each
// Update advances the playing clips' states by Time.deltaTime * speed under their wrap mode, poses the
// renderer's SpriteTransforms from the key frames, sends the clip events passed (SendMessage to this
// GameObject, with the event as argument) and calls the registered component-update handlers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteAnimationState
    {
        public readonly string name;
        public readonly SpriteAnimationClip clip;
        public WrapMode wrapMode;
        public float speed = 1f;
        public float time;              // seconds played (unwrapped)
        public bool enabled;            // playing (paused or not)
        public bool isPaused;
        internal int _generation;       // bumped by every (re)start and stop

        internal SpriteAnimationState(string name, SpriteAnimationClip clip) { this.name = name; this.clip = clip; wrapMode = clip.wrapMode; }

        public float length => clip.length;
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }

        // Time within the clip for the unwrapped time t.
        internal float Local(float t)
        {
            float len = length;
            if (len <= 0f) return 0f;
            switch (wrapMode)
            {
                case WrapMode.Loop: return Mathf.Repeat(t, len);
                case WrapMode.PingPong: return Mathf.PingPong(t, len);
                default: return Mathf.Clamp(t, 0f, len);
            }
        }
    }

    public delegate void SpriteAnimationComponentUpdateDelegate(SpriteAnimation animation);

    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteAnimation : MonoBehaviour
    {
        public bool playAutomatically = true;
        public bool smoothAnimation = true;
        public bool animateOnlyIfVisible;
        public bool autoApplyAfterUpdate;
        public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.Automatically;
        public SpriteAnimationClip clip;   // the default clip, for Play() and playAutomatically

        readonly List<SpriteAnimationState> _states = new List<SpriteAnimationState>();
        readonly Dictionary<SpriteAnimationComponentUpdateType, SpriteAnimationComponentUpdateDelegate> _handlers = new Dictionary<SpriteAnimationComponentUpdateType, SpriteAnimationComponentUpdateDelegate>();
        SpriteRenderer _renderer;

        SpriteRenderer Renderer => _renderer != null ? _renderer : (_renderer = GetComponent<SpriteRenderer>());

        public SpriteAnimationState this[string name] => _states.Find(s => s.name == name);

        public bool isPlaying => _states.Exists(s => s.enabled);

        public void AddClip(SpriteAnimationClip clip) { if (clip != null) AddClip(clip, clip.name); }
        public void AddClip(SpriteAnimationClip clip, string newName)
        {
            if (clip == null || newName == null) return;
            _states.RemoveAll(s => s.name == newName);
            _states.Add(new SpriteAnimationState(newName, clip));
        }

        public void Clear() { _states.Clear(); }

        public bool Play() => clip != null && Play(this[clip.name] == null ? AddAndName(clip) : clip.name);
        string AddAndName(SpriteAnimationClip c) { AddClip(c); return c.name; }

        // Stops the others; a state already playing goes on from where it is, otherwise it starts from the beginning.
        public bool Play(string name)
        {
            var state = this[name];
            if (state == null) { Debug.LogError("SpriteAnimation: no clip named " + name); return false; }
            foreach (var s in _states) if (s != state && s.enabled) Stop(s);
            if (!state.enabled) { state.time = 0f; state.enabled = true; state.isPaused = false; state._generation++; }
            Renderer?.Bind(state.clip);
            Pose(state);
            return true;
        }

        // Nothing is drawn, so there is no blend: the faded-in clip takes over at once.
        public void CrossFade(string name, float fadeLength) { Play(name); }

        public void Stop() { StopAll(); }
        public void StopAll() { foreach (var s in _states) if (s.enabled) Stop(s); }
        static void Stop(SpriteAnimationState s) { s.enabled = false; s.isPaused = false; s.time = 0f; s._generation++; }

        public void Pause(string name) { var s = this[name]; if (s != null) s.isPaused = true; }
        public void Resume(string name) { var s = this[name]; if (s != null) s.isPaused = false; }

        public void AddComponentUpdateHandler(SpriteAnimationComponentUpdateType type, SpriteAnimationComponentUpdateDelegate handler)
        {
            _handlers.TryGetValue(type, out var h);
            _handlers[type] = h + handler;
        }
        public void ClearComponentUpdateHandler(SpriteAnimationComponentUpdateType type) { _handlers.Remove(type); }

        void Start()
        {
            if (playAutomatically && clip != null && !isPlaying) Play();
        }

        void Update()
        {
            if (animateOnlyIfVisible && Renderer != null && !Renderer.visible) return;
            bool posed = false;
            foreach (var state in _states.ToArray())
            {
                if (!state.enabled || state.isPaused) continue;
                float len = state.length, from = state.time, to = from + Time.deltaTime * state.speed;
                bool ends = (state.wrapMode == WrapMode.Once || state.wrapMode == WrapMode.Default) && to >= len;
                if (ends) to = len;
                state.time = to;
                Pose(state);
                posed = true;
                if (!FireEvents(state, from, to, ends)) continue;
                if (ends) Stop(state);
            }
            if (!posed) return;
            if (_handlers.TryGetValue(SpriteAnimationComponentUpdateType.SACUT_POSITION, out var h)) h?.Invoke(this);
            if (autoApplyAfterUpdate) Renderer?.Apply();
        }

        // Sends the events met between from (included) and to (excluded; included at a clip's end). False when a
        // receiver restarted or stopped the state.
        bool FireEvents(SpriteAnimationState state, float from, float to, bool ends)
        {
            var events = state.clip.events;
            float len = state.length;
            if (events == null || events.Length == 0 || to < from) return true;
            int gen = state._generation;
            bool cycles = len > 0f && (state.wrapMode == WrapMode.Loop || state.wrapMode == WrapMode.PingPong);
            int first = cycles ? (int)Math.Floor(from / len) : 0, last = cycles ? (int)Math.Floor(to / len) : 0;
            for (int k = first; k <= last; k++)
            {
                var due = new List<KeyValuePair<float, SpriteAnimationEvent>>();
                foreach (var e in events)
                {
                    if (e == null || string.IsNullOrEmpty(e.functionName)) continue;
                    float at = !cycles ? e.time : k * len + (state.wrapMode == WrapMode.PingPong && (k & 1) == 1 ? len - e.time : e.time);
                    if (at >= from && (at < to || (ends && at <= to))) due.Add(new KeyValuePair<float, SpriteAnimationEvent>(at, e));
                }
                due.Sort((a, b) => a.Key.CompareTo(b.Key));
                foreach (var d in due)
                {
                    gameObject.SendMessage(d.Value.functionName, d.Value, SendMessageOptions.DontRequireReceiver);
                    if (state._generation != gen || this == null) return false;
                }
            }
            return true;
        }

        // Puts the clip's pose at the state's time on the renderer's transforms.
        void Pose(SpriteAnimationState state)
        {
            var r = Renderer;
            if (r == null) return;
            float frame = state.Local(state.time) * state.clip.frameRate;
            if (!smoothAnimation) frame = Mathf.Floor(frame);
            foreach (var c in state.clip.Components())
            {
                var t = r.GetSpriteTransform(c.name);
                if (t == null || t.component != c) continue;
                c.Sample(frame, smoothAnimation, out t.position, out t.sprite);
            }
        }
    }
}
