/*
 * Leaderboard screen that listens to the ranking manager while enabled and asks for its tab on
 * enable. When data for its tab arrives it clears the grid, and for every ranking under the tab
 * adds a title row with the column names and then one numbered item per entry. Finally it
 * repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 排行榜界面(Charts 场景): 打开时向服务器要当前页签的排行, 收到后列出页签里每个排行榜的玩家;
/// 点一名玩家打开他的小菜单
/// </summary>
public class ChartsUI_bw : MonoBehaviour
{
    public int _Tab = (int)ENumChartsType.CHARTS_TYPE_ROLE;
    public UIGrid _Grid;
    public GameObject _TitlePrefab;
    public GameObject _ItemPrefab;
    public ChartsSmallMenu _SmallMenu;

    void OnEnable()
    {
        Game.ChartsInfoMgr.GetChartsInfoList += OnChartsInfoList;
        GameSendMsg.RequestChartsList(_Tab);
    }

    void OnDisable()
    {
        Game.ChartsInfoMgr.GetChartsInfoList -= OnChartsInfoList;
    }

    void OnChartsInfoList(int typeId)
    {
        // Replies for other tabs are ignored, so the grid only ever shows rankings of _Tab.
        if (typeId != _Tab)
        {
            return;
        }
        NGUITools.RemoveChildImmediate(_Grid.transform);
        foreach (string rankingName in Game.ChartsInfoMgr.TabBtnNameList[typeId])
        {
            GameObject title = NGUITools.AddChild(_Grid.gameObject, _TitlePrefab);
            title.GetComponent<UILabel>().text = rankingName + "  " + string.Join("  ", Game.ChartsInfoMgr.ColumnNameList[rankingName].ToArray());
            List<StructRankingInfo> list = Game.ChartsInfoMgr.RankInfoList[rankingName];
            // Rank is list position plus one, so the list order is taken as the ranking order.
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = NGUITools.AddChild(_Grid.gameObject, _ItemPrefab);
                go.GetComponent<ChartsItem_bw>().Init(i + 1, list[i], _SmallMenu);
            }
        }
        _Grid.Reposition();
    }
}
