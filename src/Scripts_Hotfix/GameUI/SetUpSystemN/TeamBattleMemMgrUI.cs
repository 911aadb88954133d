/*
 * Fills a member grid from the union-war player dictionary. Only players whose unionId matches the
 * local Game.TradeUnionMgr.Id are listed. Each row shows the role name, or the role id when attr
 * is null, followed by the remaining lives. Dead players are tinted with m_DeadColor. OnClickClose
 * only hides the panel.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

/// <summary>
/// 团战成员面板: 列出本公会在本领地参战的成员(名字、剩余命数), 死亡的成员置灰
/// </summary>
public class TeamBattleMemMgrUI : MonoBehaviour
{
    public UILabel m_TitleLabel;        //标题(领地)
    public UIGrid m_Grid;               //成员列表
    public GameObject m_ItemPrefab;     //一行(带 UILabel)
    public Color m_DeadColor = Color.gray;

    public void Init(Dictionary<long, StructUnionWarPlayer> players, int landId, int battleState)
    {
        if (m_TitleLabel != null)
        {
            // The title shows the raw land id number.
            m_TitleLabel.text = landId.ToString();
        }
        if (m_Grid == null)
        {
            return;
        }
        // Clearing first means a repeated Init replaces the list instead of appending to it.
        NGUITools.RemoveChildImmediate(m_Grid.transform);
        foreach (StructUnionWarPlayer player in players.Values)
        {
            if (player.unionId != Game.TradeUnionMgr.Id)
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab);
            UILabel label = item != null ? item.GetComponentInChildren<UILabel>() : null;
            if (label != null)
            {
                string name = player.attr != null ? player.attr.role_name : player.roleId.ToString();
                label.text = name + "  x" + player.lifes;
                // A row is grayed when its state is GC_Died, or when battleState is 5 (the GC_End
                // value) and lives are zero or fewer.
                if (player.state == (int)ExlEnum.GCUnionFighting_bw.GC_Died || (battleState == 5 && player.lifes <= 0))
                {
                    label.color = m_DeadColor;
                }
            }
        }
        m_Grid.Reposition();
    }

    void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
