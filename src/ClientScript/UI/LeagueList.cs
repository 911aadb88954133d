/*
 * Paged list of unions for a player who has none. OnEnable subscribes to manager events and
 * requests the list, and the UpdateTradeUnionList event rebuilds page 1. The next and previous
 * handlers rebuild the grid from the manager's list, using gridCount as the running position. Rows
 * report clicks back here through OnClickSelect, which sends an apply or cancel request. The
 * matching row changes only when OnApplySuccess receives the server's answer.
 */
using UnityEngine;
using socket_StructPlayer_0018;

using System.Collections.Generic;
using socket_struct;


public class LeagueList : MonoBehaviour {

    public UILabel m_LeagueRank;
    public UILabel m_LeagueName;
    public UILabel m_LeagueLevel;
    public UILabel m_LeagueLeader;
    public UILabel m_LeaguePower;
    public UILabel m_LeagueNum;
    public UILabel m_LeagueApplyed;

    public UILabel m_TipsLbl;
    public UILabel m_Title;
    public UILabel m_PageLbl;
    public UIImageButton m_PrePageBtn;
    public UIImageButton m_NextPageBtn;

    public GameObject m_CreateBtn;

    public GameObject m_LeagueCreatePrefab;
    public GameObject m_ListGrid;
    public GameObject m_LeagueItemInfoPrefab;

    /// <summary>
    /// Count of rows laid out from the start of the full list. It is both the start index of the
    /// next page and the rank number printed on each row.
    /// </summary>
    private int gridCount;
    private int curPageNum = 1;
    private int TotalPageNum = 1;
    /// <summary>
    /// Rows per page; all page sizes, counts and offsets derive from this.
    /// </summary>
    private int pageShowNum = 20;


	/// <summary>
	/// Handlers are attached before the request goes out, so the reply's list update reaches
	/// FirstPageShow. Creating or initialising a union closes this panel.
	/// </summary>
	void OnEnable () 
    {
        Game.TradeUnionMgr.CreateTradeUnion        += OnCreateSuccess;
        Game.TradeUnionMgr.ApplyTradeUnionSuccess  += OnApplySuccess;
        Game.TradeUnionMgr.UpdateTradeUnionList    += FirstPageShow;
        Game.TradeUnionMgr.InitTradeUnion          += OnCreateSuccess;

        GameSendMsg.SendRequireTradeUnionList();
	}

    /// <summary>
    /// Detaches exactly the handlers added in OnEnable, so a disabled panel no longer reacts to
    /// manager events.
    /// </summary>
    void OnDisable()
    {
        Game.TradeUnionMgr.CreateTradeUnion -= OnCreateSuccess;
        Game.TradeUnionMgr.ApplyTradeUnionSuccess -= OnApplySuccess;
        Game.TradeUnionMgr.UpdateTradeUnionList -= FirstPageShow;
        Game.TradeUnionMgr.InitTradeUnion -= OnCreateSuccess;

    }

