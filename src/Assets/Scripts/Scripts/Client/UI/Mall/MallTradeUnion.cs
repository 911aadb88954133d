/*
 * Shows the trade union store page inside the mall. While enabled it listens to TradeUnionMgr. A
 * full list event rebuilds the grid cells from the prefab, and a single item event updates the
 * state of matching cells; both first refresh mallUI.Personvip. Each frame the countdown to the
 * next store refresh is redrawn. Enabling shows the refresh cost for the current union level, and
 * the refresh button sends a request whose result comes back through the list event.
 */
using UnityEngine;
using System.Collections.Generic;

public class MallTradeUnion : MonoBehaviour {
    public GameObject grid;
    public GameObject tradecellPrefab;
    public GameObject timeLabel;
    public UILabel ReferTimeLabel;
	// Use this for initialization
    public MallUI mallUI;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // The stored refresh time is in seconds, so server milliseconds are divided by 1000;
        // adding 1 gives e.g. 3724 seconds left as t = 3725, shown as 1 h 2 m 5 s.
        long nextRefresh = Game.MallFriendMgr.NextRefreshTradeunionTime - Game.GainServerTimeInMills_bw() / 1000;
        int t = (int)nextRefresh + 1;
        timeLabel.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9712), t / 3600, t % 3600 / 60, t % 60);
	}

    void OnEnable()
    {
        int cost = GetRefreshCost();
        ReferTimeLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9734), cost);

        // Handlers are added here and removed in OnDisable, so a hidden page gets no updates and
        // re-enabling does not stack duplicate handlers.
        Game.TradeUnionMgr.TradeUnionMallItemUpdate += UpdateItemList;
        Game.TradeUnionMgr.TradeUnionMallListUpdate += MallTradeUnionInit;
    }

    void OnDisable()
    {
        Game.TradeUnionMgr.TradeUnionMallItemUpdate -= UpdateItemList;
        Game.TradeUnionMgr.TradeUnionMallListUpdate -= MallTradeUnionInit;
    }

    void UpdateItemList(socket_struct.StructItemCount item)
    {
        mallUI.Personvip();
        foreach (TradeUnionStoreItemInfo tradeUnionStoreItemInfo in grid.GetComponentsInChildren<TradeUnionStoreItemInfo>())
        {
            // Cells must match both id and count, so a cell with the same id but another count
            // keeps its state; every matching cell is updated.
            if (item.item_id == tradeUnionStoreItemInfo.m_ItemID && item.count == tradeUnionStoreItemInfo.m_ItemNum)
            {
                tradeUnionStoreItemInfo.UpdateItemData(item.state);
            }
        }
    }

    public void MallTradeUnionInit(List<socket_struct.StructItemCount> itemList)
    {
        mallUI.Personvip();
        // Old cells are removed before rebuilding so the grid holds only the new list.
        NGUITools.RemoveChildImmediate(grid.transform);
        for (int i = 0; i < itemList.Count; ++i)
        {
            GameObject celltemp = NGUITools.AddChild(grid, tradecellPrefab);
            UIDragObject b = celltemp.GetComponent<UIDragObject>();
            b.target = grid.transform;
            socket_struct.StructItemCount item = itemList[i];
            // Cells fill three columns 310 apart and rows 150 apart, e.g. i = 4 is column 1, row 1
            // at (-150, -137).
            celltemp.transform.localPosition = new Vector3(-460 + (i % 3) * 310, 13 - (i / 3) * 150, 1);
            TradeUnionStoreItemInfo info = celltemp.GetComponent<TradeUnionStoreItemInfo>();
            info.InitData(item.item_id, item.count, item.state);
        }
    }

    int GetRefreshCost()
    {
        ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex(Game.TradeUnionMgr.level);

        if (row == null)
        {
            // No row for the union level falls back to a cost of 10.
            return 10;
        }
        else
        {
            return (int)row.GetRowField(ExlField_TradeUnionBase.Mall_Refresh);
        }
    }

    /// <summary>
    /// Only sends the request; the grid changes when the server's list event arrives.
    /// </summary>
    void OnClickRefresh()
    {
        GameSendMsg.SendTradeUnionMallRefresh();
    }
}
