/// <summary>
/// 服务器错误码(S2CStructErrorCode.code)中客户端要特别处理的几个
/// </summary>
public enum GameError_bw
{
    gError_Alert_Game_DecreaseGold = -2001,             // 金币不足
    gError_Alert_Game_DecreaseMilitaryScore = -2002,    // 功勋不足
    gError_Alert_Game_DecreaseFeatCoin = -2003,         // 精金不足
    gError_Alert_Game_DecreaseFeat = -2004,             // 碎片不足
    gError_Alert_Trade_Try_AddGold = -2005,             // 元宝不足(去充值)
    gError_Alert_Game_Is_Lack = -2006,                  // 元宝不足(去充值)
}
