/*
 * Static wrappers that forward fund reward claims and fund purchases to GameSendMsg.
 */
using UnityEngine;

//成长基金消息发送
public class JiJinMsgSender : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public static void GetFundReward(int level)
    {
        GameSendMsg.GetFundReward(level);
    }

    public static void BuyGrowFund()
    {
		GameSendMsg.BuyGrowFund();
    }
}
