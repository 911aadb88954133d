/*
 * Stores the friend-mall item list and refresh times. Assigning the list through dataArray also
 * redraws the FriendMallPanel if one is found in the scene. Single-item updates go to
 * Game.FriendsMallBuySucc_bw instead.
 */
using UnityEngine;


public class MallFriendMgr
{
    public int RefreshMall;				//下次刷新时间
    //为了控制领取按钮的更替。
    public bool RefreshBol;
    public int NextRefreshTime;
    public int NextRefreshTradeunionTime;//下次刷新工会时间
    socket_struct.StructItemCountStrList dataArr = null;

    public MallFriendMgr()
    {
    }

    public void clear()
    {
        if (dataArr != null)
        {
            // Empties the list in place, so dataArray stays non-null once it has been set.
            dataArr.items.Clear();
        }
    }

    public void RefreshItem( socket_struct.StructItemCountStr item )
	{
		//通知商店刷新改物品
		Game.FriendsMallBuySucc_bw(item);
	}

    public socket_struct.StructItemCountStrList dataArray
    {
        get { return dataArr; }
        set
        {
            dataArr = value;
            //刷新界面
            GameObject trade = GameObject.Find("FriendMallPanel");
            // If no panel is found, the data is only stored and nothing redraws.
            if (trade)
            {
                MallFriendMall friend = (MallFriendMall)trade.GetComponent<MallFriendMall>();
                friend.refresh();
            }
        }
    }
}
