/// <summary>
/// 技能表 Skill_Type 列
/// </summary>
public enum SkillType
{
    SkillTypeList = 1,                  //主动技能
    SkillTypePassive = 2,               //被动技能
    SkillTypePassiveTradeUnion = 3,     //公会被动技能
    SkillTypeProfession = 4,            //职业技能
    SkillTypeUitimate = 5,              //必杀技
}
