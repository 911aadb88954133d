/*
 * Chat input panel: sets the channel tab labels and selects the first tab at start, and opens or
 * closes the face panel by tweening its height scale. A chosen face code is appended to whichever
 * input field is active. Each face choice also toggles the panel, so a pick closes it.
 */
using UnityEngine;

public class ChatInputControl : MonoBehaviour
{
    /// <summary>
    /// 聊天系统 输入框控件
    /// 管理聊天输入面板 包括输入框、输入频道按钮及输入表情的表情选择面板
    /// </summary>
    public GameObject m_FacePannel;                                             //表情控制面板  
    public ChatSelectChannel_bw m_SeletChannel;                                 //频道选择控件
    public UIInput _chatInput;                                                  //输入框
    public UIImageButton m_faceButton;                                          //选择表情按钮
    public UIInput m_publicInput;
    public UIImageButton[] m_checkFaceButtonList;
    public UILabel[] m_channelName;
    private bool m_action = false;
	public  ChatUI_bw	m_main;
    void Start()
    {
        if (m_channelName != null)
        {
            m_channelName[0].text = ExlDataMgr.GetText(ExlField_Text.Chat_Tab_Current);
            m_channelName[1].text = ExlDataMgr.GetText(ExlField_Text.Chat_Tab_Cur_Copy);
            m_channelName[2].text = ExlDataMgr.GetText(ExlField_Text.Chat_Tab_Person);
            // OnClick is sent to the first tab's parent so that tab starts selected;
            // DontRequireReceiver avoids an error if nothing handles it.
            m_channelName[0].gameObject.transform.parent.gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// 显示表情面板事件
    /// </summary>
    public void OnShowFacePannel()
    {
        // m_action tracks whether the panel is open. Opening tweens the y scale to 1 and sets mask
        // size 2; closing tweens it to 0.0001 and sets 0.
        if (m_action == false)
        {
			ScaleMove(1);
            m_action = true;
			m_main.SetMsgPageMaskSize(2);
        }
        else
        {
			ScaleMove(0.0001f);
            m_action = false;
			m_main.SetMsgPageMaskSize(0);
        }
    }
	//base on y move
	private void ScaleMove(float id)
	{
		Vector3 targetScale =  m_FacePannel.transform.localScale; 
		targetScale.y = id;
		// Only the y scale changes, over 0.2 seconds at a linear rate; x and z keep their current
		// values.
		TweenScale tween = TweenScale.Begin(m_FacePannel,0.2f, targetScale);
		tween.method = UITweener.Method.Linear;
	}
    /// <summary>
    /// 激活表情面板并重置频道选择
    /// </summary>
    private void OnEnable()
    {
        // Enabling activates the face panel object and closes the channel list; whether the panel
        // looks open still follows its scale and m_action.
        m_FacePannel.gameObject.SetActiveRecursively(true);
        m_SeletChannel.Reset();     
    }
    private void OnSetFaceCode(object key)
    {
        key = (string)(key);
        // The code goes into the chat input while it is active, otherwise into the public input.
        if (_chatInput.gameObject.active)
        {
            _chatInput.text += key;
        }
        else
        {
            m_publicInput.text += key;
        }
       

        this.OnShowFacePannel();
    }
}
