/*
 * Item cell that gets and sets its item as a ClientItem through the base class, plus a cost
 * helper.
 */
using UnityEngine;
using socket_struct;

public class BattleItemCell : ItemInfoEx_bw
{
    public ClientItem GetItem()
    {
        return _Item as ClientItem;
    }

    public void SetItem(ClientItem item)
    {
        SetItemInfo_bw (item);
    }

    /// <summary>
    /// Cost grows linearly: a config value of 10 and nTime 2 give 30.
    /// </summary>
    public static int CostNumber(int nTime)
    {
        int VipNum = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
        return (nTime + 1) * VipNum;
    }
}
