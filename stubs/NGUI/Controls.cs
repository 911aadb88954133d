// Stand-in for NGUI (the UI library that ships inside Unity projects as source): the event camera that
// turns mouse/touch input into OnPress/OnDrag/OnClick messages on the collider under the pointer, and
// the controls that answer them (buttons, checkboxes, sliders, inputs, drags) or lay widgets out (grids,
// anchors, text lists).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    // Where the last ray cast by the event camera met a collider.
    public struct Hit { public Vector3 point; public float distance; public GameObject gameObject; }
    public static Camera lastCamera;
    public static Vector2 lastTouchPosition;
    public static Hit lastHit;
    static readonly List<UICamera> mList = new List<UICamera>();
    GameObject mPressed;
    Vector2 mPressPos, mLastPos;
    bool mDragged;

    // Whether the pointer is pressing a UI object (one the event cameras can hit) right now.
    public static bool TouchPressObject
    {
        get
        {
            foreach (UICamera uc in mList) if (uc.mPressed != null) return true;
            if (!Input.GetMouseButtonDown(0) && Input.touchCount == 0) return false;
            foreach (UICamera uc in mList) if (uc.Raycast(PointerPosition(), out Hit h)) return true;
            return false;
        }
    }

    void OnEnable() => mList.Add(this);
    void OnDisable() { mList.Remove(this); mPressed = null; }

    static Vector2 PointerPosition() => Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;

    // The nearest enabled collider on one of this camera's layers under the screen point (the deepest
    // widget wins a tie).
    bool Raycast(Vector2 screenPos, out Hit hit)
    {
        hit = default;
        Camera cam = GetComponent<Camera>();
        if (cam == null || !cam.enabled) return false;
        Ray ray = cam.ScreenPointToRay(screenPos);
        bool found = false; int bestDepth = int.MinValue;
        foreach (Collider c in Object.FindObjectsOfType(typeof(BoxCollider)))
        {
            BoxCollider box = c as BoxCollider;
            if (!box.enabled || (cam.cullingMask & (1 << box.gameObject.layer)) == 0) continue;
            if (!RayBox(ray, box, out float dist)) continue;
            UIWidget w = box.GetComponent<UIWidget>() ?? box.GetComponentInChildren<UIWidget>();
            int depth = w != null ? w.depth : int.MinValue + 1;
            if (found && (dist > hit.distance + 1e-3f || (Mathf.Abs(dist - hit.distance) <= 1e-3f && depth <= bestDepth))) continue;
            found = true; bestDepth = depth;
            hit = new Hit { point = ray.GetPoint(dist), distance = dist, gameObject = box.gameObject };
        }
        return found;
    }

    // Ray against the box in the collider's local space (slab test); dist is along the world ray.
    static bool RayBox(Ray ray, BoxCollider box, out float dist)
    {
        Transform t = box.transform;
        Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
        Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
        float near = float.NegativeInfinity, far = float.PositiveInfinity;
        dist = 0f;
        for (int i = 0; i < 3; i++)
        {
            if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
            float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
            if (a > b) { float s = a; a = b; b = s; }
            near = Mathf.Max(near, a); far = Mathf.Min(far, b);
            if (near > far) return false;
        }
        if (far < 0f) return false;
        dist = near >= 0f ? near : 0f;
        return true;
    }

    static void Notify(GameObject go, string message, object arg)
    {
        if (go != null) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }

    // Pointer button 0 (or the first touch): press, drag while held, release; a release on the pressed
    // object without a drag is a click.
    void Update()
    {
        Vector2 pos = PointerPosition();
        bool down = Input.GetMouseButtonDown(0), held = Input.GetMouseButton(0), up = Input.GetMouseButtonUp(0);
        if (Input.touchCount > 0)
        {
            TouchPhase ph = Input.GetTouch(0).phase;
            down = ph == TouchPhase.Began; up = ph == TouchPhase.Ended || ph == TouchPhase.Canceled; held = !up;
        }
        if (down)
        {
            mPressed = null;
            if (Raycast(pos, out Hit h))
            {
                lastCamera = GetComponent<Camera>(); lastHit = h; lastTouchPosition = pos;
                mPressed = h.gameObject; mPressPos = pos; mDragged = false;
                Notify(mPressed, "OnPress", true);
            }
        }
        else if (held && mPressed != null && pos != mLastPos)
        {
            lastTouchPosition = pos;
            if ((pos - mPressPos).magnitude > 5f) mDragged = true;
            Notify(mPressed, "OnDrag", pos - mLastPos);
        }
        if (up && mPressed != null)
        {
            GameObject pressed = mPressed;
            mPressed = null;
            lastTouchPosition = pos;
            Notify(pressed, "OnPress", false);
            if (!mDragged && Raycast(pos, out Hit h) && h.gameObject == pressed) { lastHit = h; Notify(pressed, "OnClick", null); }
        }
        mLastPos = pos;
    }
}

