/*
 * Edits a friend signature: Update recounts the label's characters every frame, InitData preloads
 * existing text, and a click sends the label text and destroys the dialog.
 */
using UnityEngine;

public class FriendSignatureUI : MonoBehaviour 
{
	public UILabel m_NoticeLabel;
	public UILabel m_NumLabel;
	public UIButtonText m_ConfirmBtn;
	
	private static readonly int MaxInputNum = 9; 
	
	void Start()
	{
		m_ConfirmBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4));
		m_NumLabel.text = string.Format("{0} : [00ff00]{1:d}[-] / {2:d}",ExlDataMgr.GetText(GCGameText_bw.GC_Text_3216),0,MaxInputNum);
	}
	
	void Update () 
	{
		string noticeText = m_NoticeLabel.text;
		// Newlines and '|' characters are left out of the count, which is shown against
		// MaxInputNum, as in 4 / 9.
		noticeText = noticeText.Replace("\n", string.Empty); 
        noticeText = noticeText.Replace("|", string.Empty);
		int inputNum = noticeText.Length;
		m_NumLabel.text = string.Format("{0} : [00ff00]{1:d}[-] / {2:d}",ExlDataMgr.GetText(GCGameText_bw.GC_Text_3216),inputNum,MaxInputNum);
	}
	
	public void InitData(string m_content)
	{
		// Null or empty input leaves the label's current text.
		if (m_content == null || m_content == string.Empty)
		{
			return;
		}
		else
		{
		    m_NoticeLabel.text =m_content ;
		}
	}
	
	private void OnClick()
	{
		GameSendMsg.FrientSignaturelab_bw(m_NoticeLabel.text);
		Destroy(this.gameObject);
	}
}
