/*
 * Owns the main chat window and the compact chat box. While enabled, it answers private-chat
 * requests by opening the main window on a private channel, and the show-simple event by swapping
 * back to the compact box. It also repositions the compact box through its anchor side and an
 * offset from the y captured on enable.
 */
using UnityEngine;



//聊天管理器
/// <summary>
/// 聊天管理器
/// 控制聊天模块UI显示及更新
/// </summary>

public class ChatManager : MonoBehaviour
{
    public ChatUI_bw m_mainUI;                          //主聊天框
    
	//简易聊天框
    public ChatSmallUI_bw m_simpleUI;
	private float _sourceY;
	UIAnchor _anchor;
	bool _beAjustPos;
	public float _ymargin = 20;


    void Start()
    {		
    }


    void Update()
    {
   	}

	void OnEnable()
	{
		Singleton<Game>.Instance.ChatPrivateContentEvt += SetPrivateChat;
		Singleton<Game>.Instance.ShowChatSimpleUIEvt += OnCloseMainUI;
		_anchor = gameObject.GetComponentInChildren<UIAnchor>();
		// Base y is saved on each enable; the left and centre placements add to it, so repeated
		// calls do not drift.
		_sourceY = m_simpleUI.transform.localPosition.y;
	}
   
   	void OnDisable()
	{
		Singleton<Game>.Instance.ChatPrivateContentEvt -= SetPrivateChat;
		Singleton<Game>.Instance.ShowChatSimpleUIEvt -= OnCloseMainUI;
	}

	public void SetPrivateChat( socket_struct.S2CStructTalkPrivatePlayer msg )
	{
		if( !m_mainUI.gameObject.active )
		   m_mainUI.gameObject.SetActiveRecursively(true);
		m_mainUI.gameObject.SetActiveRecursively(true);
		m_mainUI.StartPrivateChannel(msg.role_name,msg.role_id);
		GameObject rootUI = GameObject.Find("UI Root (2D)");
		UICommonCtrl uiMgr = rootUI.GetComponentInChildren<UICommonCtrl>();
		// After starting the private channel, the tab with this name is selected in the current
		// panel; the lookup needs "UI Root (2D)" to exist.
		string TopBtnName = "channelTab4";
		uiMgr.SelectTabBtnInCurPanel(TopBtnName);
	}
	
	public void OnCloseMainUI()
	{
		if(m_mainUI)
		   m_mainUI.gameObject.SetActiveRecursively(false);
		if(m_simpleUI)
		   m_simpleUI.gameObject.SetActiveRecursively(true);
	}
	
	public void SetSimpleUIToRight()
	{
		_anchor.side = UIAnchor.Side.BottomRight;
		if(m_simpleUI)
		{
			Vector3  pos = m_simpleUI.transform.localPosition;
			float heith = 594* Screen.width / 960; 
			// Only x changes here; y keeps whatever the last placement left.
			pos.x = -1 * 300;
			m_simpleUI.transform.localPosition = pos;
		}
	}
	
	public void SetSimpleUIToLeft()
	{
		_anchor.side = UIAnchor.Side.BottomLeft;
		if(m_simpleUI)
		{
			Vector3 pos =  m_simpleUI.transform.localPosition;
			float heith = 594* Screen.width / 960; 
			pos.x =  1*310;
			// With the default margin the box sits 20 above the base y; the centre placement uses
			// a fixed 10.
			pos.y = _sourceY  + _ymargin;
			m_simpleUI.transform.localPosition = pos;
		}
	}

	public void SetSimpleUICenter()
	{
		_anchor.side = UIAnchor.Side.Bottom;
		if(m_simpleUI)
		{
			Vector3 pos =  m_simpleUI.transform.localPosition;
			pos.x =  0;
			pos.y = _sourceY  + 10;
			m_simpleUI.transform.localPosition = pos;
		}
	}
	
	public void RefreshMainUIPos()
	{
		if(m_mainUI)
		{
			Vector3 pos = m_mainUI.transform.localPosition;
			// Sets the window's x to minus this object's x, so the two sum to zero.
			pos.x = - gameObject.transform.localPosition.x;
			m_mainUI.transform.localPosition = pos;
		}
	}
	
	public void SetSimpleUIPos(Vector3 pos)
	{
		if(m_simpleUI)
		{
			m_simpleUI.transform.localPosition = pos;
		}
	}
	
	float GetScaleRateY()
	{
		Debug.Log("screen height=" + Screen.height);
		float srcHeight = 640.0f;
		// Ratio of screen height to a 640 reference, e.g. a height of 960 gives 1.5.
		return Screen.height/ srcHeight;
	}
}
