// Stand-in for NGUI (the UI library that ships inside Unity projects as source): NGUITools (making and
// removing UI objects, UI sounds, text helpers) and NGUIMath (springs and widget bounds).
using System.Text;
using UnityEngine;

public static class NGUITools
{
    // A new empty child of parent, on parent's layer, at its origin.
    public static GameObject AddChild(GameObject parent) => Place(parent, new GameObject("GameObject"));

    // A copy of the prefab made a child of parent, on parent's layer, at its origin.
    public static GameObject AddChild(GameObject parent, GameObject prefab) =>
        prefab == null ? null : Place(parent, (GameObject)Object.Instantiate(prefab));

    // A copy of an object already in the scene made a child of parent, like AddChild with a prefab.
    public static GameObject AddInstanceChild(GameObject parent, GameObject go) => AddChild(parent, go);

    static GameObject Place(GameObject parent, GameObject go)
    {
        if (parent == null) return go;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    // A new child of go holding a widget of type T, drawn above the widgets already under go.
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) if (w.depth > depth) depth = w.depth;
        GameObject child = AddChild(go);
        child.name = typeof(T).Name;
        T widget = child.AddComponent<T>();
        widget.depth = depth + 1;
        return widget;
    }

    // Plays the clip once through an AudioSource on the listener's object (or the main camera's, or a
    // sound object made for it).
    public static AudioSource PlaySound(AudioClip clip) => PlaySound(clip, 1f);
    public static AudioSource PlaySound(AudioClip clip, float volume)
    {
        if (clip == null || volume <= 0.01f) return null;
        Component host = (Component)Object.FindObjectOfType(typeof(AudioListener)) ?? Camera.main;
        GameObject go = host != null ? host.gameObject : GameObject.Find("NGUI Sound") ?? new GameObject("NGUI Sound");
        AudioSource source = go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>();
        source.PlayOneShot(clip, volume);
        return source;
    }

    // Destroys every child of t (at the end of the frame, or at once).
    public static void RemoveChild(Transform t)
    {
        if (t == null) return;
        foreach (Transform c in t) Object.Destroy(c.gameObject);
    }
    public static void RemoveChildImmediate(Transform t)
    {
        if (t == null) return;
        foreach (Transform c in t) Object.DestroyImmediate(c.gameObject);
    }

    // The text without its colour codes ([RRGGBB], [-]).
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        var sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            int n = UIFont.SymbolLength(text, i);
            if (n > 0) i += n - 1; else sb.Append(text[i]);
        }
        return sb.ToString();
    }
}

public static class NGUIMath
{
    // Moves from towards to as a critically damped spring of the given strength would in deltaTime.
    public static float SpringLerp(float from, float to, float strength, float deltaTime) =>
        from + (to - from) * (1f - Mathf.Exp(-strength * deltaTime));
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime) =>
        from + (to - from) * (1f - Mathf.Exp(-strength * deltaTime));

    // The distance covered in deltaTime by a motion of the given velocity (units per 1/60 s) that
    // decays at rate strength; the velocity is decayed to match.
    public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
    {
        if (strength <= 0f) { Vector3 d = velocity * (60f * deltaTime); return d; }
        float decay = Mathf.Exp(-strength * deltaTime);
        Vector3 offset = velocity * (60f * (1f - decay) / strength);
        velocity = velocity * decay;
        return offset;
    }

    // Bounds of the active widgets under child (itself included), in root's local space.
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
        foreach (UIWidget w in widgets)
            foreach (Vector3 corner in w.WorldCorners())
            {
                Vector3 p = root.InverseTransformPoint(corner);
                min = Vector3.Min(min, p); max = Vector3.Max(max, p);
            }
        Bounds b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }
}
