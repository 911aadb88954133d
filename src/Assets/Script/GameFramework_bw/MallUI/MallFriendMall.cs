/*
 * Builds and runs the friend mall page. init clears the grid, creates one MallFriendCell per entry
 * in Game.MallFriendMgr.dataArray.items and keeps the cells in mallFriends for later lookup.
 * Update shows the countdown to the next server-side refresh, and OnClickRefresh asks the server
 * for a new list. The FriendsMallBuySucc event routes each successful purchase to the matching
 * cells.
 */
using UnityEngine;

public class MallFriendMall : MonoBehaviour
{
    public GameObject grid;
    public GameObject cellPrefab;
    public GameObject timeLabel;
    public UILabel ReferTimeLabel;
    public MallUI mallUI;

    public MallFriendCell[] mallFriends;
    private int itemID;
	// Use this for initialization
	void Start ()
	{
        // The handler is added in Start and removed in OnDestroy, so purchases are also handled
        // while the page is disabled.
        Singleton<Game>.Instance.FriendsMallBuySucc += OnBuyFriendGood;
	}

    void OnDestroy()
    {
        Singleton<Game>.Instance.FriendsMallBuySucc -= OnBuyFriendGood;
    }
	
	// Update is called once per frame
	void Update ()
	{
        // NextRefreshTime is in seconds, so the server clock is converted from milliseconds. One
        // second is added: 3724 remaining becomes 3725, shown as 1, 2 and 5.
        long delta = Game.MallFriendMgr.NextRefreshTime - Game.GainServerTimeInMills_bw() / 1000L;
        int deltaInt = (int)delta + 1;
        this.timeLabel.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9712), deltaInt / 3600, (deltaInt % 3600) / 60, deltaInt % 60);
	}

    void OnEnable()
    {
        int newBb = int.Parse(ExlField_GameConfig.GetDataByIndex(106));
        ReferTimeLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9734), newBb);
    }

    void OnBuyFriendGood(socket_struct.StructItemCountStr item)
    {
        mallUI.Personvip();
        string[] itemarray = item.item_id.Split(',');
        if (itemarray.Length == 1)
        {
            itemID = int.Parse(item.item_id);
        }
        else
        {
            itemID = int.Parse(itemarray[Game.ClientRoleInfo.profession]);
        }
        // There is no break, so every cell with the same resolved ID, quantity, discount and cost
        // type is updated.
        for (int i = 0; i < mallFriends.Length; i++)
        {
            if (mallFriends[i].itemID == itemID&&mallFriends[i].itemNum==item.num
                &&mallFriends[i].itemDiscount==item.discount&&
                mallFriends[i].itemCostType==item.cost_type)
            {
                mallFriends[i].OnBuyFriendSuccess(item);
            }
        }
    }

    public void init()
    {
        mallUI.Personvip();
        System.Collections.Generic.List<socket_struct.StructItemCountStr> tempItems = Game.MallFriendMgr.dataArray.items;
        mallFriends = new MallFriendCell[tempItems.Count];
        NGUITools.RemoveChild(grid.transform);
        int cellIndex = 0;
        foreach (socket_struct.StructItemCountStr s in tempItems)
        {
            GameObject cell = NGUITools.AddChild(grid, cellPrefab);
            mallFriends[cellIndex] = cell.GetComponent<MallFriendCell>();
            UIDragObject drag = cell.GetComponent<UIDragObject>();
            drag.target = grid.transform;
            Initialize(cell, cellIndex, s);
            cellIndex++;
        }
        
    }

    private void Initialize(GameObject go, int order, socket_struct.StructItemCountStr data)
    {
        // Cells sit in three columns 310 apart with rows 150 apart; order 4 lands in column 1, row
        // 1, at (-150, -2, 1).
        go.transform.localPosition = new Vector3(-460 + (order % 3) * 310, 148 - (order / 3) * 150, 1);
        go.GetComponent<MallFriendCell>().Initial(data);
    }

    public void refresh()
    {
        init();
    }
    void OnClickRefresh()
    {
        GameSendMsg.SendFriendsMallRefresh();
    }
}
