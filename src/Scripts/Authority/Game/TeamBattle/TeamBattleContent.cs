/*
 * Fills one label with a land's battle records, one per line, and hides the panel on close.
 */
using socket_struct;
using UnityEngine;

/// <summary>
/// 团战战报面板: 显示领地的战斗记录(每条一行)
/// </summary>
public class TeamBattleContent : MonoBehaviour
{
    public UILabel m_Content;   //战报文本

    public void Init(StructNewLand land)
    {
        if (m_Content != null)
        {
            // A null land or a null records list leaves the label empty.
            m_Content.text = land != null && land.records != null ? string.Join("\n", land.records.ToArray()) : string.Empty;
        }
    }

    void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
