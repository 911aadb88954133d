/*
 * Wraps the private-chat input: one label holds the recipient name and one holds the message, and
 * ChatUI_bw reads and clears them. The friend action sends a request for the named role and then
 * hides the box.
 */
using UnityEngine;

public class PrivateChatInputNameMgr_bw : MonoBehaviour
{
	public UILabel _InputLabel;

	public UILabel _ChatName;

	private void OnAddFriendByName_bw()
	{
		GameSendMsg.FriendAddition_bw(_ChatName.text);
		base.gameObject.SetActiveRecursively(false);
	}

	public string GetChatMassage_bw()
	{
		return _InputLabel.text;
	}

	public void ClearMessage_bw()
	{
		_InputLabel.text = string.Empty;
	}

	public void AddFaceCode_bw(string key)
	{
		_InputLabel.text += key;
	}

	public void SetChatName_bw(string name)
	{
		_ChatName.text = name;
	}

	public string GetChatName_bw()
	{
		return _ChatName.text;
	}

	public void CloseUI_bw()
	{
		_ChatName.text = string.Empty;
		base.gameObject.SetActiveRecursively(false);
	}
}
