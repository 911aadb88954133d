/*
 * Tracks one mall promotion activity and its items, and tells listeners when the item list
 * changes. DoInitMallActivity stores the activity data, sets both flags and passes the full list
 * to InitMallActivity. GetPromotionItemList filters that list by stock, per-role buy count and
 * remaining time, using GetMallActivityEndTime and server time in milliseconds. RefreshItemNum
 * lowers one item's counter after a purchase and sends the filtered list to subscribers. Clear and
 * MallActivityShelves reset the state.
 */
using System.Collections.Generic;
using socket_struct;

public class MallPromotionMgr
{
    /// <summary>
    /// Handler signature for InitMallActivity. DoInitMallActivity passes the unfiltered list and
    /// RefreshItemNum passes the filtered one.
    /// </summary>
    public delegate void OnLoadMallActivity(List<StructMallActivityItem> itemList);

	//商城下架功能
	public bool hasPromotionActivity = false;

	public bool hasPromotionActy = false;

    private int activityId;
    private string activityName;
    public string activityBeginTime;
    public string activityEndTime;
    /// <summary>
    /// Millisecond timestamps that GetMallActivityEndTime compares with
    /// Game.GainServerTimeInMills_bw().
    /// </summary>
    public long activitylongBeginTime;
    public long activitylongEndTime;

    public string clickMallBtn = string.Empty;//点击商城时判断是哪个界面点击过去的

	//商城下架功能
	public void Clear()
	{
		hasPromotionActivity = false;

		activityId = 0;
		activityName = string.Empty;
		activityBeginTime = string.Empty;
		activityEndTime = string.Empty;
		activitylongBeginTime = 0;
		activitylongEndTime = 0;


		// itemInfoList is null until DoInitMallActivity runs. Clearing it in place also empties
		// the list object that PromotionItemList handed out.
		if(itemInfoList != null)
		{
			itemInfoList.Clear();
		}
	}

	//商城下架功能
	public void MallActivityShelves()
	{

		hasPromotionActivity = false;
		hasPromotionActy = false;		
	}


    private List<StructMallActivityItem> itemInfoList;
    public event OnLoadMallActivity InitMallActivity;

    /// <summary>
    /// Returns the stored list without filtering, so sold-out and expired items are included;
    /// GetPromotionItemList builds a filtered copy.
    /// </summary>
    public List<StructMallActivityItem> PromotionItemList
    {
        get { return itemInfoList; }
    }
    /// <summary>
    /// 获得有效的商品列表（商品剩余数量大于零；时间没有过期）
    /// </summary>
    /// <returns></returns>
    public List<StructMallActivityItem> GetPromotionItemList()
    {
        List<StructMallActivityItem> itemList = new List<StructMallActivityItem>();

        if (itemInfoList != null)
        {
            foreach (StructMallActivityItem itemInfo in itemInfoList)
            {
                //判断是否还有剩余材料
                if (itemInfo.saleCount != -1 && itemInfo.saleCount < 1)
                {
                    continue;
                }
                //判断用户是否还有购买活动商品的机会
                if (itemInfo.roleBuyTimes != -1 && itemInfo.roleBuyTimes < 1)
                {
                    continue;
                }
                // A negative result means the countdown has passed. A result of 0 (less than one
                // hour left) still keeps the item.
                int endHour = GetMallActivityEndTime(itemInfo);
                if (endHour < 0)
                {
                    continue;
                }
                itemList.Add(itemInfo);
            }
        }
		// An empty result clears both flags, and that includes the case where no activity was
		// loaded.
		if(itemList.Count <= 0)
		{
			hasPromotionActivity = false;
			hasPromotionActy = false;
		}
        return itemList;
    }

    /// <summary>
    /// 初始化商城活动信息；商城活动是通过响应时间来更新界面数据
    /// </summary>
    /// <param name="actId">活动ID</param>
    /// <param name="actName">活动名称</param>
    /// <param name="beginTime">活动开始时间</param>
    /// <param name="endTime">活动结束时间</param>
    /// <param name="longBeginTime">活动开始时间毫秒数</param>
    /// <param name="longEndTime">活动结束时间毫秒数</param>
    /// <param name="itemList">活动商品集合</param>
    public void DoInitMallActivity(int actId, string actName, string beginTime, string endTime, long longBeginTime, long longEndTime, List<StructMallActivityItem> itemList)
    {
        //把右侧商城入口显示
        hasPromotionActivity = true;
		hasPromotionActy = true;
        activityId = actId;
        activityName = actName;
        // Keeps only the text before the first space, so a date-plus-time string becomes its first
        // part; a string with no space is kept whole.
        activityBeginTime = beginTime.Split(' ')[0];
        activityEndTime = endTime.Split(' ')[0];
        activitylongBeginTime = longBeginTime;
        activitylongEndTime = longEndTime;
        // The caller's list is kept, not copied.
        itemInfoList = itemList;
        if (InitMallActivity != null)
        {
            // Subscribers get every item here, including ones that GetPromotionItemList would
            // filter out.
            InitMallActivity(itemInfoList);
        }
    }

    /// <summary>
    /// 得到活动商品的剩余倒计时时间（有限时抢购取抢购结束时间，否则取活动结束时间）
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <returns></returns>
    public int GetMallActivityEndTime(StructMallActivityItem itemInfo)
    {
        //剩余时间的秒数
        long nowSeconds = -1;
        //判断商品是否有限时抢购
        if (itemInfo.saleHour == -1)
        {//没有限时抢购，倒计时结束时间取活动结束时间
            // Whole seconds left until the activity ends; integer division truncates toward zero.
            nowSeconds = (activitylongEndTime - Game.GainServerTimeInMills_bw()) / 1000;
        }
        else
        {//有限时抢购，倒计时结束时间取抢购时间
            // A flash sale ends saleHour hours after the activity starts. Example: with saleHour 2
            // and server time 1.5 h after the start, (7,200,000 - 5,400,000) / 1000 = 1800
            // seconds, which then returns 0.
            nowSeconds = (activitylongBeginTime + itemInfo.saleHour * 3600 * 1000 - Game.GainServerTimeInMills_bw()) / 1000;
        }
        // When time remains, the method returns whole hours (9000 s returns 2, anything under 3600
        // s returns 0). Otherwise it returns the raw seconds, so only expired items give a
        // negative value.
        if (nowSeconds > 0)
        {
            //计算小时数，倒计时只需要显示小时数即可
            long nowHour = nowSeconds / 3600;
            if (nowHour > 0)
            {
                return int.Parse(nowHour.ToString());
            }
            return 0;
        }
        return int.Parse(nowSeconds.ToString());
    }

    /// <summary>
    /// 刷新商品数量
    /// </summary>
    /// <param name="itemId"></param>
    public void RefreshItemNum(int itemId)
    {
        // Needs DoInitMallActivity to have run first, because itemInfoList is iterated directly.
        foreach (StructMallActivityItem itemInfo in itemInfoList)
        {
            // Only the first matching item with a positive counter changes. Its per-role buy count
            // is used up before its stock count.
            if (itemId == itemInfo.itemId && itemInfo.roleBuyTimes > 0)
            {
                itemInfo.roleBuyTimes--;
                break;
            }
            else if (itemId == itemInfo.itemId && itemInfo.saleCount > 0)
            {
                itemInfo.saleCount--;
                break;
            }
        }
        // Set before filtering again, so GetPromotionItemList can clear it if no item is left.
        hasPromotionActy = true;
        List<StructMallActivityItem> itemList = GetPromotionItemList();
        if (InitMallActivity != null)
        {
			
            InitMallActivity(itemList);
        }
    }
}
