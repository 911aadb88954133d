/*
 * Edits the guild notice. InitData puts the current notice into the input, OK hands the typed text
 * to the nearest LeagueInfoUI ancestor, and both OK and close destroy the panel.
 */
using UnityEngine;

/// <summary>
/// 修改公会公告面板: 输入框里是当前公告, 确定后交给公会信息界面(LeagueInfoUI)发出修改, 然后关闭
/// </summary>
public class LeagueModifyNotice : MonoBehaviour
{
    public UIInput m_Input;     //公告输入框

    public void InitData(string notice)
    {
        if (m_Input != null)
        {
            m_Input.text = notice;
        }
    }

    void OnClickOK()
    {
        // Only the nearest ancestor with LeagueInfoUI receives the text. If there is none, the
        // edit is dropped, but the panel still closes.
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            LeagueInfoUI ui = t.GetComponent<LeagueInfoUI>();
            if (ui != null)
            {
                ui.ModifyLeagueNotice(m_Input != null ? m_Input.text : string.Empty);
                break;
            }
        }
        Destroy(gameObject);
    }

    void OnClickClose()
    {
        Destroy(gameObject);
    }
}
