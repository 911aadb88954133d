using UnityEngine;

/// <summary>
/// 钻石购买: 记录当前选中的充值档位, 下单后交给渠道支付
/// </summary>
public class DiamondBuyMgr
{
    public PAY_UITYPE _uiType = PAY_UITYPE.ALL;    //充值界面类型
    public float _currentPayMoney;                  //当前充值金额(元)
    public string _currentCoinType = string.Empty;  //货币类型
    public string _currentGoodID = string.Empty;    //当前商品ID
    public string _goodName = string.Empty;         //当前商品名

    /// <summary>
    /// 9H渠道支付: 本客户端没有9H支付通道, 订单不付款, 钻石不变
    /// </summary>
    public void On9HPay()
    {
        // Only logs a warning. No request is sent, and the selected good, price and currency
        // fields keep their values.
        Debug.LogWarning("9H pay: no pay channel, order " + _currentGoodID + " (" + _currentPayMoney + ") stays unpaid");
    }
}
