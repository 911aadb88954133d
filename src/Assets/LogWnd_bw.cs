/*
 * Keeps a static log text that OnGUI draws in a scroll box with Debug (hide/show) and Clear
 * buttons, but only while _CheckDebugMode is on. It creates no object of its own. DoDebug_bw drops
 * messages until some instance's Start has set _Valid, then prepends each one so the newest is
 * first.
 */
using UnityEngine;

public class LogWnd_bw : MonoBehaviour {

    public bool _CheckDebugMode=false;
    public static LogWnd_bw _LogWndObj = null;
    private Vector2 _ScrollVector = Vector2.zero;
    static string _WindowTxt=string.Empty;
    static bool _Valid = false;
    private bool _SelfPos=true;
    private float _LeftOffside;
    private float _WindowWidth=800F;
    private float _WindowPos;
    private GUIStyle _BoxStyle;


    public static void DoDebug_bw(string newString)
    {  
        if (_Valid)
        {
            _WindowTxt = newString + "\n" + _WindowTxt;
        }
    }
    void Start()
    {
        
        _BoxStyle = new GUIStyle();
        _BoxStyle.alignment = TextAnchor.UpperLeft;
        _BoxStyle.normal.textColor = Color.white;
        _LeftOffside = 120f;
        _Valid = true;

    }
    void OnGUI()
    {
        if (_CheckDebugMode)
        {
            GUI.depth = 0;
            // _WindowPos is never assigned here, so the box sits at x = 0, just below the
            // 40-pixel-high buttons.
            if (_SelfPos)
            {
                GUI.BeginGroup(new Rect(_WindowPos, 40, _WindowWidth, 2000));
                _ScrollVector = GUI.BeginScrollView(new Rect(0, 0, _WindowWidth, 200), _ScrollVector, new Rect(0, 0, _WindowWidth - 20, 2000));
                GUI.Box(new Rect(0, 0, _WindowWidth - 20, 1980), _WindowTxt, _BoxStyle);
                GUI.EndScrollView();
                GUI.EndGroup();
            }

            if (GUI.Button(new Rect(_LeftOffside, 0, 75, 40), "Debug"))
            {
                _SelfPos = !_SelfPos;
            }
            if (GUI.Button(new Rect(_LeftOffside + 80, 0, 75, 40), "Clear"))
            {
                _WindowTxt = string.Empty;
            }
        }          
    }
}
