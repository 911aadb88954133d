/*
 * Lists the lands in the grid once the server sends them. OnEnable hooks the event and then sends
 * the request, OnDisable unhooks it, and OnLandsInit rebuilds one item per land.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 团战界面(TeamBattleUI 场景): 打开时向服务器要各领地, 收到后列出每块领地和占领它的公会; 点领地进入皇城
/// </summary>
public class TeamBattleUI_bw : MonoBehaviour
{
    public UIGrid _Grid;
    public GameObject _LandPrefab;

    void OnEnable()
    {
        // Subscribe before the request goes out, so the handler is in place when the lands arrive.
        Singleton<Game>.Instance.TeamBattleLandsInitEvt += OnLandsInit;
        GameSendMsg.TeamBattleAreaInit();
    }

    void OnDisable()
    {
        // Without unsubscribing, a disabled panel would still rebuild its grid on later replies.
        Singleton<Game>.Instance.TeamBattleLandsInitEvt -= OnLandsInit;
    }

    void OnLandsInit(List<StructNewLand> lands)
    {
        // Old items are removed first, so a repeated reply replaces the list instead of adding to
        // it.
        NGUITools.RemoveChildImmediate(_Grid.transform);
        foreach (StructNewLand land in lands)
        {
            GameObject go = NGUITools.AddChild(_Grid.gameObject, _LandPrefab);
            go.GetComponent<TeamBattleLandItem_bw>().Init(land);
        }
        // Lay out the grid only after all the children have been added.
        _Grid.Reposition();
    }
}
