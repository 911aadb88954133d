// Stand-in for NGUI (the UI library that ships inside Unity projects as source): widgets, the things a UI
// shows (labels, sprites, textures), the atlases and fonts they draw from and the panels that clip them.
// Nothing is drawn: a widget holds what it shows. Sizes follow NGUI's habit: a widget's geometry is
// relativeSize in local units, made pixel-sized by the transform's localScale.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    [SerializeField] Color mColor = Color.white;
    [SerializeField] Pivot mPivot = Pivot.Center;
    [SerializeField] int mDepth;
    [SerializeField] Material mMat;
    public Color color { get => mColor; set => mColor = value; }
    public float alpha { get => mColor.a; set => mColor.a = value; }
    public Pivot pivot { get => mPivot; set => mPivot = value; }
    public int depth { get => mDepth; set => mDepth = value; }
    public virtual Material material { get => mMat; set => mMat = value; }
    public virtual Texture mainTexture => material != null ? material.mainTexture : null;
    // Size of the geometry in local units (before the transform's scale).
    public virtual Vector2 relativeSize => Vector2.one;
    // Corners in world space (bottom-left, top-left, top-right, bottom-right); the pivot sits at the local origin.
    internal Vector3[] WorldCorners()
    {
        Vector2 s = relativeSize;
        int p = (int)mPivot;
        float x0 = -(p % 3) * 0.5f * s.x, y1 = (p / 3) * 0.5f * s.y, x1 = x0 + s.x, y0 = y1 - s.y;
        Transform t = transform;
        return new[] { t.TransformPoint(new Vector3(x0, y0, 0f)), t.TransformPoint(new Vector3(x0, y1, 0f)),
                       t.TransformPoint(new Vector3(x1, y1, 0f)), t.TransformPoint(new Vector3(x1, y0, 0f)) };
    }
    // Snaps the widget to whole pixels; subclasses first size it to its content.
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
        Vector3 s = transform.localScale;
        transform.localScale = new Vector3(Mathf.Round(s.x), Mathf.Round(s.y), s.z);
    }
}

public class UILabel : UIWidget
{
    [SerializeField] UIFont mFont;
    [SerializeField] string mText = "";
    [SerializeField] int mLineWidth;
    [SerializeField] bool mMultiline = true;
    // Top and bottom colours of the text's vertical gradient.
    [SerializeField] Color mTopColor = Color.white, mBottomColor = Color.white;
    public UIFont font { get => mFont; set => mFont = value; }
    // Kept as given, [RRGGBB] colour codes included.
    public string text { get => mText; set => mText = value ?? ""; }
    public int lineWidth { get => mLineWidth; set => mLineWidth = value; }
    public bool multiLine { get => mMultiline; set => mMultiline = value; }
    public Color TopColor { get => mTopColor; set => mTopColor = value; }
    public Color BottomColor { get => mBottomColor; set => mBottomColor = value; }
    // The text as printed: wrapped to lineWidth (in pixels), cut to one line unless multiLine.
    internal string processedText
    {
        get
        {
            if (mFont == null) return mText;
            float scale = Mathf.Abs(transform.localScale.x);
            float width = mLineWidth > 0 && scale > 0f ? mLineWidth / scale : 0f;
            return mFont.GetPrintText(mText, width, mMultiline, true);
        }
    }
    public override Vector2 relativeSize => mFont != null ? mFont.MakePrintedSize(processedText, 0, true) : Vector2.one;
    public override void MakePixelPerfect()
    {
        if (mFont != null) transform.localScale = new Vector3(mFont.size, mFont.size, 1f);
        base.MakePixelPerfect();
    }
}

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";
    public UIAtlas atlas { get => mAtlas; set => mAtlas = value; }
    public string spriteName { get => mSpriteName; set => mSpriteName = value; }
    internal UIAtlas.Sprite sprite => mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    public override Material material { get => mAtlas != null ? mAtlas.spriteMaterial : base.material; set => base.material = value; }
    // The sprite's rectangle in texture coordinates (0..1); in pixels when the texture is unknown.
    public Rect outerUV
    {
        get
        {
            UIAtlas.Sprite s = sprite;
            if (s == null) return new Rect(0f, 0f, 0f, 0f);
            Texture tex = mainTexture;
            if (tex == null || tex.width <= 0 || tex.height <= 0) return s.outer;
            return new Rect(s.outer.x / tex.width, s.outer.y / tex.height, s.outer.width / tex.width, s.outer.height / tex.height);
        }
    }
    public override void MakePixelPerfect()
    {
        UIAtlas.Sprite s = sprite;
        if (s != null && !(this is UISlicedSprite)) transform.localScale = new Vector3(Mathf.Abs(s.outer.width), Mathf.Abs(s.outer.height), 1f);
        base.MakePixelPerfect();
    }
}

