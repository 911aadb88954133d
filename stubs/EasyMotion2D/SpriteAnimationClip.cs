// Stand-in for EasyMotion2D (2D sprite animation for Unity): animation clips, their components (bones),
// key frames and events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    [Serializable]
    public class SpriteAnimationKeyFrame
    {
        public int frameIndex;      // at frameIndex / clip.frameRate seconds
        public Sprite sprite;
        public Vector2 position;    // relative to the renderer's object
    }

    // One animated part of a clip (a bone), found on the renderer by name as a SpriteTransform.
    [Serializable]
    public class SpriteAnimationComponent
    {
        public string name;
        public SpriteAnimationKeyFrame[] keyFrames = new SpriteAnimationKeyFrame[0];

        // Pose at the given frame (fractional when smooth): sprite of the key at or before it, position interpolated when smooth.
        internal void Sample(float frame, bool smooth, out Vector2 position, out Sprite sprite)
        {
            position = Vector2.zero; sprite = null;
            if (keyFrames == null || keyFrames.Length == 0) return;
            int i = 0;
            while (i + 1 < keyFrames.Length && keyFrames[i + 1].frameIndex <= frame) i++;
            SpriteAnimationKeyFrame a = keyFrames[i];
            position = a.position; sprite = a.sprite;
            if (smooth && i + 1 < keyFrames.Length && frame > a.frameIndex)
            {
                SpriteAnimationKeyFrame b = keyFrames[i + 1];
                position = Vector2.Lerp(a.position, b.position, (frame - a.frameIndex) / Mathf.Max(1, b.frameIndex - a.frameIndex));
            }
        }

        internal SpriteAnimationComponent Copy()
        {
            var c = new SpriteAnimationComponent { name = name, keyFrames = new SpriteAnimationKeyFrame[keyFrames == null ? 0 : keyFrames.Length] };
            for (int i = 0; i < c.keyFrames.Length; i++)
            {
                var k = keyFrames[i];
                c.keyFrames[i] = k == null ? null : new SpriteAnimationKeyFrame { frameIndex = k.frameIndex, sprite = k.sprite, position = k.position };
            }
            return c;
        }
    }

    // Sent by name (SendMessage) to the animated GameObject when the playing clip passes its time.
    [Serializable]
    public class SpriteAnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
        public int intParameter;
        public float floatParameter;
        public UnityEngine.Object objectReferenceParameter;

        internal SpriteAnimationEvent Copy() => (SpriteAnimationEvent)MemberwiseClone();
    }

    public class SpriteAnimationClip : ScriptableObject
    {
        public float frameRate = 30f;
        public WrapMode wrapMode = WrapMode.Once;
        public SpriteAnimationComponent root = new SpriteAnimationComponent { name = "root" };
        public SpriteAnimationComponent[] subComponents = new SpriteAnimationComponent[0];
        public SpriteAnimationEvent[] events = new SpriteAnimationEvent[0];

        // Seconds: through the last key frame's span, or the last event if later.
        public float length
        {
            get
            {
                int frames = 0;
                foreach (var c in Components()) if (c.keyFrames != null) foreach (var k in c.keyFrames) if (k != null) frames = Math.Max(frames, k.frameIndex + 1);
                float len = frameRate > 0f ? frames / frameRate : 0f;
                if (events != null) foreach (var e in events) if (e != null) len = Math.Max(len, e.time);
                return len;
            }
        }

        internal IEnumerable<SpriteAnimationComponent> Components()
        {
            if (root != null) yield return root;
            if (subComponents != null) foreach (var c in subComponents) if (c != null) yield return c;
        }

        // A new clip with its own components and key frames (so sprites can be swapped in the copy);
        // deep also gives it its own event list.
        public static SpriteAnimationClip Duplicate(SpriteAnimationClip clip) => Duplicate(clip, false);
        public static SpriteAnimationClip Duplicate(SpriteAnimationClip clip, bool deep)
        {
            if (clip == null) return null;
            var d = CreateInstance<SpriteAnimationClip>();
            d.name = clip.name; d.frameRate = clip.frameRate; d.wrapMode = clip.wrapMode;
            d.root = clip.root?.Copy();
            d.subComponents = clip.subComponents == null ? new SpriteAnimationComponent[0] : Array.ConvertAll(clip.subComponents, c => c?.Copy());
            d.events = clip.events == null ? new SpriteAnimationEvent[0] : deep ? Array.ConvertAll(clip.events, e => e?.Copy()) : clip.events;
            return d;
        }
    }

    public static class SpriteAnimationClipUtility
    {
        // Calls callback for each component of the clip (root first when includeRoot) until it answers false.
        public static void EnumComponent(SpriteAnimationClip clip, Func<SpriteAnimationComponent, bool> callback, bool includeRoot)
        {
            if (clip == null || callback == null) return;
            foreach (var c in clip.Components())
                if ((includeRoot || c != clip.root) && !callback(c)) return;
        }
    }
}
