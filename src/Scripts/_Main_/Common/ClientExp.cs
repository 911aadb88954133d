using UnityEngine;

/// <summary>
/// EColor is 1.
/// </summary>
public enum EEnterScene
{
    EMove = 0,
    EColor
}

public delegate void CartoonTrigger_bw();//触发人物剧情模式

public enum ChangeColorMode_bw
{
    E_FCM_Default = 0,  // 默认
    E_FCM_In, // 渐入
    E_FCM_Out,// 渐出
    E_FCM_Pingpong // 乒乓
};

/// <summary>
/// These are reward type codes from the VipReward RewardType columns. VIP_Upgrade treats 3 as an
/// item and maps the others to icons. 13 and 14 are unused, so the explicit values must stay.
/// </summary>
public enum Encourage_bw
{
    Experience = 1,
    Gold = 2,
    Item = 3,
    RongYu = 4,
    Stone = 5,
    Crystal = 6,
    GongXun = 7,
    Tili = 8,
    Ticket = 9,
    Debris = 10,
    Friendship = 11,
    TheUnionContribution = 12,
    Achieve_point = 15, //成就点
    Spirit = 16, //精魄
    vipCrystal = 100
};

public enum Enum_Container_Style
{
    Container_Style_Bag = 0,        //背包

    Container_Style_Bank,           //仓库

    Container_Style_Jewel,          //宝石

    Container_Style_Rune,           //符文

    Container_Style_GodPower,       //神威

    Container_Style_Equipment=8,    //装备栏（这个8不要修改）

    /// <summary>
    /// Equipment slots run from 16 to 23 inclusive, which is 8 slots.
    /// </summary>
    Container_Style_MinEquip = 16, //装备栏最小值

    Container_Style_MaxEquip = 23,   //装备栏最大值

    /// <summary>
    /// Follows MaxEquip, so it equals 24.
    /// </summary>
    Container_Style_Max

}

public enum Enum_Equipment_Pos
{
    Enum_EquipPos_None = 0,

    Enum_Equipment_Equip,

    Enum_EquipPos_TOP,

    Enum_Equipment_BOTTOM
}

/// <summary>
/// No explicit values are given, so each code is its position. Inserting a member shifts every code
/// after it.
/// </summary>
public enum Enum_Item_OperateCode
{
    Operate_Code_Desert,            // 丢弃
    Operate_Code_Equip,             // 穿戴
    Operate_Code_Sale,              // 出售
    Operate_Code_Open,              // 打开
    Operate_Code_Use,
    Operate_Code_UnEquip,           // 脱下
    Operate_Code_PowerEquip,        // 装配至神威空间
    Operate_Code_PowerSell,         // 出卖
    Operate_Code_PowerUnload,       // 卸载
    Operate_Code_FeedFairy,         // 喂养
    Operate_Code_JewelLayIn,        // 装配宝石
    Operate_Code_JewelCompose,      // 合成宝石
    Operate_Code_JewelUnload ,      // 卸载宝石
    Operate_Code_EquipLayIn,        // 埋符
    Operate_Code_RuneLayIn,         // 转换符文
    Operate_Code_RuneHeritage,      // 传承符文
    Operate_Code_RuneXilianEquip,   // 刷新已装备符文
    Operate_Code_RuneUnload ,       // 卸载符文
    Operate_Code_RuneXilianPackage, //刷新背包符文
    Operate_Code_Cancel,            // 取消
    Operate_Code_Buy,               // 购买
    Operate_Code_BuyContribution,   // 贡献购买
    Operate_Code_AllOpen,           // 全部打开
    Operate_Code_PetEvolution,      // 宠物进化
    Operate_Code_MatCompose,        // 材料合成
};

/// <summary>
/// 玩家信息显示方式
/// </summary>
public enum BattlePlayerInfoDisplayModel_bw
{
    DisplayModel,
    TimeModel
};

/// <summary>
/// 客户端socket状态
/// </summary>
public enum ESocketState_bw 
{
    /// <summary>
    /// Numbering starts at 1, so ECONNECT_WORKING is 3 and EDISCONNECT is 4. Zero, the default
    /// value, is not a named state.
    /// </summary>
    ENOT_CONNECT = 1,
    ECONNECTING = 2,
    ECONNECT_WORKING ,
    EDISCONNECT
};

public delegate void ConnectedHandler_bw();

/// <summary>
/// 竞技场的比赛结果
/// </summary>
public enum CompetTypeEnum
{
    /// <summary>
    /// The members after PVP take 2 through 6 in order.
    /// </summary>
    PVP = 1,
    Pvai,
    pvpwin,
    pcplose,
    pvaiwin,
    pvailose
};

public enum ENumChartsType
{
    /// <summary>
    /// 角色
    /// </summary>
    CHARTS_TYPE_ROLE = 0x01,
    /// <summary>
    /// 公会
    /// </summary>
    CHARTS_TYPE_TRADEUNION = 0x02,
    /// <summary>
    /// 副本
    /// </summary>
    CHARTS_TYPE_COPY = 0x03,
};

/// <summary>
/// 神灵操作
/// </summary>
public enum ENUM_ANGEL_OPERATE
{
    ENUM_ANGEL_OPEARTE_NONE = 0,
    ENUM_ANGEL_OPEARTE_SELL,        // 出售
    ENUM_ANGEL_OPEARTE_PICKUP
};

/// <summary>
/// 副本的提醒
/// </summary>
public enum CopyGuideType
{
    None,
    Mission,
    Mat
}

/// <summary>
/// 引导触发类型
/// </summary>
public enum ENum_Guide_Trigger
{
    GuideTrigger_EnterCity                      = 1,
    GuideTrigger_EnterPVAI                      = 2,
    GuideTrigger_EnterPVP                       = 3,
    GuideTrigger_QuestAccepted                  = 4,
    GuideTrigger_QuestFinished                  = 5,
    GuideTrigger_PVAILose                       = 6,
    GuideTrigger_RoleLevelUp                    = 7,
    GuideTrigger_GetAdvancedItem                = 8,
    GuideTrigger_GetEquipDrawing                = 9,
    /// <summary>
    /// 100 sits apart from the 1 to 9 range.
    /// </summary>
    GuideTrigger_NewHeroCopy                    = 100


};

/// <summary>
/// 引导弹出样式
/// </summary>
public enum Enum_GuidePopUp_Type
{
    PopUp_Type_NPC = 1,
    PopUp_Type_Texture,
    PopUp_Type_OpenBtn,
    PopUp_Type_GameCityBGTex,
    PopUp_Type_PVP,
    PopUp_Type_HintBox
};

public enum CopyType
{
    OrdinaryCopy = 1,		//普通副本
    EliteCopy = 2,			//精英副本
    ActivityCopy = 3,		//活动副本

}

public enum CHAT_ChannelType
{
    SYSTEM = 0,		//Sysinfo Broadcast 聊天系统
    WORLD = 1,		//World Channel     聊天世界频道
    GANE = 2,			//GANE Channel      聊天附近
    PERSON = 3,		//PERSON Channel    聊天私聊
    /// <summary>
    /// Equals the number of channels before it.
    /// </summary>
    MAX = 4,

};

public enum ENUM_CITY_TRIGGER
{
    /// <summary>
    /// -1 marks no trigger, which keeps 0 free for the transport trigger.
    /// </summary>
    NONE_TRIGGER = -1,
    TRANSPORT_TRIGGER = 0, //传送门触发器
    BATTLEMAP_TRIGGER = 1,		//战斗地图触发器
}
