/*
 * Wraps one skill table row with the player's level, equip slot, UI position and lock state, and
 * derives costs and role-level requirements from the row's fields; a passive can point to a parent
 * whose level decides whether it is shown.
 */
using System.Collections;
public class PlayerSkillData_bw: GameDataBase_bw
{
    private static int Max_Skill_Level = 80;

    public int skillUIPos = -1;//UI位置
    public int _skillLevel;
    public int _skillEquipPosition = -1;
    private PlayerSkillData_bw _skillParent = null;
    public bool _ifSkillLock = true;

    public int GetSkillUitimateType()
    {
        int uitimate = (int)GetExlRowField(ExlField_Skill.Sk_Uitimate);
        return uitimate;
    }

    public int GetNextLevelUpHonor()
    {
        int honor = (int)GetExlRowField(ExlField_Skill.Cost_Honor);
        return (int)ExlDataMgr.Strong.GetField(GetSkillLevelMoneyOrHonor(), ExlField_Strong.ExploitField(honor));
    }


    public int GetNextLevelUpMoney()
    {
        int money = (int)GetExlRowField(ExlField_Skill.Cost_Money);
        return (int)ExlDataMgr.Strong.GetField(GetSkillLevelMoneyOrHonor(), ExlField_Strong.SkillMoneyField(money));
    }

    public int GetSkillLevelMoneyOrHonor()
    {
        int levelUp = (int)GetExlRowField(ExlField_Skill.Levelup);
        // Integer maths: at level 9 with a Levelup of 40, (9+1)*80/40 gives 20, which the honor
        // and money getters pass to the Strong table along with a column picked from the skill's
        // cost field.
        return (_skillLevel + 1) * Max_Skill_Level / levelUp;
    }

    public bool SkillIconCanDisplay()
    {
        return ParentSkillUsable() && CanSkillUnlock();
    }

    public int GetSkillUpNeedRoleLevel()
    {
        int interval = (int)GetExlRowField(ExlField_Skill.Interval);
        // With an interval of 1 the next level needs role level equal to skill level + 1;
        // otherwise the unlock level plus interval per level, e.g. unlock 20, interval 3, level 2
        // needs 26.
        if (interval == 1) return _skillLevel + 1;

        return (LvLocksz() + interval * _skillLevel);
    }

    public bool SkillUpLimit()
    {
        return _skillLevel >= (int)GetExlRowField(ExlField_Skill.Levelup);
    }

    public int GetSelfRoleLevelNeeded()
    {
        // Before the unlock level is reached, the unlock level itself is reported as the
        // requirement.
        if (CanSkillUnlock()) return GetSkillUpNeedRoleLevel();
        return LvLocksz();
    }

    public bool CanSkillUnlock()
    {
        int lv = LvLocksz();
        return Game.ClientRoleInfo.role_level >= lv;
    }

    public int LvLocksz()
    {
        return (int)GetExlRowField(ExlField_Skill.UnLock);
    }

    public bool SkillUsable()
    {
        return _skillLevel > 0;
    }

    public bool ParentSkillUsable()
    {
        // A skill without a parent passes this check; with one, the parent must have a level above
        // zero.
        if (_skillParent != null)
        {
            return _skillParent.SkillUsable();
        }
        return true;
    }

    public string GetSkillIcon()
    {
        return (string)GetExlRowField(ExlField_Skill.Icon);
    }

    public string GetSkillDesc()
    {
        return (string)GetExlRowField(ExlField_Skill.Text);
    }

    public string GetSkillName()
    {
        return (string)GetExlRowField(ExlField_Skill.Name);
    }

    public int GetSkillId()
    {
        return (int)GetExlRowField(ExlField_Skill.Id);
    }

    public PlayerSkillData_bw Parent
    {
        get { return _skillParent; }
        set { _skillParent = value; }
    }
}

public class PlayerValidSkillData_bw
{
    public PlayerSkillData_bw skill;
    public ArrayList skillProfession = new ArrayList();
}
