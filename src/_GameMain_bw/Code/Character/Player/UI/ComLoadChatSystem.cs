/*
 * Loads the chat-system prefab from a bundle at Start and places it under this object at z -10. It
 * positions the small chat by _Pos, closes the full chat panel, and hands the small chat's
 * ChatShowControl to a CrossButtonMove_bw under "MainUIPanel", zeroing the small chat's x. Setting
 * _reposion makes the next Update reapply the position once.
 */
using System;
using UnityEngine;

public class ComLoadChatSystem : MonoBehaviour
{
	public enum SimplePos
	{
		Center,
		Left,
		Right
	}

	private static string mChatPrefab = "PrefabN/UI/chat_new/chatSystem";

	private ChatUI_bw m_chatMain;

	private ChatSmallUI_bw m_simpleChat;

	public SimplePos _Pos;

	private ChatManager _chatMgr;

	private GameObject _chatSystem;

	public bool _reposion;

	public float _yMargin = 20f;

	private void Update()
	{
		if (_reposion)
		{
			RefreshPos();
			_reposion = false;
		}
	}

	/// <summary>
	/// Does nothing before Start has loaded the prefab. The margin is pushed before the side is
	/// chosen, and Center is the fallback for any other value.
	/// </summary>
	private void RefreshPos()
	{
		if (!_chatSystem)
		{
			return;
		}
		_chatMgr = _chatSystem.GetComponent<ChatManager>();
		if ((bool)_chatMgr)
		{
			_chatMgr._ymargin = _yMargin;
			if (_Pos == SimplePos.Left)
			{
				_chatMgr.SetSimpleUIToLeft();
			}
			else if (_Pos == SimplePos.Right)
			{
				_chatMgr.SetSimpleUIToRight();
			}
			else
			{
				_chatMgr.SetSimpleUICenter();
			}
		}
	}

	private void Start()
	{
		GameObject original = Global.Instance.BundleManagerN.LoadBundleResource(mChatPrefab, string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
		_chatSystem = NGUITools.AddChild(base.gameObject, original);
		Vector3 localPosition = _chatSystem.transform.localPosition;
		localPosition.z = -10f;
		_chatSystem.transform.localPosition = localPosition;
		RefreshPos();
		m_chatMain = _chatSystem.GetComponentInChildren<ChatUI_bw>();
		if ((bool)m_chatMain)
		{
			m_chatMain.OnCloseUI();
		}
		m_simpleChat = _chatSystem.GetComponentInChildren<ChatSmallUI_bw>();
		GameObject gameObject = GameObject.Find("MainUIPanel");
		if (!(gameObject != null))
		{
			return;
		}
		CrossButtonMove_bw componentInChildren = gameObject.GetComponentInChildren<CrossButtonMove_bw>();
		if (!(componentInChildren == null))
		{
			componentInChildren._ChatMgr = m_simpleChat.GetComponentInChildren<ChatShowControl>();
			Vector3 localPosition2 = m_simpleChat.transform.localPosition;
			localPosition2.x = 0f;
			m_simpleChat.transform.localPosition = localPosition2;
		}
	}
}
