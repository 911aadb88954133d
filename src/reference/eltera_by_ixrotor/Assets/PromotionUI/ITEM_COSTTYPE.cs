//道具表Spend: 兑换道具所花的货币种类
public enum ITEM_COSTTYPE
{
    COSTTYPE_GOLD = 1,          //钻石
    COSTTYPE_JUDIAN = 6,        //积分
}
