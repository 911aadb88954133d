// Stand-in for EasyMotion2D (2D sprite animation for Unity): SpriteRenderer, which holds the look of the
// object (color, depth, scale, render mode) and the SpriteTransforms the playing clip poses; Apply() works
// out its bounding box. Nothing is drawn. Also BitmapFontTextRenderer.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    // A posed part (the clip component of the same name) of a renderer.
    public class SpriteTransform
    {
        public readonly string name;
        public SpriteAnimationComponent component;
        public Vector2 position;
        public Sprite sprite;
        internal SpriteTransform(string name) { this.name = name; }
    }

    public struct SpriteBoundingBox
    {
        public Rect position;   // world space
    }

    public class SpriteRenderer : MonoBehaviour
    {
        public Color color = Color.white;
        public int depth;
        public bool visible = true;
        public Vector2 localScale = Vector2.one;
        public float scaleFactor = 1f;
        public SpriteRenderModeSetting renderMode;
        public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.Automatically;
        [System.NonSerialized] public SpriteBoundingBox boundingAABB;

        readonly Dictionary<string, SpriteTransform> _transforms = new Dictionary<string, SpriteTransform>();

        // The part of that name in the clip now bound, or null.
        public SpriteTransform GetSpriteTransform(string name)
        {
            return name != null && _transforms.TryGetValue(name, out var t) && t.component != null ? t : null;
        }

        // Gives the clip's components their transforms (kept by name, so references held by callers stay good).
        internal void Bind(SpriteAnimationClip clip)
        {
            foreach (var t in _transforms.Values) { t.component = null; t.sprite = null; }
            foreach (var c in clip.Components())
            {
                if (c.name == null) continue;
                if (!_transforms.TryGetValue(c.name, out var t)) _transforms[c.name] = t = new SpriteTransform(c.name);
                t.component = c;
            }
        }

        // Rebuilds the bounds from the posed sprites (each centred on its part, scaled by localScale * scaleFactor).
        public void Apply()
        {
            Vector3 o = transform.position;
            float sx = Mathf.Abs(localScale.x * scaleFactor), sy = Mathf.Abs(localScale.y * scaleFactor);
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            foreach (var t in _transforms.Values)
            {
                if (t.component == null || t.sprite == null) continue;
                float cx = o.x + t.position.x * localScale.x * scaleFactor, cy = o.y + t.position.y * localScale.y * scaleFactor;
                float hw = t.sprite.imageRect.width * sx / 2f, hh = t.sprite.imageRect.height * sy / 2f;
                xMin = Mathf.Min(xMin, cx - hw); xMax = Mathf.Max(xMax, cx + hw);
                yMin = Mathf.Min(yMin, cy - hh); yMax = Mathf.Max(yMax, cy + hh);
            }
            Rect r = xMin > xMax ? new Rect(o.x, o.y, 0f, 0f) : Rect.MinMaxRect(xMin, yMin, xMax, yMax);
            if (updateMode == SpriteRendererUpdateMode.Pixels) r = Rect.MinMaxRect(Mathf.Floor(r.xMin), Mathf.Floor(r.yMin), Mathf.Ceil(r.xMax), Mathf.Ceil(r.yMax));
            boundingAABB.position = r;
        }

        void LateUpdate()
        {
            if (updateMode == SpriteRendererUpdateMode.Automatically || updateMode == SpriteRendererUpdateMode.Pixels) Apply();
        }
    }

    // Text drawn with a bitmap font; here it holds the text and the sprites attached after it.
    public class BitmapFontTextRenderer : MonoBehaviour
    {
        public string text = string.Empty;
        public bool visible = true;
        [System.NonSerialized] public readonly List<Sprite> attachedSprites = new List<Sprite>();

        public void AttachSprite(Sprite sprite) { if (sprite != null) attachedSprites.Add(sprite); }
        public void Clear() { text = string.Empty; attachedSprites.Clear(); }
    }
}
