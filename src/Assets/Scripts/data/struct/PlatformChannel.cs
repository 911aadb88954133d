/// <summary>
/// 发行渠道号 (GamePlayer 配置里的 Platform)
/// </summary>
public enum PlatformChannel
{
    GXC = 0,                //默认
    YYH_UC = 1,             //UC
    YYH_360 = 2,            //360
    YYH_DK = 3,             //多酷
    YYH_DJ = 4,             //当乐
    YYH_Gfan = 5,           //机锋
    YYH_WDJ = 6,            //豌豆荚
    CK = 7,
    AZ = 8,                 //安智
    YYH_XiaoMi = 9,         //小米
    YYH_91 = 10,            //91
    YYH_9H = 11,            //9H
    PunchBox = 12,
    AndroidMarket = 13,
    CK_CMM = 14,            //CK 移动MM
    AndroidMarket_CMM = 15, //AndroidMarket 移动MM
}
