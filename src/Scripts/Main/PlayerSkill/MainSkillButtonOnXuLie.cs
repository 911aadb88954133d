/// <summary>
/// 主界面技能按钮序列 (第n个按钮, 也是可装备技能数)
/// </summary>
public enum MainSkillButtonOnXuLie
{
    XuLieSkillButton1 = 1,
    XuLieSkillButton2 = 2,
    XuLieSkillButton3 = 3,
    XuLieSkillButton4 = 4,
}
