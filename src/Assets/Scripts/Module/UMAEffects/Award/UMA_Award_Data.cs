using UnityEngine;

/// <summary>
/// Numbering starts at 1, so the default zero value names no member.
/// </summary>
public enum GAwardTypeEnum 
{
	LoginAward = 1,  //登录奖励
	PVAIAward = 2,  //pve
    PVPAward = 3,   //pvp
    DiamondAward = 4, //元宝竞猜
}
