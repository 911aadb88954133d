// Stand-in for the Unity engine (UnityEngine): textures, shaders and materials. Pixels are kept in memory; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] _pixels;
        public Texture2D(int width, int height)
        {
            base.width = Math.Max(0, width); base.height = Math.Max(0, height);
            _pixels = new Color[base.width * base.height];
        }
        public int appliedCount { get; private set; }

        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) _pixels[y * width + x] = c; }
        /// <summary>
        /// Coordinates outside the texture give Color.clear here, whereas Unity clamps or repeats
        /// them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => x >= 0 && y >= 0 && x < width && y < height ? _pixels[y * width + x] : Color.clear;
        public Color[] GetPixels() => (Color[])_pixels.Clone();
        /// <summary>
        /// An array of the wrong length is silently ignored here, while Unity reports an error.
        /// </summary>
        public void SetPixels(Color[] colors) { if (colors != null && colors.Length == _pixels.Length) Array.Copy(colors, _pixels, colors.Length); }
        public void Resize(int w, int h) { width = w; height = h; _pixels = new Color[w * h]; }
        public void Apply() => appliedCount++;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> _byName = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Any non-empty name gets a shader here, created on first use and reused afterwards,
            // whereas Unity returns null for a shader it cannot find.
            if (!_byName.TryGetValue(name, out Shader s)) _byName[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            foreach (var kv in source._textures) _textures[kv.Key] = kv.Value;
            foreach (var kv in source._colors) _colors[kv.Key] = kv.Value;
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture GetTexture(string prop) => _textures.TryGetValue(prop, out Texture t) ? t : null;
        public void SetTexture(string prop, Texture t) => _textures[prop] = t;
        public Color GetColor(string prop) => _colors.TryGetValue(prop, out Color c) ? c : Color.white;
        public void SetColor(string prop, Color c) => _colors[prop] = c;
        public bool HasProperty(string prop) => _textures.ContainsKey(prop) || _colors.ContainsKey(prop);
    }
}
