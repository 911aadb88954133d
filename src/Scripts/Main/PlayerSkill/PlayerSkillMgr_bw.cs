/*
 * Builds the current profession's skill slots from the skill table and later applies the player's
 * levels and equip slots to them. Init filters rows by a profession bitmask, sorts them by skill
 * type, and fills fixed arrays for active and profession skills, a grid of passive groups, and
 * lists for trade-union and ultimate skills. In each passive group column 0 holds a root passive
 * and column 1 the passive that names it as parent. SetPlayerSkillData then finds the slot by id
 * and type, and the other methods look skills up by id, UI position or equip slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PlayerSkillMgr_bw
{
    /// <summary>
    /// These sizes fix the arrays below; Init fills them by bucket position, so more matching rows
    /// of one type than slots would throw IndexOutOfRangeException.
    /// </summary>
    public static readonly int Max_Skill_Count = 30;
    public static readonly int Max_Skill_Profession_Count = 10;
    public static readonly int Max_Skill_Passives_Group_Count = 22;
    public static readonly int Skill_Passive_Count_In_Group = 2;

    private PlayerSkillData_bw[] _skillList = new PlayerSkillData_bw[Max_Skill_Count];
    private PlayerSkillData_bw[] _skillProfessionList = new PlayerSkillData_bw[Max_Skill_Profession_Count];
    /// <summary>
    /// One row per passive group: [i,0] is the root passive and [i,1] its single dependent, whose
    /// Parent is [i,0].
    /// </summary>
    private PlayerSkillData_bw[ , ] _skillPassiveGroupList = new PlayerSkillData_bw[Max_Skill_Passives_Group_Count, Skill_Passive_Count_In_Group];
    private List<PlayerSkillData_bw> _tradeUnionSkillList = new List<PlayerSkillData_bw>();
    private List<PlayerSkillData_bw> _skillUitimateList = new List<PlayerSkillData_bw>();

    /// <summary>
    /// Clears all slots first, so calling it again for another profession rebuilds everything;
    /// returns false only when a dependent passive targets a group whose second slot is taken,
    /// leaving trade-union and ultimate skills unloaded.
    /// </summary>
    public bool Init(int roleProfession)
    {
        ClearSkillData();
        ExlData_bw skillExl = ExlDataMgr.Skills;

        ArrayList skillDbList = new ArrayList();
        ArrayList skillProfessionDbList = new ArrayList();
        ArrayList skillPassiveNoConntentList = new ArrayList();
        ArrayList skillPassiveConnentList = new ArrayList();
        ArrayList skillTradeUnionList = new ArrayList();
        ArrayList skillUitimateList = new ArrayList();

        for (int i = 0; i < skillExl.GetRowCount(); i++)
        {
            ExlRow_bw row = skillExl.GetRowByNum(i);
            int useProfession = (int)row.GetRowField(ExlField_Skill.UseProfession);
            // UseProfession is a bitmask with bit n for profession n: for profession 2 the tested
            // bit is 4, so a mask of 6 (binary 110) matches professions 1 and 2.
            if ((useProfession & (1 << roleProfession)) == 0)
            {
                continue;
            }

            int skillType = (int)row.GetRowField(ExlField_Skill.Skill_Type);
            switch (skillType)
            {
                case (int)SkillType.SkillTypeList:
                    skillDbList.Add(row);
                    break;
                case (int)SkillType.SkillTypeProfession:
                    skillProfessionDbList.Add(row);
                    break;
                case (int)SkillType.SkillTypePassive:
                    string contact = row.GetRowField(ExlField_Skill.Relationship).ToString();
                    // A passive whose Relationship list contains 0 has no parent and becomes a
                    // group root; every other passive is treated as a dependent.
                    if (ContainsContactSkillId(contact, 0))
                    {
                        skillPassiveNoConntentList.Add(row);
                    }
                    else
                    {
                        skillPassiveConnentList.Add(row);
                    }
                    break;
                case (int)SkillType.SkillTypePassiveTradeUnion:
                    skillTradeUnionList.Add(row);
                    break;
                case (int)SkillType.SkillTypeUitimate:
                    skillUitimateList.Add(row);
                    break;
            }
        }

        for (int i = 0; i < skillDbList.Count; i++)
        {
            AddSkillList((ExlRow_bw)skillDbList[i], i);
        }

        for (int i = 0; i < skillProfessionDbList.Count; i++)
        {
            AddSkillProfession((ExlRow_bw)skillProfessionDbList[i], i);
        }

        // Roots are placed before dependents because the parent lookup below only scans column 0
        // of the grid.
        for (int i = 0; i < skillPassiveNoConntentList.Count; i++)
        {
            AddSkillPassiveNoConnent((ExlRow_bw)skillPassiveNoConntentList[i], i);
        }

        for (int i = 0; i < skillPassiveConnentList.Count; i++)
        {
            string contact = ((ExlRow_bw)skillPassiveConnentList[i]).GetRowField(ExlField_Skill.Relationship).ToString();
            // The parent id is the number before the first ';'; a dependent whose parent is not
            // among this profession's roots is skipped.
            int parentSkillId = Convert.ToInt32(contact.Split(';')[0]);
            int parentIndex = GetSkillPassiveIndexById(parentSkillId);
            if (parentIndex == -1)
            {
                continue;
            }
            if (!AddSkillPassiveConnent((ExlRow_bw)skillPassiveConnentList[i], parentIndex))
            {
                return false;
            }
        }

        for (int i = 0; i < skillTradeUnionList.Count; i++)
        {
            AddSkillTradeUnionList((ExlRow_bw)skillTradeUnionList[i], i);
        }
        for (int i = 0; i < skillUitimateList.Count; i++)
        {
            AddSkillUitimateList((ExlRow_bw)skillUitimateList[i], i);
        }
        return true;
    }

    public void SetPlayerSkillData(int skillId, int skillLevel, int equipPosition)
    {
        // The table row is looked up with the skill id; an id with no row is ignored.
        ExlRow_bw row = ExlDataMgr.Skills.GetRowByIndex(skillId);

        if (row == null)
        {
            return;
        }

        int skillType = (int)row.GetRowField(ExlField_Skill.Skill_Type);
        PlayerSkillData_bw data = null;
        switch (skillType)
        {
            // Each skill type is searched only in its own container, so the type from the table
            // row decides where the level lands.
            case (int)SkillType.SkillTypeList:
                data = GetSkillDataById(skillId);
                break;
            case (int)SkillType.SkillTypeProfession:
                data = GetSkillProfessionDataById(skillId);
                break;
            case (int)SkillType.SkillTypePassive:
                // The break leaves only the inner loop, so the scan goes on through all groups and
                // a later match would replace an earlier one.
                for (int i = 0; i < Max_Skill_Passives_Group_Count; i++)
                {
                    for (int j = 0; j < Skill_Passive_Count_In_Group; j++)
                    {
                        if(_skillPassiveGroupList[i, j] != null)
                        {
                            if (_skillPassiveGroupList[i, j].GetSkillId() == skillId)
                            {
                                data = _skillPassiveGroupList[i, j];
                                break;
                            }
                        }
                    }
                }
                break;
            case (int)SkillType.SkillTypePassiveTradeUnion:
                data = GetSkillTradeUnionDataById(skillId);
                break;
            case (int)SkillType.SkillTypeUitimate:
                data = GetSkillUitimateDataById(skillId);
                break;
        }

        // Skills that Init did not load for this profession find no slot and are ignored; a found
        // skill is also marked unlocked.
        if (data != null)
        {
            data._skillLevel = skillLevel;
            data._ifSkillLock = false;
            data._skillEquipPosition = equipPosition;
        }
    }

    private bool AddSkillPassiveConnent(ExlRow_bw data, int index)
    {
        // Only one dependent fits per group; a second one for the same root returns false and
        // stops Init.
        if (_skillPassiveGroupList[index, 1] == null)
        {
            PlayerSkillData_bw skillData = new PlayerSkillData_bw();
            skillData.skillUIPos = int.Parse(data.GetRowField(ExlField_Skill.Skill_P).ToString());
            skillData._ifSkillLock = false;
            skillData.InitExlData(data);
            // Linking the root lets ParentSkillUsable show this passive only once the root has a
            // level above zero.
            skillData.Parent = _skillPassiveGroupList[index, 0];
            _skillPassiveGroupList[index, 1] = skillData;
            return true;
        }
        return false;
    }

    private void AddSkillPassiveNoConnent(ExlRow_bw data, int index)
    {
        PlayerSkillData_bw skillData = new PlayerSkillData_bw();
        skillData.skillUIPos = int.Parse(data.GetRowField(ExlField_Skill.Skill_P).ToString());
        // Passive skills start unlocked here, while the other skill kinds keep the default locked
        // state until SetPlayerSkillData.
        skillData._ifSkillLock = false;
        skillData.InitExlData(data);
        skillData.Parent = null;
        _skillPassiveGroupList[index, 0] = skillData;
    }

    private void AddSkillProfession(ExlRow_bw data, int index)
    {
        PlayerSkillData_bw skillData = new PlayerSkillData_bw();
        skillData.skillUIPos = int.Parse(data.GetRowField(ExlField_Skill.Skill_P).ToString());
        skillData.InitExlData(data);
        _skillProfessionList[index] = skillData;
    }

    private void AddSkillList(ExlRow_bw data, int index)
    {
        PlayerSkillData_bw skillData = new PlayerSkillData_bw();
        skillData.skillUIPos = int.Parse(data.GetRowField(ExlField_Skill.Skill_P).ToString());
        skillData.InitExlData(data);
        _skillList[index] = skillData;
    }

	private void AddSkillTradeUnionList(ExlRow_bw data, int index)
	{
        PlayerSkillData_bw skillData = new PlayerSkillData_bw();
        skillData.InitExlData(data);
        // Trade-union and ultimate skills are appended in table order and are found later by id,
        // not by position.
        _tradeUnionSkillList.Add(skillData);
	}

	private void AddSkillUitimateList(ExlRow_bw data, int index)
	{
        PlayerSkillData_bw skillData = new PlayerSkillData_bw();
        skillData.InitExlData(data);
        _skillUitimateList.Add(skillData);
	}

    /// <summary>
    /// Resets every slot to null so no skill from a previous profession survives a new Init.
    /// </summary>
    private void ClearSkillData()
    {
        for (int i = 0; i < Max_Skill_Count; i++)
        {
            _skillList[i] = null;
        }

        for (int i = 0; i < Max_Skill_Profession_Count; i++)
        {
            _skillProfessionList[i] = null;
        }

        for (int i = 0; i < Max_Skill_Passives_Group_Count; i++)
        {
            for (int j = 0; j < Skill_Passive_Count_In_Group; j++)
            {
                _skillPassiveGroupList[i, j] = null;
            }
        }

		_tradeUnionSkillList.Clear();

		_skillUitimateList.Clear();
    }

    private bool ContainsContactSkillId(string contact, int id)
    {
        // Relationship is read as comma-separated ids; a part that is not an integer makes
        // Convert.ToInt32 throw, and the first part equal to id returns true.
        string[] contactSkillsStr = contact.Split(',');
        if (contactSkillsStr.Length == 0)
        {
            return false;
        }
        foreach (string str in contactSkillsStr)
        {
            int skillID = Convert.ToInt32(str);
            if (skillID == id)
            {
                return true;
            }
        }

        return false;
    }

    public bool IfSkillEquipFull()
    {
        int iEquipSkillCount = 0;
        for (int i = 0; i < Max_Skill_Count; i++)
        {
            PlayerSkillData_bw skill = _skillList[i];
            if (skill == null)
            {
                continue;
            }

            if (skill._skillEquipPosition != -1)
            {
                iEquipSkillCount++;
            }
        }

        // Counts active skills with any equip position other than -1 and reports full only when
        // that count equals the value of MainSkillButtonOnXuLie.XuLieSkillButton4.
        return iEquipSkillCount == (int)MainSkillButtonOnXuLie.XuLieSkillButton4;
    }
    
    /// <summary>
    /// Builds one entry per active skill not marked SkillNotValid, attaching each usable profession
    /// skill whose Relationship lists that active skill's id.
    /// </summary>
    public ArrayList GetValidSkillList()
    {
        ArrayList validList = new ArrayList();
        for (int i = 0; i < Max_Skill_Count; i++)
        {
            PlayerSkillData_bw skill = _skillList[i];
            if (skill == null || skill._skillEquipPosition == (int)SkillEquipPosition.SkillNotValid)
            {
                continue;
            }
            PlayerValidSkillData_bw validSkillData = new PlayerValidSkillData_bw();
            validSkillData.skill = skill;

            for (int j = 0; j < Max_Skill_Profession_Count; j++)
            {
                PlayerSkillData_bw subSkill = _skillProfessionList[j];
                if(subSkill == null || !subSkill.SkillUsable())
                {
                    continue;
                }
                ExlRow_bw row = ExlDataMgr.Skills.GetRowByIndex(subSkill.GetSkillId());
                string contact = (string)row.GetRowField(ExlField_Skill.Relationship);

                // A profession skill can list several active skills, so it may be attached to more
                // than one entry; the Contains check only stops duplicates within one entry.
                if (ContainsContactSkillId(contact, skill.GetSkillId()))
                {
                    if (!validSkillData.skillProfession.Contains(subSkill))
                    {
                        validSkillData.skillProfession.Add(subSkill);
                    }
                }
            }
            validList.Add(validSkillData);
        }
        return validList;
    }

    private PlayerSkillData_bw GetContactSkillDataById(int id)
    {
        PlayerSkillData_bw skillData = GetSkillDataById(id);
        if (skillData != null)
        {
            return skillData;
        }
        skillData = GetSkillProfessionDataById(id);
        if (skillData != null)
        {
            return skillData;
        }
        return null;
    }

    /// <summary>
    /// Active skills are searched before profession skills, and the first match on UI position
    /// wins.
    /// </summary>
    public PlayerSkillData_bw GetSkillDataByPosition(int p)
    {
        if (_skillList != null)
        {
            for (int i = 0; i < _skillList.Length; i++)
            {
                PlayerSkillData_bw t = _skillList[i];
                if (t != null && t.skillUIPos == p) return t;
            }
        }
        if (_skillProfessionList != null)
        {
            for (int i = 0; i < _skillProfessionList.Length; i++)
            {
                PlayerSkillData_bw t = _skillProfessionList[i];
                if (t != null && t.skillUIPos == p) return t;
            }
        }
        return null;
    }

    public PlayerSkillData_bw GetSkillPassiveDataByPosition(int p)
    {
        if(_skillPassiveGroupList != null)
        {
            // foreach over a two-dimensional array visits [0,0], [0,1], [1,0] and so on, so a root
            // is checked before its dependent.
            foreach(PlayerSkillData_bw t in _skillPassiveGroupList)
            {
                if (t != null && t.skillUIPos == p) return t;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches only active skills; passing -1 returns the first one that is not equipped.
    /// </summary>
    public PlayerSkillData_bw GetEquipSkillDataByPosition(int p)
    {
        if (_skillList != null)
        {
            for (int i = 0; i < _skillList.Length; i++)
            {
                PlayerSkillData_bw t = _skillList[i];
                if (t != null && t._skillEquipPosition == p) return t;
            }
        }
        return null;
    }

    private PlayerSkillData_bw GetSkillDataById(int id)
    {
        int index = GetSkillIndexById(id);
        if (index != -1)
        {
            return _skillList[index];
        }
        return null;
    }

    /// <summary>
    /// Returns the array index of the first active skill with that id, or -1 when none matches;
    /// GetSkillDataById turns -1 into null.
    /// </summary>
    private int GetSkillIndexById(int id)
    {
        for (int i = 0; i < Max_Skill_Count; i++)
        {
            PlayerSkillData_bw skill = _skillList[i];
            if (skill != null && skill.GetSkillId() == id)
            {
                return i;
            }
        }
        return -1;
    }

    private PlayerSkillData_bw GetSkillProfessionDataById(int id)
    {
        int index = GetSkillProfessionIndexById(id);
        if (index != -1)
        {
            return _skillProfessionList[index];
        }
        return null;
    }

    private int GetSkillProfessionIndexById(int id)
    {
        for (int i = 0; i < Max_Skill_Profession_Count; i++)
        {
            if (_skillProfessionList[i] != null && _skillProfessionList[i].GetSkillId() == id)
            {
                return i;
            }
        }
        return -1;
    }

    private PlayerSkillData_bw GetSkillPassiveDataById(int Id)
    {
        int index = GetSkillPassiveIndexById(Id);
        if (index != -1)
        {
            return _skillPassiveGroupList[index, 0];
        }
        return null;
    }

    /// <summary>
    /// Only column 0 is searched, so only root passives can be found as parents.
    /// </summary>
    private int GetSkillPassiveIndexById(int Id)
    {
        for (int i = 0; i < Max_Skill_Passives_Group_Count; i++)
        {
            if (_skillPassiveGroupList[i, 0] != null && _skillPassiveGroupList[i, 0].GetSkillId() == Id)
            {
                return i;
            }
        }
        return -1;
    }


    public PlayerSkillData_bw GetSkillTradeUnionDataById(int Id)
    {
        int index = GetSkillTradeUnionIndexById(Id);
        if (index != -1)
        {
            return _tradeUnionSkillList[index];
        }
        return null;
    }

    /// <summary>
    /// Returns the internal list itself, so changes made by callers affect this manager.
    /// </summary>
    public List<PlayerSkillData_bw> SkillUitimateList
    {
        get { return _skillUitimateList; }
    }

    private int GetSkillTradeUnionIndexById(int Id)
    {
        for (int i = 0; i < _tradeUnionSkillList.Count; i++)
        {
            if (_tradeUnionSkillList[i] != null && _tradeUnionSkillList[i].GetSkillId() == Id)
            {
                return i;
            }
        }
        return -1;
    }


    public PlayerSkillData_bw GetSkillUitimateDataById(int Id)
    {
        int index = GetSkillUitimateIndexById(Id);
        if (index != -1)
        {
            return _skillUitimateList[index];
        }
        return null;
    }

    private int GetSkillUitimateIndexById(int Id)
    {
        for (int i = 0; i < _skillUitimateList.Count; i++)
        {
            if (_skillUitimateList[i] != null && _skillUitimateList[i].GetSkillId() == Id)
            {
                return i;
            }
        }
        return -1;
    }
}
