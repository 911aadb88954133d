// Stand-in for NGUI (the UI library that ships inside Unity projects as source): tweens and springs,
// which move a value over time (game time, or real time when they ignore the time scale), and the
// real-time clock they share.
using UnityEngine;

// Measures real time between updates, so that a script can run while the game's time scale is 0.
public class IgnoreTimeScale : MonoBehaviour
{
    float mRealTime, mRealDelta;
    public float realTimeDelta => mRealDelta;
    protected virtual void OnEnable() { mRealTime = Time.realtimeSinceStartup; mRealDelta = 0f; }
    // Real seconds since the last call (at most one).
    protected float UpdateRealTimeDelta()
    {
        float now = Time.realtimeSinceStartup;
        mRealDelta = Mathf.Clamp01(now - mRealTime);
        mRealTime = now;
        return mRealDelta;
    }
}

// Moves a value from `from` to `to` over `duration` seconds, shaped by `method`; when a one-shot tween
// ends it disables itself and tells eventReceiver (callWhenFinished). callWhenWait is sent once,
// waitTime seconds after the start.
public abstract class UITweener : IgnoreTimeScale
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, Acceler }
    public enum Style { Once, Loop, PingPong }
    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public string callWhenWait;
    public float waitTime;
    float mFactor, mElapsed;
    float mDirection = 1f;
    bool mWaitSent;

    void Update()
    {
        float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
        mElapsed += delta;
        if (!mWaitSent && !string.IsNullOrEmpty(callWhenWait) && mElapsed >= waitTime)
        {
            mWaitSent = true;
            if (eventReceiver != null) eventReceiver.SendMessage(callWhenWait, this, SendMessageOptions.DontRequireReceiver);
        }
        mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
        if (style == Style.Loop && mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
            mFactor = Mathf.Clamp01(mFactor);
            mDirection = -mDirection;
        }
        if (style == Style.Once && (mFactor >= 1f || mFactor <= 0f) && (mFactor - 0.5f) * mDirection > 0f) Finish();
        else Sample(mFactor, false);
    }

    void Finish()
    {
        mFactor = mDirection > 0f ? 1f : 0f;
        Sample(mFactor, true);
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    // Applies the tween at the given point (0 = from, 1 = to), shaped by the method.
    void Sample(float factor, bool isFinished)
    {
        float v = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn: v = 1f - Mathf.Cos(v * Mathf.PI * 0.5f); break;
            case Method.EaseOut: v = Mathf.Sin(v * Mathf.PI * 0.5f); break;
            case Method.EaseInOut: v = 0.5f - 0.5f * Mathf.Cos(v * Mathf.PI); break;
            case Method.Acceler: v = v * v; break;
        }
        OnUpdate(v, isFinished);
    }

    // Back to the start of the current direction.
    public void Reset()
    {
        mFactor = mDirection > 0f ? 0f : 1f;
        mElapsed = 0f; mWaitSent = false;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    // Starts (or restarts) a tween of type T on the object, from the start, once; the receiver set on it (as a
    // prefab sets it) stays, the message to send is cleared.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.style = Style.Once;
        comp.mFactor = 0f; comp.mElapsed = 0f; comp.mDirection = 1f; comp.mWaitSent = false;
        comp.callWhenFinished = null; comp.callWhenWait = null; comp.waitTime = 0f;
        comp.enabled = true;
        return comp;
    }

    // A tween begun with no duration lands at once.
    protected static T Landed<T>(T comp) where T : UITweener
    {
        if (comp.duration <= 0f) comp.Finish();
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f, bool isFinished) => transform.localPosition = from * (1f - f) + to * f;
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) =>
        Landed(Prepare(go, duration, pos));
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, GameObject receiver, string callWhenFinished, Method method)
    {
        TweenPosition c = Prepare(go, duration, pos);
        c.eventReceiver = receiver; c.callWhenFinished = callWhenFinished; c.method = method;
        return Landed(c);
    }
    static TweenPosition Prepare(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition c = Begin<TweenPosition>(go, duration);
        c.from = go.transform.localPosition; c.to = pos;
        return c;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f, bool isFinished) => transform.localScale = from * (1f - f) + to * f;
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) => Begin(go, duration, scale, null, null);
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale, GameObject receiver, string callWhenFinished)
    {
        TweenScale c = Begin<TweenScale>(go, duration);
        c.from = go.transform.localScale; c.to = scale;
        c.eventReceiver = receiver; c.callWhenFinished = callWhenFinished;
        return Landed(c);
    }
}

// Rotates between two sets of Euler angles.
public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f, bool isFinished) =>
        transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), f);
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation c = Begin<TweenRotation>(go, duration);
        c.from = go.transform.localRotation.eulerAngles; c.to = rot.eulerAngles;
        return Landed(c);
    }
}

// Tints the widget on its object.
public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    Color color
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }
    protected override void OnUpdate(float f, bool isFinished) => color = Color.Lerp(from, to, f);
    public static TweenColor Begin(GameObject go, float duration, Color color) => Begin(go, duration, color, null, null);
    public static TweenColor Begin(GameObject go, float duration, Color color, GameObject receiver, string callWhenFinished)
    {
        TweenColor c = Begin<TweenColor>(go, duration);
        c.from = c.color; c.to = color;
        c.eventReceiver = receiver; c.callWhenFinished = callWhenFinished;
        return Landed(c);
    }
}

// Moves, turns and scales the object from one transform's placement to another's (from the object's
// own placement at the start when `from` is not set).
public class TweenTransform : UITweener
{
    public Transform from, to;
    Vector3 mPos, mScale; Quaternion mRot;
    bool mCaptured;
    protected override void OnUpdate(float f, bool isFinished)
    {
        if (to == null) return;
        if (from == null && !mCaptured) { mPos = transform.position; mRot = transform.rotation; mScale = transform.localScale; mCaptured = true; }
        Vector3 p = from != null ? from.position : mPos, s = from != null ? from.localScale : mScale;
        Quaternion r = from != null ? from.rotation : mRot;
        transform.position = p * (1f - f) + to.position * f;
        transform.rotation = Quaternion.Slerp(r, to.rotation, f);
        transform.localScale = s * (1f - f) + to.localScale * f;
        if (isFinished) mCaptured = false;
    }
}

// Pulls the object towards target (local position, or world position with worldSpace) like a spring,
// then stops there.
public class SpringPosition : IgnoreTimeScale
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;
    public bool ignoreTimeScale;

    void Update()
    {
        float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
        Vector3 cur = worldSpace ? transform.position : transform.localPosition;
        Vector3 next = NGUIMath.SpringLerp(cur, target, strength, delta);
        bool done = (next - target).magnitude < 0.001f;
        if (done) next = target;
        if (worldSpace) transform.position = next; else transform.localPosition = next;
        if (done) enabled = false;
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
