/*
 * Shows log messages in an on-screen scroll box drawn with the immediate-mode GUI. The static
 * DoDebug_bw creates a GameObject carrying this component on first use. It prepends each message
 * to a shared text so the newest is on top, and also passes the message to Debug.Log. The Debug
 * button hides or shows the box, and Clear empties the text.
 */
using UnityEngine;

public class LogErrorWnd_bw : MonoBehaviour {

    public bool _CheckDebugMode=false;
    public static LogErrorWnd_bw _LogErrorWndObj = null;
    private Vector2 _ScrollVector = Vector2.zero;
    static string _WndText = string.Empty;
    static bool _Enable = false;
    private bool _CheckPos = true;
    private float _OffSideLeft;
    private float _WndWidth = 800F;
    private float _WndPos;
    private GUIStyle _BoxStyle;
    void OnGUI()
    {
        GUI.depth = 0;
        if(_CheckPos)
        {
            // The group's x is _WndPos, which nothing here assigns, so it stays 0; the scroll view
            // is 200 pixels high over 2000 pixels of content.
            GUI.BeginGroup(new Rect(_WndPos, 40, _WndWidth, 2000));
            _ScrollVector = GUI.BeginScrollView(new Rect(0, 0, _WndWidth, 200), _ScrollVector, new Rect(0, 0, _WndWidth - 20, 2000));
            GUI.Box(new Rect(0, 0, _WndWidth - 20, 1980), _WndText, _BoxStyle);
            GUI.EndScrollView();
            GUI.EndGroup();
        }
        
        if (GUI.Button(new Rect(_OffSideLeft, 0, 75, 40), "Debug"))
        {
            _CheckPos= !_CheckPos;
        }
        if (GUI.Button(new Rect(_OffSideLeft + 80, 0, 75, 40), "Clear"))
        {
            _WndText = string.Empty;
        }
    }
    void Start()
    {
       
        _BoxStyle = new GUIStyle();        
        _BoxStyle.alignment = TextAnchor.UpperLeft;
        _BoxStyle.normal.textColor = Color.white;
        _OffSideLeft = 120f;
        _Enable=true;
    }
    public static void DoDebug_bw(string newString)
    {
        if (_LogErrorWndObj == null)
        {
            _LogErrorWndObj = new GameObject("LogWnd_bw").AddComponent<LogErrorWnd_bw>();
        }
        if (_LogErrorWndObj== null)
        {
            return;
        }
        _WndText = newString + "\n" + _WndText;
        Debug.Log(newString);
    }
}
