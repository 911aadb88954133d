/*
 * Runs the league-creation dialog. Start fills the title, hint, cost and button captions from the
 * text table. OnClickCreate checks the typed name against a pattern; a matching name is sent as a
 * create request, and a failing one shows a system message instead.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class LeagueCreateUI : MonoBehaviour 
{
    public UILabel m_Title;
    public UILabel m_Tishi;
    public UILabel m_NeedMoney;
    public UILabel m_NameInput;

    public UIButtonText m_CreateBtn;
    public UIButtonText m_CancelBtn;


    void Start() 
    {
        m_Title.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3214);
        m_Tishi.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3241);
        m_NeedMoney.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3243);

        m_CreateBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4));
        m_CancelBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_5));
     }
	
	void Update () 
    {
	}

    private void OnClickCreate()
    {
        // Accepts 1 to 100 characters, each a CJK ideograph from 一 to 龥, an ASCII letter or a
        // digit. Empty input, spaces and punctuation fail.
        Regex reg = new Regex("^[一-龥A-Za-z0-9]{1,100}$");
        if (!reg.IsMatch(this.m_NameInput.text))
        {
            string errorMessage = ExlDataMgr.GetText(7010);
            Game.ShowSystemText(GCGameText_bw.GC_Text_7010);
            return;
        }
        GameSendMsg.SendCreateTradeUnion(this.m_NameInput.text);
    }
}