// A sprite stretched from a border-preserving slice; it keeps its size when made pixel-perfect.
public class UISlicedSprite : UISprite { }

// A sprite shown only up to fillAmount (0..1), as progress bars do.
public class UIFilledSprite : UISprite
{
    [SerializeField] float mFillAmount = 1f;
    public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
}

public class UITexture : UIWidget
{
    public override void MakePixelPerfect()
    {
        Texture tex = mainTexture;
        if (tex != null) transform.localScale = new Vector3(tex.width, tex.height, 1f);
        base.MakePixelPerfect();
    }
}

// A texture holding many sprites, each a named rectangle of it (in pixels).
public class UIAtlas : MonoBehaviour
{
    [Serializable]
    public class Sprite
    {
        public string name = "";
        public Rect outer = new Rect(0f, 0f, 1f, 1f);
    }
    [SerializeField] Material material;
    [SerializeField] List<Sprite> sprites = new List<Sprite>();
    public Material spriteMaterial { get => material; set => material = value; }
    public List<Sprite> spriteList { get => sprites; set => sprites = value ?? new List<Sprite>(); }
    internal Sprite GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (Sprite s in sprites) if (s != null && s.name == name) return s;
        return null;
    }
}

// A bitmap font. Text is measured by a plain estimate in units of the font size: a narrow (ASCII)
// character is half a unit wide, any other a whole unit; a line is one unit high. Colour codes
// ([RRGGBB], [-]) take no room when encoding is on.
public class UIFont : MonoBehaviour
{
    [SerializeField] int mSize = 20;
    public int size { get => mSize; set => mSize = value; }

    internal static float Advance(char c) => c < 0x80 ? 0.5f : 1f;

    // Length of the colour code starting at i ([RRGGBB] or [-]), 0 if none starts there.
    internal static int SymbolLength(string s, int i)
    {
        if (s[i] != '[') return 0;
        if (i + 2 < s.Length && s[i + 1] == '-' && s[i + 2] == ']') return 3;
        if (i + 7 >= s.Length || s[i + 7] != ']') return 0;
        for (int k = 1; k < 7; k++) if (!Uri.IsHexDigit(s[i + k])) return 0;
        return 8;
    }

    // Printed size of the text in units of the font size (multiply by the label's scale for pixels);
    // lineWidth > 0 wraps it first.
    public Vector2 MakePrintedSize(string text, int lineWidth, bool encoding)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        if (lineWidth > 0) text = GetPrintText(text, lineWidth, true, encoding);
        float w = 0f, maxW = 0f; int lines = 1;
        for (int i = 0; i < text.Length; i++)
        {
            int n = encoding ? SymbolLength(text, i) : 0;
            if (n > 0) { i += n - 1; continue; }
            if (text[i] == '\n') { lines++; w = 0f; continue; }
            w += Advance(text[i]);
            if (w > maxW) maxW = w;
        }
        return new Vector2(maxW, lines);
    }

    // The text broken into lines no wider than maxWidth units (0: no limit); without multiline only
    // the first line is kept. Colour codes stay where they are.
    public string GetPrintText(string text, float maxWidth, bool multiline, bool encoding)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        var sb = new StringBuilder(text.Length + 8);
        float w = 0f;
        for (int i = 0; i < text.Length; i++)
        {
            int n = encoding ? SymbolLength(text, i) : 0;
            if (n > 0) { sb.Append(text, i, n); i += n - 1; continue; }
            char c = text[i];
            if (c == '\n') { if (!multiline) break; sb.Append(c); w = 0f; continue; }
            float a = Advance(c);
            if (maxWidth > 0f && w > 0f && w + a > maxWidth + 1e-4f)
            {
                if (!multiline) break;
                sb.Append('\n'); w = 0f;
            }
            sb.Append(c); w += a;
        }
        return sb.ToString();
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}

// The root of a group of widgets; with clipping on, only what lies in clipRange (centre x, y; size z, w
// in the panel's local space) shows.
public class UIPanel : MonoBehaviour
{
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = Vector4.zero;
    [SerializeField] Vector2 mClipSoftness = new Vector2(40f, 40f);
    public UIDrawCall.Clipping clipping { get => mClipping; set => mClipping = value; }
    public Vector4 clipRange { get => mClipRange; set => mClipRange = value; }
    public Transform cachedTransform => transform;

