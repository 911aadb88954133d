/*
 * Fades every UIWidget under this object. ShowUI, outside the visible phase, tweens all widgets to
 * alpha 1 over m_FadeInInterval, and it always restarts the keep-visible timer. When the timer
 * runs out, Update tweens every widget from alpha 1 to 0 over m_FadeOutInterval. Each widget tween
 * calls WndFinishTweenColor_bw, which sends TweenColorEnd to this object once the fade-outs have
 * all finished.
 */
using UnityEngine;

public class UIFade : MonoBehaviour
{
	// 淡出动画时间
	public float m_FadeOutInterval = 3; 
	// 淡入动画时间
	public float m_FadeInInterval = 1;

	// 保持可见时间
	public float m_KeepVisableInterval = 2;

	// 当前窗体和子窗体个数
	private int m_AllWidgetCnt = 0;

	// 可视窗体个数
	private int _CountShowWndNum = 0; 

	private float _VisiableTime = 0;
	private bool _Disvisiable = false;

	// 淡出
	private void BeginAlphaObj_bw(float sa, float ea, float duration)
	{
		// 隐藏时将所有的影响效果取消
		UIWidget[] listWidget = gameObject.GetComponentsInChildren<UIWidget>();
		// The pending count is reset on every call, so it always matches the widgets found by the
		// latest fade.
		_CountShowWndNum = listWidget.Length;

		foreach (UIWidget widget in listWidget)
		{
			// 必须先赋值才能设置颜色
			Color c = widget.color;
			// Each widget jumps to the start alpha before the tween, e.g. to 1 when a fade-out
			// begins.
			c.a = sa;
			widget.color = c;

			Color color = widget.color;
			color.a = ea;

			TweenColor tc = TweenColor.Begin(widget.gameObject, duration, color);
			tc.callWhenFinished = "WndFinishTweenColor_bw";
			tc.eventReceiver = gameObject;
		}
	}

	// 每个窗体完成淡出动作
	private void WndFinishTweenColor_bw(TweenColor tc)
	{
		// Fade-in tweens end at alpha 1 and are not counted. With 3 widgets, the third fade-out
		// callback brings the count to 0 and sends TweenColorEnd. With no widgets, no callback
		// runs and TweenColorEnd is never sent.
		if(tc.to.a != 1.0f)
        {
			_CountShowWndNum -- ;
		}
		if(_CountShowWndNum <=0 )
		{
			// 淡出动作完成处理
			gameObject.SendMessage("TweenColorEnd", SendMessageOptions.DontRequireReceiver);
		}	
	}
    
	// Update is called once per frame
	void Update () 
    {
		if(_Disvisiable )
		{
			_VisiableTime -= Time.deltaTime;
			if(_VisiableTime <= 0.0f)
			{
				BeginAlphaObj_bw(1, 0, m_FadeOutInterval);
				_Disvisiable = false;
			}
		}
	}

	public void ShowUI()
	{
		// Calls during the visible phase only reset the timer, e.g. a call with 0.5 s left puts it
		// back to m_KeepVisableInterval.
		if(!_Disvisiable )
		{
			BeginAlphaObj_bw(1, 1, m_FadeInInterval);
		}
		_Disvisiable = true;
		_VisiableTime = m_KeepVisableInterval;
	}

}