	void Start () 
    {
        // A player already in a union (Id > 0) gets no create button.
        if (Game.TradeUnionMgr.Id > 0)
        {
            m_CreateBtn.SetActiveRecursively(false);
        }
        else
        {
            m_CreateBtn.SetActiveRecursively(true);
        }

        m_LeagueRank.text  = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4030);
        m_LeagueName.text  = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3213);
        m_LeaguePower.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3256);
        m_LeagueLevel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3255);

        m_TipsLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4048), Game.VipMgr.CanCreateTradeUnion);

        // Paging stays off until FirstPageShow knows how many pages exist.
        m_PrePageBtn.enable = false;
        m_NextPageBtn.enable = false;
	}

    void RefreshPageLabel()
    {
        m_PageLbl.text = string.Format("{0}/{1}", curPageNum, TotalPageNum);
    }

    /// <summary>
    /// Rebuilds page 1. The page count is the ceiling of Count / pageShowNum: 45 unions give 45 /
    /// 20 = 2, plus 1 for the remainder of 5, so 3 pages. Page 1 then takes min(Count, 20) rows.
    /// </summary>
    void FirstPageShow()
    {
        NGUITools.RemoveChildImmediate(m_ListGrid.transform);
        gridCount = 0;
        curPageNum = 1;

        if (Game.TradeUnionMgr.tradeUnionList == null)
        {
            // With no list the grid stays empty, and TotalPageNum keeps whatever value it had
            // before.
            return;
        }
        TotalPageNum = Game.TradeUnionMgr.tradeUnionList.Count / pageShowNum;
        if (Game.TradeUnionMgr.tradeUnionList.Count % pageShowNum > 0)
        {
            TotalPageNum++;
        }

        int temp = Game.TradeUnionMgr.tradeUnionList.Count > pageShowNum ? pageShowNum : Game.TradeUnionMgr.tradeUnionList.Count;

        List<StructTradeUnion> structList = Game.TradeUnionMgr.tradeUnionList.GetRange(0, temp);

        for (int i = 0; i < structList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_ListGrid, m_LeagueItemInfoPrefab);
            StructTradeUnion member = structList[i];

            // Dragging any row moves the whole grid, which makes the list scroll.
            go.GetComponent<UIDragObject>().target = m_ListGrid.transform;

            LeagueItemInfo info = go.GetComponent<LeagueItemInfo>();
            gridCount++;
            // The rank is the position in the full list, so the first row of page 2 shows 21. This
            // panel is passed as the row's target, so row clicks return to OnClickSelect here.
            info.InitData(gridCount, member.id, (gridCount).ToString(), member.name, member.level.ToString(), member.roleName, member.fight_capacity.ToString(),
                                      member.currentCount.ToString(), member.isApplied, gameObject);
        }
        m_ListGrid.GetComponent<UIGrid>().Reposition();
        RefreshPageLabel();
        if (TotalPageNum > curPageNum)
        {
            m_NextPageBtn.enable = true;
        }
        
    }

    /// <summary>
    /// Shows the page after the current one, starting at gridCount, which the previous rebuild left
    /// at the end of the page shown. Example with 45 unions on page 2: gridCount is 40, and 45 is
    /// not above 60, so temp = 45 - 40 = 5 rows.
    /// </summary>
    void OnClickNextPage()
    {
        if (curPageNum >= TotalPageNum)
        {
            return;
        }

        NGUITools.RemoveChildImmediate(m_ListGrid.transform);

        int temp = Game.TradeUnionMgr.tradeUnionList.Count > (gridCount + pageShowNum) ? pageShowNum : Game.TradeUnionMgr.tradeUnionList.Count - gridCount;

        List<StructTradeUnion> structList = Game.TradeUnionMgr.tradeUnionList.GetRange(gridCount, temp);

        for (int i = 0; i < structList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_ListGrid, m_LeagueItemInfoPrefab);
            StructTradeUnion member = structList[i];

            go.GetComponent<UIDragObject>().target = m_ListGrid.transform;

            LeagueItemInfo info = go.GetComponent<LeagueItemInfo>();
            gridCount++;
            info.InitData(gridCount, member.id, (gridCount).ToString(), member.name, member.level.ToString(), member.roleName, member.fight_capacity.ToString(),
                                      member.currentCount.ToString(), member.isApplied, gameObject);
        }
        m_ListGrid.GetComponent<UIGrid>().Reposition();
        // Clears any drag offset so the new page starts at the top.
        m_ListGrid.transform.localPosition = new Vector3(0, 0, 0);

        curPageNum++;
        RefreshPageLabel();

        m_PrePageBtn.enable = true;
        if (curPageNum >= TotalPageNum)
        {
            m_NextPageBtn.enable = false;
        }

    }

    /// <summary>
    /// Steps back by rewinding gridCount to the first index of the previous page. Going from page 3
    /// to page 2 sets it to 20 * (3 - 2) = 20, rebuilds rows 21 to 40, and leaves gridCount at 40
    /// for a later Next. Every page before the last is full, so taking pageShowNum rows stays in
    /// range.
    /// </summary>
    void OnClickPrePage()
    {
        if (curPageNum <= 1)
        {
            return;
        }

        NGUITools.RemoveChildImmediate(m_ListGrid.transform);

        int temp = pageShowNum;
        gridCount = pageShowNum * (curPageNum - 2);

        List<StructTradeUnion> structList = Game.TradeUnionMgr.tradeUnionList.GetRange(gridCount, temp);

        for (int i = 0; i < structList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_ListGrid, m_LeagueItemInfoPrefab);
            StructTradeUnion member = structList[i];

            go.GetComponent<UIDragObject>().target = m_ListGrid.transform;

            LeagueItemInfo info = go.GetComponent<LeagueItemInfo>();
            gridCount++;
            info.InitData(gridCount, member.id, (gridCount).ToString(), member.name, member.level.ToString(), member.roleName, member.fight_capacity.ToString(),
                                      member.currentCount.ToString(), member.isApplied, gameObject);
        }
        m_ListGrid.GetComponent<UIGrid>().Reposition();
        m_ListGrid.transform.localPosition = new Vector3(0, 0, 0);
        curPageNum--;
        RefreshPageLabel();

        m_NextPageBtn.enable = true;
        if (curPageNum <= 1)
        {
            m_PrePageBtn.enable = false;
        }

    }

    /// <summary>
    /// Opens the creation dialog as a child of this panel, shifted 20 units along negative z to set
    /// it apart in depth from the list.
    /// </summary>
    void onClickCreate()
    {
        GameObject newDlg = NGUITools.AddChild(gameObject, m_LeagueCreatePrefab);
        LeagueCreateUI ui = newDlg.GetComponent<LeagueCreateUI>();
        Vector3 pos = ui.transform.localPosition;
        pos.z += -20.0f;
        ui.transform.localPosition = pos;
    }

    /// <summary>
    /// Bound to both CreateTradeUnion and InitTradeUnion, so gaining a union by either route
    /// removes this list.
    /// </summary>
    void OnCreateSuccess()
    {
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// A player already in a union cannot apply. A row already marked as applied sends 0 and any
    /// other row sends 1, so each click toggles the application.
    /// </summary>
    public void OnClickSelect(long leagueId)
    {
        if (Game.TradeUnionMgr.Id > 0)
        {
            return;
        }

        // Only the rows currently built are searched, so only leagues on the shown page can match.
        LeagueItemInfo[] infos = gameObject.GetComponentsInChildren<LeagueItemInfo>();
        foreach (LeagueItemInfo info in infos)
        {
            if (info.m_LeagueId == leagueId)
            {
                if (info.Select)
                {

                    GameSendMsg.SendApplyTradeUnion(leagueId, 0);

                }
                else
                {
                    GameSendMsg.SendApplyTradeUnion(leagueId, 1);

                }
                return;
            }
        }
    }

    /// <summary>
    /// Server answer to an apply or cancel. It finds the row by league id and sets its marker from
    /// isApply; a league not on the current page is ignored.
    /// </summary>
    void OnApplySuccess(long leagueId, int isApply)
    {
        LeagueItemInfo[] infos = gameObject.GetComponentsInChildren<LeagueItemInfo>();
        foreach (LeagueItemInfo info in infos)
        {
            if (info.m_LeagueId == leagueId)
            {
                info.OnSelectTradeUnion(isApply);
                return;
            }
        }
    }

}
