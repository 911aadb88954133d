/*
 * Plays the colour ranges in m_ColorList one after another on this object, and each tween's finish
 * callback starts the next one. The callback given to StartPaintColor_bw is called with the new
 * slot at each step and once more at the end, and is then dropped. The object is hidden at the end
 * if m_EndColorClear is set.
 */
using UnityEngine;

[System.Serializable]
public class PaintRange_bw
{
    public Color _StartColor = Color.white;
    public Color _EndColor = Color.white;
};

public class UITweenColor : MonoBehaviour {

    /// <summary>
    /// Each entry runs for m_Duration divided by the entry count, so three entries over 1.5 seconds
    /// take 0.5 seconds each.
    /// </summary>
    public		PaintRange_bw[] m_ColorList;
    public		float			m_Duration;

    public bool Visible
    {
        get { return gameObject.active; }

        set { gameObject.SetActiveRecursively(value); }
    }

    /// <summary>
    /// 颜色殊变的回调
    /// </summary>
    private int             _Slot;
    public bool             m_EndColorClear = true;
    private CallBack        _CBFunction;

    public delegate void CallBack(int count);

    void FinishCallBack_bw()
    {
        // The slot is incremented before the check, so the final callback receives
        // m_ColorList.Length, one past the last index.
        _Slot++;

        if (_Slot < m_ColorList.Length)
        {
             if (_CBFunction != null)
             {
                 _CBFunction(_Slot);
             }

        PaintTweenColor_bw(m_ColorList[_Slot], m_Duration / m_ColorList.Length);
        return;
         }

        if (_CBFunction != null)
        {
            _CBFunction(_Slot);
        }

        // Clearing it means a finished sequence cannot call this callback again; the next
        // StartPaintColor_bw sets a new one.
        _CBFunction = null;

        if (m_EndColorClear)
        {
            Visible = false;
        }
    }

    void PaintTweenColor_bw(PaintRange_bw color, float duration)
    {
        TweenColor tweenColor = TweenColor.Begin(gameObject, duration, color._EndColor);
        tweenColor.from = color._StartColor;
        // This is a callback looked up by name, so the string must stay equal to the method name
        // FinishCallBack_bw.
        tweenColor.callWhenFinished = "FinishCallBack_bw";
    }

    public void StartPaintColor_bw(CallBack callBack)
    {
        // With a null list the callback is called at once with 1, and visibility is left as it
        // was.
        if (m_ColorList == null)
        {
             if (callBack != null)
             {
                 callBack(1);
             }

            return;
        }
        _Slot = 0;
        Visible = true;

        _CBFunction = callBack;
        PaintTweenColor_bw(m_ColorList[_Slot], m_Duration / m_ColorList.Length);
    }
}
