/*
 * Shows a titled award message with a countdown hint. PutData2UI fills the labels and starts the
 * countdown. Update then lowers tick_time each frame and rewrites the close hint while time
 * remains. The box destroys itself when disabled or when a TweenColorEnd message arrives.
 */
using UnityEngine;

public class UIAwardBox : MonoBehaviour
{
	public float		tick_time		= 0;
	public UILabel		m_labelTitle	= null;
	public UILabel      m_labelAwardContent = null;
	public UILabel      m_labelAutoCloseDesc = null;

	// Use this for initialization
    public void Start()
	{
		FreshUICloseDesc();
	}

	// 自动关闭界面
	private void OnDisable()
	{

		GameObject.Destroy(this.gameObject);
	}
	// 动画播完自动关闭界面
	private void TweenColorEnd()
	{
		GameObject.Destroy(this.gameObject);
	}

    public void PutData2UI(string title, string txt, float interval_forclosehint)
	{
		// 标题
		m_labelTitle.text = title;

		// 内容
		m_labelAwardContent.text = txt;

		// 倒计时
		tick_time = interval_forclosehint;

		// 倒计时关闭
		disappear = true;
	}

	private bool disappear				= false;		// 界面自动关闭

	// 界面上提示关闭
	private void FreshUICloseDesc()
	{
		string content = string.Empty;
		// The cast truncates, so 2.7 seconds left shows as 2. At Start, before PutData2UI runs,
		// tick_time is still the inspector value.
		content = string.Format(ExlDataMgr.GetText(7003), ((int)tick_time));
		m_labelAutoCloseDesc.text = content;
	}

	// Update is called once per frame
	void Update ()
	{
		if(disappear)
		{
			tick_time -= Time.deltaTime;
			// When tick_time drops to 0 or below, the label keeps the last value it showed.
			if(tick_time > 0.0f)
			{
				FreshUICloseDesc();

			}
		}
	}
}
