// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is drawn and no pointer
// input arrives, so buttons report not clicked, scroll views keep their position. Keyboard events a host
// queues in GUI.Events go to OnGUI (one pass each, then a Repaint pass); the focused text field takes their
// characters (Backspace deletes one). Focus comes from GUI.FocusControl, as a click into the field gives it.
// Group / area / scroll nesting is tracked so Begin/End pairs are checked.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public string tooltip { get; set; } = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text ?? ""; }
        public GUIContent(string text, string tooltip) { this.text = text ?? ""; this.tooltip = tooltip ?? ""; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }
        public static GUIContent none => new GUIContent();
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        /// <summary>
        /// Only the name, alignment, wordWrap, fontSize, lineHeight and the normal state are
        /// copied, so hover and active come back as fresh states; Unity's copy constructor copies
        /// all of a style's settings.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; alignment = other.alignment; wordWrap = other.wordWrap; fontSize = other.fontSize;
            lineHeight = other.lineHeight; normal.textColor = other.normal.textColor; normal.background = other.normal.background;
        }
        public string name { get; set; } = "";
        public GUIStyleState normal { get; } = new GUIStyleState();
        public GUIStyleState hover { get; } = new GUIStyleState();
        public GUIStyleState active { get; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public int fontSize { get; set; }
        // Text metrics with a fixed-width font: glyph width 0.5 line height, line height 16 px unless fontSize is set.
        public float lineHeight { get; set; } = 16f;
        float LineH => fontSize > 0 ? fontSize * 1.25f : lineHeight;
        float CharW => LineH * 0.5f;

        public float CalcHeight(GUIContent content, float width)
        {
            string t = content?.text ?? "";
            // Wrapping counts characters per line and never breaks at word boundaries, as Unity
            // does; with a 16 px line a glyph is 8 px wide, so a width of 100 fits 12 characters.
            int perLine = wordWrap || width > 0 ? System.Math.Max(1, (int)(width / CharW)) : int.MaxValue;
            int lines = 0;
            foreach (string line in t.Split('\n')) lines += System.Math.Max(1, (line.Length + perLine - 1) / perLine);
            return lines * LineH;
        }
        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = (content?.text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = System.Math.Max(longest, l.Length);
            return new Vector2(longest * CharW, lines.Length * LineH);
        }
        public static GUIStyle none => new GUIStyle();
    }

    public class GUISkin
    {
        public GUIStyle box { get; set; } = new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter };
        public GUIStyle label { get; set; } = new GUIStyle { name = "label", wordWrap = true };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
        public GUIStyle textField { get; set; } = new GUIStyle { name = "textfield" };
        public GUIStyle window { get; set; } = new GUIStyle { name = "window" };
    }

    public static class GUI
    {
        internal static readonly Stack<string> _scopes = new Stack<string>();
        static string _nextControlName, _focused;

        public static readonly Queue<Event> Events = new Queue<Event>();   // not Unity: the host's keyboard events
        internal static List<Event> TakeEvents()
        {
            var list = new List<Event>(Events);
            Events.Clear();
            list.Add(new Event { type = EventType.Repaint });
            return list;
        }
        // The text the named (or next) control holds after the current event: a key typed into the focused field edits it.
        internal static string Edit(string text)
        {
            var e = Event.current;
            bool focused = _nextControlName != null && _nextControlName == _focused;
            UseName();
            if (!focused || e.type != EventType.KeyDown) return text;
            if (e.keyCode == KeyCode.Backspace) { e.Use(); return text.Length > 0 ? text.Substring(0, text.Length - 1) : text; }
            if (e.character >= ' ') { e.Use(); return text + e.character; }
            return text;
        }

        public static GUISkin skin { get; set; } = new GUISkin();
        public static int depth { get; set; }
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// No control reads this flag, so a focused text field still takes keys while it is false,
        /// unlike Unity.
        /// </summary>
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }

        internal static void Open(string kind) => _scopes.Push(kind);
        internal static void Close(string kind)
        {
            if (_scopes.Count == 0 || _scopes.Peek() != kind) { Debug.LogError("GUI: End" + kind + " without matching Begin" + kind); return; }
            _scopes.Pop();
        }
        // A control drawn after SetNextControlName takes that name.
        internal static void UseName() => _nextControlName = null;

        public static void SetNextControlName(string name) => _nextControlName = name;
        public static string GetNameOfFocusedControl() => _focused ?? "";
        public static void FocusControl(string name) => _focused = name;

        public static void Label(Rect r, string text) => UseName();
        public static void Label(Rect r, string text, GUIStyle style) => UseName();
        public static void Box(Rect r, string text) => UseName();
        public static void Box(Rect r, string text, GUIStyle style) => UseName();
        public static bool Button(Rect r, string text) { UseName(); return false; }
        public static bool Button(Rect r, string text, GUIStyle style) { UseName(); return false; }
        public static string TextField(Rect r, string text) => Edit(text);
        public static void DrawTexture(Rect r, Texture t) => UseName();

        public static void BeginGroup(Rect r) => Open("Group");
        public static void EndGroup() => Close("Group");
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Open("ScrollView");
            float maxX = Mathf.Max(0, viewRect.width - position.width), maxY = Mathf.Max(0, viewRect.height - position.height);
            return new Vector2(Mathf.Clamp(scrollPosition.x, 0, maxX), Mathf.Clamp(scrollPosition.y, 0, maxY));
        }
        public static void EndScrollView() => Close("ScrollView");
    }

    public static class GUILayout
    {
        public static void Label(string text) => GUI.UseName();
        public static void Label(GUIContent content) => GUI.UseName();
        public static bool Button(string text) { GUI.UseName(); return false; }
        public static string TextField(string text) => GUI.Edit(text);
        public static void BeginArea(Rect r) => GUI.Open("Area");
        public static void BeginArea(Rect r, GUIStyle style) => GUI.Open("Area");
        public static void EndArea() => GUI.Close("Area");
        public static void BeginVertical() => GUI.Open("Vertical");
        public static void EndVertical() => GUI.Close("Vertical");
        public static void BeginHorizontal() => GUI.Open("Horizontal");
        public static void EndHorizontal() => GUI.Close("Horizontal");
        public static Vector2 BeginScrollView(Vector2 scrollPosition) { GUI.Open("ScrollView"); return scrollPosition; }
        public static void EndScrollView() => GUI.Close("ScrollView");
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Ignore = 11, Used = 12 }

    // A GUI event. With no device the current event is a Layout/Repaint pass with no key.
    public class Event
    {
        public EventType type { get; set; } = EventType.Layout;
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public Vector2 mousePosition { get; set; }

        public static Event current { get; set; } = new Event();
        /// <summary>
        /// Only the four names below and single characters are understood: any other name, or a
        /// modifier prefix, gives a KeyDown with no key and no character, where Unity's parser
        /// accepts such names and prefixes.
        /// </summary>
        public static Event KeyboardEvent(string key)
        {
            var e = new Event { type = EventType.KeyDown };
            switch (key)
            {
                case "return": e.keyCode = KeyCode.Return; e.character = '\n'; break;
                case "escape": e.keyCode = KeyCode.Escape; break;
                case "space": e.keyCode = KeyCode.Space; e.character = ' '; break;
                case "tab": e.keyCode = KeyCode.Tab; e.character = '\t'; break;
                default:
                    if (key != null && key.Length == 1) { e.character = key[0]; if (System.Enum.TryParse(key, true, out KeyCode k)) e.keyCode = k; }
                    break;
            }
            return e;
        }
        public void Use() => type = EventType.Used;
        public override bool Equals(object o) => o is Event e && e.type == type && e.keyCode == keyCode && e.character == character;
        public override int GetHashCode() => ((int)type * 397) ^ (int)keyCode;
    }

    // Editor scene-view drawing: there is no scene view, so calls only check their arguments.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawGUITexture(Rect screenRect, Texture texture) { if (texture == null) Debug.LogWarning("Gizmos.DrawGUITexture: no texture"); }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
