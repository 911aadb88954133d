/// <summary>
/// 任务条件类型 (任务表 Start_n / Finish_n 列的值, 0 为空条件)
/// </summary>
public enum QuestFactorType_bw
{
    None = 0,
    Strengthen,             //强化次数
    CultureFairy,           //培养仙子
    ScenePass,              //通关指定场景
    ScenePassCount,         //通关次数
    Alchemy,                //炼金次数
    LevelUp,                //角色等级
    Dialog,                 //与NPC对话
    MonsterKillNum,         //杀怪数量
    CostItem,               //上交物品
    Time,                   //限时
    SkillUp,                //技能升级
    SkillUpPassive,         //被动技能升级
    SkillUpFairy,           //仙子技能升级
    SkillUpPassiveFairy,    //仙子被动技能升级
    Equipment,              //装备
    EquipmentFairy,         //仙子装备
    Pvp,                    //PVP次数
    Arena,                  //竞技场次数
    ArenaOrPvp,             //竞技场或PVP次数
    DragonPearl,            //龙珠
    Attribute,              //属性
    PetBeast,               //宠物
    Egg,                    //砸蛋
    Power,                  //战斗力
    CostDiamond,            //消耗钻石
}