// Sends functionName to target (its own object if none) when clicked, with itself as the argument.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!enabled || string.IsNullOrEmpty(functionName)) return;
        GameObject go = target != null ? target : gameObject;
        go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

// Swaps its target sprite between the normal, hover and pressed images; `enable` turns the button on
// and off (its collider with it).
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite, hoverSprite, pressedSprite;
    [SerializeField] bool mEnable = true;

    public bool enable
    {
        get => mEnable;
        set
        {
            mEnable = value;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            Show(normalSprite);
        }
    }

    void OnEnable() => Show(normalSprite);
    void OnHover(bool isOver) { if (enabled && mEnable) Show(isOver ? hoverSprite : normalSprite); }
    void OnPress(bool pressed) { if (enabled && mEnable) Show(pressed ? pressedSprite : normalSprite); }

    void Show(string sprite)
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
        if (target != null && !string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
    }
}

// Toggles when clicked; its check sprite shows the state, and eventReceiver gets functionName(state).
public class UICheckbox : MonoBehaviour
{
    public UISprite checkSprite;
    public bool startsChecked = true;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    bool mChecked, mSet;

    public bool isChecked { get => mSet ? mChecked : startsChecked; set => Set(value); }

    // The starting state is shown, not announced.
    void Start() { if (!mSet) { mChecked = startsChecked; mSet = true; Set(startsChecked); } }
    void OnClick() { if (enabled) isChecked = !isChecked; }

    void Set(bool state)
    {
        bool changed = isChecked != state;
        mChecked = state; mSet = true;
        if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
        if (changed && eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
    }
}

// A text field: holds the typed text and shows it on its label.
public class UIInput : MonoBehaviour
{
    public UILabel label;
    [SerializeField] string mText = "";

    public string text
    {
        get => mText;
        set
        {
            mText = value ?? "";
            if (label != null) label.text = mText;
        }
    }
}

// A bar showing sliderValue (0..1) on its foreground (a filled sprite's fill, or the foreground's scale
// along the direction, out of fullSize); changes go to eventReceiver's functionName(value).
public class UISlider : MonoBehaviour
{
    public enum Direction { Horizontal, Vertical }
    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    [SerializeField] float rawValue = 1f;
    public Vector2 fullSize = Vector2.zero;
    bool mVisible = true;

    public float sliderValue
    {
        get => rawValue;
        set
        {
            float v = Mathf.Clamp01(value);
            bool changed = v != rawValue;
            rawValue = v;
            Apply();
            if (changed && eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
        }
    }

    // Shows or hides the slider's widgets.
    public bool visible
    {
        get => mVisible;
        set { mVisible = value; foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.enabled = value; }
    }

    void Awake()
    {
        if (foreground != null && fullSize == Vector2.zero && foreground.GetComponent<UIFilledSprite>() == null)
            fullSize = foreground.localScale;
    }
    void Start() => Apply();

    void Apply()
    {
        if (foreground == null) return;
        UIFilledSprite fill = foreground.GetComponent<UIFilledSprite>();
        if (fill != null) { fill.fillAmount = rawValue; return; }
        Vector3 s = foreground.localScale;
        if (direction == Direction.Horizontal) s.x = fullSize.x * rawValue; else s.y = fullSize.y * rawValue;
        foreground.localScale = s;
    }
}

// Lays its children out in cells of cellWidth x cellHeight, maxPerLine to a row (Horizontal) or column
// (Vertical), in name order if sorted; inactive children are skipped.
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f, cellHeight = 200f;
    public bool repositionNow;
    public bool sorted;

