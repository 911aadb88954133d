/// <summary>
/// 技能装备位置
/// </summary>
public enum SkillEquipPosition
{
    SkillNotValid = -1, //未装备
}