    // The panel the transform belongs to (itself or the nearest parent with one); if none and asked
    // to, one is added to the topmost parent.
    public static UIPanel Find(Transform trans, bool createIfMissing)
    {
        Transform top = trans;
        for (Transform t = trans; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null) return p;
            top = t;
        }
        return createIfMissing && top != null ? top.gameObject.AddComponent<UIPanel>() : null;
    }

    // The visible area in the panel's local space: the clip range less the soft edge, or the screen.
    void Area(out Vector2 min, out Vector2 max)
    {
        Vector4 r = mClipRange;
        if (mClipping == UIDrawCall.Clipping.None || r.z <= 0f || r.w <= 0f) r = new Vector4(r.x, r.y, Screen.width, Screen.height);
        Vector2 soft = mClipping == UIDrawCall.Clipping.SoftClip ? mClipSoftness : Vector2.zero;
        min = new Vector2(r.x - r.z * 0.5f + soft.x, r.y - r.w * 0.5f + soft.y);
        max = new Vector2(r.x + r.z * 0.5f - soft.x, r.y + r.w * 0.5f - soft.y);
    }

    // How far content spanning min..max must move to sit in the visible area: content smaller than
    // the area is brought inside it, larger content is moved so it leaves no gap at either edge.
    Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Area(out Vector2 amin, out Vector2 amax);
        return new Vector3(Constrain(min.x, max.x, amin.x, amax.x), Constrain(min.y, max.y, amin.y, amax.y), 0f);
    }
    static float Constrain(float cmin, float cmax, float amin, float amax)
    {
        if (cmax - cmin <= amax - amin) return cmin < amin ? amin - cmin : cmax > amax ? amax - cmax : 0f;
        return cmin > amin ? amin - cmin : cmax < amax ? amax - cmax : 0f;
    }

    // Moves the target (a child of the panel whose content spans bounds, in panel space) by offset,
    // at once or by a spring; false when it needs no move.
    bool Move(Transform target, ref Bounds bounds, Vector3 offset, bool immediate)
    {
        if (target == null || offset.sqrMagnitude < 1e-8f) return false;
        if (immediate)
        {
            target.localPosition += offset;
            bounds.center += offset;
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;
        }
        else
        {
            SpringPosition sp = SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
            sp.ignoreTimeScale = true;
            sp.worldSpace = false;
        }
        return true;
    }

    public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate) =>
        Move(target, ref targetBounds, CalculateConstrainOffset(targetBounds.min, targetBounds.max), immediate);

    // Brings the top of the content to the top of the visible area (lists shorter than the panel).
    public bool ConstrainTargetToBounds1Top(Transform target, ref Bounds targetBounds, bool immediate)
    {
        Area(out Vector2 amin, out Vector2 amax);
        return Move(target, ref targetBounds, new Vector3(0f, amax.y - targetBounds.max.y, 0f), immediate);
    }
}

// Plays the sprites of its UISprite's atlas whose names start with namePrefix, in name order;
// a non-looping animation stops at its last frame and, if m_IsPlayEndDestory, destroys its object.
[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] int mFPS = 30;
    [SerializeField] string mPrefix = "";
    [SerializeField] bool mLoop = true;
    public bool m_IsPlayEndDestory = true;
    UISprite mSprite;
    readonly List<string> mNames = new List<string>();
    float mDelta;
    int mIndex;

    void Start() => RebuildSpriteList();

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mNames.Clear();
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UIAtlas.Sprite s in mSprite.atlas.spriteList)
            if (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix, StringComparison.Ordinal)) mNames.Add(s.name);
        mNames.Sort(StringComparer.Ordinal);
    }

    void Update()
    {
        if (mNames.Count < 2 || mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float frame = 1f / mFPS;
        while (mDelta >= frame)
        {
            mDelta -= frame;
            if (++mIndex >= mNames.Count)
            {
                if (!mLoop)
                {
                    mIndex = mNames.Count - 1;
                    enabled = false;
                    if (m_IsPlayEndDestory) Destroy(gameObject);
                    return;
                }
                mIndex = 0;
            }
            mSprite.spriteName = mNames[mIndex];
            mSprite.MakePixelPerfect();
        }
    }
}