    void Start() => Reposition();
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    public void Reposition()
    {
        var list = new List<Transform>();
        foreach (Transform t in transform) if (t.gameObject.activeSelf) list.Add(t);
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (maxPerLine > 0 && ++x >= maxPerLine) { x = 0; ++y; }
            else if (maxPerLine <= 0) ++x;
        }
    }
}

// Keeps its object at a side or corner of the screen (plus relativeOffset, in screen fractions), as
// seen by uiCamera (the camera drawing its layer if not set).
public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
    public Camera uiCamera;
    public Side side = Side.Center;
    public Vector2 relativeOffset = Vector2.zero;

    void Update()
    {
        Camera cam = uiCamera;
        if (cam == null)
            foreach (Camera c in Camera.allCameras) if ((c.cullingMask & (1 << gameObject.layer)) != 0) { cam = uiCamera = c; break; }
        if (cam == null) return;
        float fx = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f : side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 1f : 0.5f;
        float fy = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f : side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 1f : 0.5f;
        float z = cam.WorldToScreenPoint(transform.position).z;
        transform.position = cam.ScreenToWorldPoint(new Vector3((fx + relativeOffset.x) * Screen.width, (fy + relativeOffset.y) * Screen.height, z));
    }
}

// Drags target (its panel's content, usually) with the pointer, scaled per axis by scale; with
// restrictWithinPanel the content springs back inside the panel when let go.
public class UIDragObject : MonoBehaviour
{
    public Transform target;
    public Vector3 scale = Vector3.one;
    public bool restrictWithinPanel;
    Plane mPlane;
    Vector3 mLastPos;
    bool mPressed;

    void OnPress(bool pressed)
    {
        if (!enabled || target == null || UICamera.lastCamera == null) return;
        mPressed = pressed;
        if (pressed)
        {
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;
            mLastPos = UICamera.lastHit.point;
            mPlane = new Plane(UICamera.lastCamera.transform.rotation * Vector3.back, mLastPos);
        }
        else if (restrictWithinPanel)
        {
            UIPanel panel = UIPanel.Find(target, false);
            if (panel != null)
            {
                Bounds b = NGUIMath.CalculateRelativeWidgetBounds(panel.cachedTransform, target);
                panel.ConstrainTargetToBounds(target, ref b, false);
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled || !mPressed || target == null || UICamera.lastCamera == null) return;
        Ray ray = UICamera.lastCamera.ScreenPointToRay(UICamera.lastTouchPosition);
        if (!mPlane.Raycast(ray, out float dist)) return;
        Vector3 cur = ray.GetPoint(dist), offset = cur - mLastPos;
        mLastPos = cur;
        offset = target.TransformDirection(Vector3.Scale(target.InverseTransformDirection(offset), scale));
        target.position += offset;
    }
}

// Keeps the last maxEntries lines added and shows them on textLabel (its own label if not set).
public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int maxEntries = 50;
    readonly List<string> mLines = new List<string>();

    public void Add(string text)
    {
        mLines.Add(text ?? "");
        while (maxEntries > 0 && mLines.Count > maxEntries) mLines.RemoveAt(0);
        Show();
    }
    public void Clear() { mLines.Clear(); Show(); }

    void Show()
    {
        if (textLabel == null) textLabel = GetComponent<UILabel>();
        if (textLabel != null) textLabel.text = string.Join("\n", mLines);
    }
}
