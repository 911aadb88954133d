/*
 * Plays a two-step scale: StartTweenScale_bw tweens to m_To over m_DurationTo, then the method
 * named in callWhenFinished tweens on to m_ToTo over m_DurationToTo.
 */
using UnityEngine;

public class UITweenScale : MonoBehaviour
{
    public Vector3 m_ToTo = new Vector3(1f, 1f, 1f);
    public float m_DurationToTo;

    public Vector3 m_To = new Vector3(1f, 1f, 1f);
    public float m_DurationTo;

    void FinishTweenScaleCallBack_bw()
    {
        TweenScale tweenScale = TweenScale.Begin(gameObject, m_DurationToTo, m_ToTo);
    }

    public void StartTweenScale_bw()
    {
        TweenScale tweenScale = TweenScale.Begin(gameObject, m_DurationTo, m_To);
        tweenScale.callWhenFinished = "FinishTweenScaleCallBack_bw";
    }
}
