/// <summary>
/// 副本难度等级 (副本表 Strength_1 列)
/// </summary>
public enum ENUM_BattleLevel
{
    Battle_Level_1 = 1,
    Battle_Level_2 = 2,
    Battle_Level_3 = 3,
    Battle_Level_4 = 4,
}
