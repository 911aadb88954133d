/*
 * Fills the settings menu labels with localized text when the component starts, and for platform
 * id 17 disables the image button that is the parent of the message-settings label. appSettingMain
 * later changes the shake label's text through SetShakeLabel.
 */
using UnityEngine;

public class SettingButtonMgr : MonoBehaviour
{
    public UILabel m_default;
    public UILabel m_msgSet;
    public UILabel m_shake;
    public UILabel m_changeAccount;
    public UILabel m_changeRole;
    public UILabel m_quit;



	// Use this for initialization
	void Start () 
    {
        m_default.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9001);
        m_msgSet.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9384);
        m_changeAccount.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9005);
        m_changeRole.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9006);
        m_quit.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9007);
        m_shake.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9012);

        // Platform is read from the player config on each Start; id 100 takes no action, and any
        // id other than 17 leaves the buttons as they are.
        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        if (platform == 100)
        {
            
        }
        else if (platform == 17)
        {
            (m_msgSet.transform.parent.GetComponent<UIImageButton>()).enable = false;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void SetShakeLabel(string txt)
    {
        m_shake.text = txt;
    }
    
}
