/*
 * One leaderboard row. Init keeps the ranking entry and the shared small menu and writes rank,
 * name and the data columns into one label. A click activates that menu for this player.
 */
using UnityEngine;
using socket_struct;

/// <summary>
/// 排行榜的一行: 名次、玩家和各列数值; 点击打开这名玩家的小菜单
/// </summary>
public class ChartsItem_bw : MonoBehaviour
{
    public UILabel _InfoLbl;

    private StructRankingInfo _info;
    private ChartsSmallMenu _menu;

    public void Init(int rank, StructRankingInfo info, ChartsSmallMenu menu)
    {
        _info = info;
        _menu = menu;
        _InfoLbl.text = rank + "  " + info.roleName + "  " + string.Join("  ", info.datas.ToArray());
    }

    void OnClick()
    {
        _menu.gameObject.SetActiveRecursively(true);
        _menu.SetPlayer(_info.roleName, _info.roleId);
    }
}
