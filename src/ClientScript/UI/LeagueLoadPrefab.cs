/*
 * Root of the union screen, deciding which panel to show. Start asks the server for union info
 * when the player has a union, and otherwise loads the list panel. After that, manager events swap
 * the panels: creation or init replaces the list with the info panel, and a quit or kick of the
 * local player destroys the info panel and restores the list. Both panels are loaded from asset
 * bundles and added as children of this object.
 */
using UnityEngine;
using socket_StructPlayer_0018;

public class LeagueLoadPrefab : MonoBehaviour 
{
    private static string m_LeagueListPrefab = "PrefabN/UI/BWTradeUnion/TradeUnionList";
    private static string m_LeagueMainPrefab = "PrefabN/UI/BWTradeUnion/TradeUnionInfo";

    private GameObject LeagueMainUI;
    private GameObject LeagueListUI;

    void Start()
    {
        if (Game.TradeUnionMgr.Id > 0) // 已经加入军团，加载军团信息
        {
            // The info panel is not built here; it appears once InitTradeUnion fires and
            // RefreshTradeUnionUI runs.
            GameSendMsg.SendRequireTradeUnionInfo();
        }
        else
        {
            InitLeagueListPanel();
        }

    }

    void OnEnable()
    {
        Game.TradeUnionMgr.CreateTradeUnion          += RefreshTradeUnionUI;
        Game.TradeUnionMgr.InitTradeUnion            += RefreshTradeUnionUI;
        Game.TradeUnionMgr.TradeUnionQuitSuccess     += OnQuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionKickSuccess     += OnQuitTradeUnion;
    }

    void OnDisable()
    {
        Game.TradeUnionMgr.CreateTradeUnion -= RefreshTradeUnionUI;
        Game.TradeUnionMgr.InitTradeUnion  -= RefreshTradeUnionUI;
        Game.TradeUnionMgr.TradeUnionQuitSuccess -= OnQuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionKickSuccess -= OnQuitTradeUnion;

    }

    void OnBuffLimit()
    {
        GameObject.Destroy(gameObject);
    }


    /// <summary>
    /// The Id guard keeps the list away from a player who has a union. The handle is stored so a
    /// later swap can destroy the list.
    /// </summary>
    void InitLeagueListPanel()
    {
        if (Game.TradeUnionMgr.Id > 0)
        {
            return;
        }
        var temp = Global.Instance.BundleManagerN.LoadBundleResource(m_LeagueListPrefab, string.Empty, true, typeof(Object), true);
        GameObject go = temp as GameObject;

        LeagueListUI = NGUITools.AddChild(gameObject, go);
        
    }

    void RefreshTradeUnionUI()
    {
        // Reached on CreateTradeUnion or InitTradeUnion; the list panel is removed before the info
        // panel is added.
        if (Game.TradeUnionMgr.Id > 0)
        {
            if (LeagueListUI != null)
            {
                GameObject.Destroy(LeagueListUI);
            }

            var temp = Global.Instance.BundleManagerN.LoadBundleResource(m_LeagueMainPrefab, string.Empty, true, typeof(Object), true);
            GameObject go = temp as GameObject;
            LeagueMainUI = NGUITools.AddChild(gameObject, go);
            
        }
        else
        {
            // Checking the handle first avoids stacking a second list. A destroyed Unity object
            // also compares equal to null here.
            if (LeagueListUI == null)
            {
                InitLeagueListPanel();
            }
        }
    }

    void OnQuitTradeUnion(long roleId)
    {
        // Quit and kick events carry the affected role, and only the local player's own exit
        // changes panels.
        if (roleId == Game.ClientRoleInfo.role_id)
        {
            if (LeagueMainUI != null)
            {
                GameObject.Destroy(LeagueMainUI);
            }

            if (LeagueListUI == null)
            {
                InitLeagueListPanel();
            }
        }
    }

}
