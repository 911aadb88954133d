/*
 * Joins one quest's table data with its client-side status and decides, from counters kept in
 * Game.QuestMgr, whether the quest can be accepted or finished. Each acceptance or finish factor
 * is checked by a test for its type. The test compares a QuestMgr counter, the role level, held
 * items or elapsed time against the factor's parameters. A quest passes only when every factor in
 * the list passes. QuestAccepted_bw stamps the accept time and asks QuestMgr to begin counting per
 * factor, QuestFinished_bw asks it to clear those counts, and the shown target text replaces a {n}
 * placeholder with progress such as (3/10).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Status starts as UnAccept. The factor lists, _target, _showTarget and _monsterKillNum used below
/// are not declared in this class.
/// </summary>
public class QuestPojo_bw : QuestBasePojo_bw
{
    /// <summary>
    /// Value of Time.time when QuestAccepted_bw ran; Time factors measure elapsed seconds from it.
    /// </summary>
    float _questAcceptTime;
    QuestStatus_bw _questStatus = QuestStatus_bw.UnAccept;

    /// <summary>
    /// Init must run first, because RefreshQuestTarget_bw reads _target and the finish factors.
    /// </summary>
    public QuestPojo_bw(int id)
    {
        Init(id);
        RefreshQuestTarget_bw();
    }

    #region read from db
    // 是否有对话
    public bool HaveDialog_bw(int npc, out int dialog)
    {
        // Returns the dialog ID of the first Dialog finish factor whose first parameter equals
        // npc, or sets -1 and returns false if no factor matches.
        foreach (QuestFactor_bw f in _finishFactorArrs)
        {
            if (f._factorType == QuestFactorType_bw.Dialog && f.QuestFactorParem1 == npc)
            {
                dialog = f.QuestFactorParem2;
                return true;
            }
        }
        dialog = -1;
        return false;
    }
    /// <summary>
    /// Matches a factor against this quest's finish factors of the same type. Most listed types
    /// compare only the first parameter, Dialog also compares the second, and types not listed
    /// never match.
    /// </summary>
    public bool HaveFinishFactor_bw(QuestFactor_bw factor)
    {
        foreach (var item in this._finishFactorArrs)
        {
            if (item._factorType != factor._factorType)
            {
                continue;
            }
            switch (factor._factorType)
            {
                case QuestFactorType_bw.MonsterKillNum:
                    if (factor.QuestFactorParem1 == item.QuestFactorParem1)
                    {
                        return true;
                    }
                    break;
                case QuestFactorType_bw.ScenePass:
                    if (factor.QuestFactorParem1 == item.QuestFactorParem1)
                    {
                        return true;
                    }
                    break;
                case QuestFactorType_bw.Dialog:
                    if (factor.QuestFactorParem1 == item.QuestFactorParem1 &&
                        factor.QuestFactorParem2 == item.QuestFactorParem2)
                    {
                        return true;
                    }
                    break;
                case QuestFactorType_bw.Strengthen:
                    if (factor.QuestFactorParem1 == item.QuestFactorParem1)
                    {
                        return true;
                    }
                    break;
                case QuestFactorType_bw.CultureFairy:
                    if (factor.QuestFactorParem1 == item.QuestFactorParem1)
                    {
                        return true;
                    }
                    break;
                case QuestFactorType_bw.Alchemy:
                    if (factor.QuestFactorParem1 == item.QuestFactorParem1)
                    {
                        return true;
                    }
                    break;
            }
        }
        return false;
    }
    /// <summary>
    /// Replaces the first {n} placeholder in daily target text with a progress string built from
    /// finish factor n. The placeholder is taken as exactly three characters with n a single digit
    /// from 1 to 9. For example, "Kill {1}", where factor 1 needs 10 kills and 4 are done, becomes
    /// "Kill (4/10)". Text without a brace is returned unchanged.
    /// </summary>
    string ParseDailyTarget_bw(string t)
    {
        string s = String.Empty;
        int curIdx = -1;
        int len = t.Length;
        string strResult = t;
        for (int i = 0; i < len; i++)
        {
            if (t[i] == '{')
            {
                curIdx = i + 1;
                // Remove(3) keeps the three characters starting at the brace, for example "{2}";
                // the brace must therefore have at least two characters after it.
                s = t.Substring(i).Remove(3);
                break;
            }
        }
        if (curIdx != -1)
        {
            // Subtracting 48, the character code of '0', turns the digit into its value, and
            // factor n sits at index n - 1.
            int n = Convert.ToInt32(t[curIdx]) - 48;
            QuestFactor_bw factor = _finishFactorArrs[n - 1];
            // Comparing hash codes of enum values compares their underlying values. An Acceptable
            // quest shows zero progress, with the second parameter as the goal for scene-pass and
            // kill factors and the first parameter for all others.
            if (Status.GetHashCode() == QuestStatus_bw.Acceptable.GetHashCode())
            {
                if (factor._factorType == QuestFactorType_bw.ScenePass || factor._factorType == QuestFactorType_bw.MonsterKillNum)
                {
                    string strRst = string.Format("({0}/{1})", 0, factor.QuestFactorParem2);
                    strResult = strResult.Replace(s, strRst);
                }
                else
                {
                    string strRst = string.Format("({0}/{1})", 0, factor.QuestFactorParem1);
                    strResult = strResult.Replace(s, strRst);
                }
            }
            else
            {
                // For other statuses, each type shows its QuestMgr counter capped at the goal, so
                // 12 done against a goal of 10 shows (10/10). Dialog and unlisted types leave
                // strRst null.
                string strRst = null;
                switch (factor._factorType)
                {
                    case QuestFactorType_bw.DragonPearl:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.DragonParelCount, factor.QuestFactorParem1),
                            factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Attribute:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.AttributeCount, factor.QuestFactorParem1),
                            factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.PetBeast:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.PetBeastCount, factor.QuestFactorParem1),
                            factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Egg:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.EggCount, factor.QuestFactorParem1),
                            factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Power:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.PowerCount, factor.QuestFactorParem1),
                            factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.CostDiamond:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.CostDiamondCount, factor.QuestFactorParem1),
                            factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.MonsterKillNum:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetKilledMonsterCount_bw(factor.QuestFactorParem1),
                            factor.QuestFactorParem2), factor.QuestFactorParem2);
                        break;
                    case QuestFactorType_bw.ScenePass:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetPassSceneCount_bw(factor.QuestFactorParem1),
                            factor.QuestFactorParem2), factor.QuestFactorParem2);
                        break;
                    case QuestFactorType_bw.ScenePassCount:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.ScenePassedCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Dialog:
                        break;
                    case QuestFactorType_bw.Strengthen:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.StrengthenCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Pvp:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.BattleVsPlayerCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.ArenaOrPvp:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.BattleVSPlayerOrAICount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Arena:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.ArenaCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Alchemy:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.AlchemyCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Equipment:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.EquipCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.SkillUp:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.SkillUpCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.SkillUpPassive:
                        strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.SkillUpPassiveCount,
                            factor.QuestFactorParem1), factor.QuestFactorParem1);
                        break;
                }
                // When strRst is null, String.Replace removes the placeholder, so a dialog target
                // shows without any progress text.
                strResult = strResult.Replace(s, strRst);
            }
        }
        return strResult;
    }
    /// <summary>
    /// Uses the same placeholder parsing as the daily variant, but renders only kill and scene-pass
    /// factors; for any other type the placeholder stays in the text. The kill progress string is
    /// also kept in _monsterKillNum.
    /// </summary>
    string ParseQuestTarget_bw(string t)
    {
        string s = null;
        int curIdx = -1;
        int len = t.Length;
        string strResult = t;
        for (int i = 0; i < len; i++)
        {
            if (t[i] == '{')
            {
                curIdx = i + 1;
                s = t.Substring(i).Remove(3);
                break;
            }
        }
        if (curIdx != -1)
        {
            int n = Convert.ToInt32(t[curIdx]) - 48;
            QuestFactor_bw factor = _finishFactorArrs[n - 1];
            string strRst = null;
            switch (factor._factorType)
            {
                case QuestFactorType_bw.MonsterKillNum:
                    strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetKilledMonsterCount_bw(factor.QuestFactorParem1),
                        factor.QuestFactorParem2), factor.QuestFactorParem2);
                    strResult = strResult.Replace(s, strRst);
                    // _monsterKillNum changes only when the referenced factor is a kill factor.
                    _monsterKillNum = strRst;
                    break;
                case QuestFactorType_bw.ScenePass:
                    strRst = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetPassSceneCount_bw(factor.QuestFactorParem1),
                        factor.QuestFactorParem2), factor.QuestFactorParem2);
                    strResult = strResult.Replace(s, strRst);
                    break;
            }
        }
        return strResult;
    }
    #endregion

    #region test quest whether can finish
    /// <summary>
    /// Dispatches a factor to the test for its type. None always passes. CultureFairy, the fairy
    /// skill and equip types, and unlisted types report false, so a quest listing one of them
    /// cannot pass that list.
    /// </summary>
    bool TestQuestFactor_bw(QuestFactor_bw factor)
    {
        bool bCanFinish = false;
        switch (factor._factorType)
        {
            case QuestFactorType_bw.None:
                bCanFinish = true;
                break;
            case QuestFactorType_bw.Strengthen:
                bCanFinish = TestStrengthenCount_bw(factor);
                break;
            case QuestFactorType_bw.CultureFairy:
                break;
            case QuestFactorType_bw.ScenePass:
                bCanFinish = TestScenePassed_bw(factor);
                break;
            case QuestFactorType_bw.ScenePassCount:
                bCanFinish = TestScenePassedCount_bw(factor);
                break;
            case QuestFactorType_bw.Alchemy:
                bCanFinish = CheckDivine(factor);
                break;
            case QuestFactorType_bw.LevelUp:
                bCanFinish = TestRoleLevel_bw(factor);
                break;
            case QuestFactorType_bw.Dialog:
                bCanFinish = TestTalked_bw(factor);
                break;
            case QuestFactorType_bw.MonsterKillNum:
                bCanFinish = TestMonsterKillCount_bw(factor);
                break;
            case QuestFactorType_bw.CostItem:
                bCanFinish = TestItemCount_bw(factor);
                break;
            case QuestFactorType_bw.Time:
                bCanFinish = TestQuestTime_bw(factor);
                break;
            case QuestFactorType_bw.SkillUp:
                bCanFinish = TestSkillUpCount_bw(factor);
                break;
            case QuestFactorType_bw.SkillUpPassive:
                bCanFinish = TestSkillUpPassiveCount_bw(factor);
                break;
            case QuestFactorType_bw.SkillUpFairy:
                break;
            case QuestFactorType_bw.SkillUpPassiveFairy:
                break;
            case QuestFactorType_bw.Equipment:
                bCanFinish = TestEquipCount_bw(factor);
                break;
            case QuestFactorType_bw.EquipmentFairy:
                break;
            case QuestFactorType_bw.Pvp:
                bCanFinish = TestBattleVSPlayerCount_bw(factor);
                break;
            case QuestFactorType_bw.Arena:
                bCanFinish = TestArenaCount_bw(factor);
                break;
            case QuestFactorType_bw.ArenaOrPvp:
                bCanFinish = TestBattleVSPlayerOrAICount_bw(factor);
                break;
            case QuestFactorType_bw.DragonPearl:
                bCanFinish = TestDragonParelCount_bw(factor);
                break;
            case QuestFactorType_bw.Attribute:
                bCanFinish = TestAttributeCount_bw(factor);
                break;
            case QuestFactorType_bw.PetBeast:
                bCanFinish = TestPetBeastCount_bw(factor);
                break;
            case QuestFactorType_bw.Egg:
                bCanFinish = TestEggCount_bw(factor);
                break;
            case QuestFactorType_bw.Power:
                bCanFinish = TestPowerCount_bw(factor);
                break;
            case QuestFactorType_bw.CostDiamond:
                bCanFinish = TestCostDiamondCount_bw(factor);
                break;
        }
        return bCanFinish;
    }
    /// <summary>
    /// Combines every finish factor with &amp;=, which runs each test even after one fails. A quest
    /// with no finish factors counts as finishable.
    /// </summary>
    public bool TestQuestCanFinish_bw()
    {
        bool b = true;
        foreach (QuestFactor_bw f in this._finishFactorArrs)
        {
            b &= TestQuestFactor_bw(f);
        }
        return b;
    }
    /// <summary>
    /// Returns the first LevelUp acceptance requirement that exceeds the role's level, or 0 if none
    /// does. For example, role level 12 with a requirement of 15 returns 15.
    /// </summary>
    public int GetNextAcceptableQuestLevel_bw()
    {
        int n = 0;
        foreach (QuestFactor_bw mfactor in _acceptFactorArrs)
        {
            if (mfactor._factorType == QuestFactorType_bw.LevelUp)
            {
                if (mfactor.QuestFactorParem1 > Game.ClientRoleInfo.role_level)
                {
                    n = mfactor.QuestFactorParem1;
                    break;
                }
            }
        }
        return n;
    }
    /// <summary>
    /// Combines the acceptance factors the same way; an empty list means the quest is acceptable.
    /// </summary>
    public bool TestQuestAcceptable_bw()
    {
        bool b = true;
        foreach (QuestFactor_bw mfactor in _acceptFactorArrs)
        {
            b &= TestQuestFactor_bw(mfactor);
        }
        return b;
    }
    /// <summary>
    /// Marks the quest finished and asks QuestMgr to clear the count for each finish factor.
    /// </summary>
    public void QuestFinished_bw()
    {
        _questStatus = QuestStatus_bw.Finished;
        foreach (QuestFactor_bw mfactor in _finishFactorArrs)
        {
            Game.QuestMgr.ClearQuestFactorCount_bw(mfactor);
        }
    }
    /// <summary>
    /// Stamps the accept time before counting begins, so Time factors measure from acceptance.
    /// </summary>
    public void QuestAccepted_bw()
    {
        _questAcceptTime = Time.time;
        _questStatus = QuestStatus_bw.Accepted;
        foreach (QuestFactor_bw mfactor in _finishFactorArrs)
        {
            Game.QuestMgr.BeginQuestFactorCount_bw(mfactor);
        }
    }
    /// <summary>
    /// Parses the raw _target each time, not the previous _showTarget, so every refresh shows
    /// current counts.
    /// </summary>
    public void RefreshDailyQuestTarget_bw()
    {
        _showTarget = ParseDailyTarget_bw(_target);
    }
    /// <summary>
    /// Non-daily variant; only kill and scene-pass progress is rendered.
    /// </summary>
    public void RefreshQuestTarget_bw()
    {
        _showTarget = ParseQuestTarget_bw(_target);
    }
    /// <summary>
    /// Each counter test passes once the matching QuestMgr counter reaches the goal in
    /// QuestFactorParem1; for example, 3 against a goal of 3 passes.
    /// </summary>
    private bool TestCostDiamondCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.CostDiamondCount >= factor.QuestFactorParem1;
    }
    private bool TestPowerCount_bw(QuestFactor_bw conditon)
    {
        return Game.QuestMgr.PowerCount >= conditon.QuestFactorParem1;
    }

    private bool TestAttributeCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.AttributeCount >= factor.QuestFactorParem1;
    }

    private bool TestPetBeastCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.PetBeastCount >= factor.QuestFactorParem1;
    }

    private bool TestEggCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.EggCount >= factor.QuestFactorParem1;
    }

    private bool TestDragonParelCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.DragonParelCount >= factor.QuestFactorParem1;
    }
    private bool TestBattleVSPlayerOrAICount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.BattleVSPlayerOrAICount >= factor.QuestFactorParem1;
    }

    private bool TestBattleVSPlayerCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.BattleVsPlayerCount >= factor.QuestFactorParem1;
    }

    private bool TestArenaCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.ArenaCount >= factor.QuestFactorParem1;
    }

    private bool TestEquipCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.EquipCount >= factor.QuestFactorParem1;
    }

    private bool TestSkillUpPassiveCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.SkillUpPassiveCount >= factor.QuestFactorParem1;
    }

    private bool TestSkillUpCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.SkillUpCount >= factor.QuestFactorParem1;
    }

    /// <summary>
    /// Passes only after strictly more than QuestFactorParem1 seconds since acceptance, so exactly
    /// at the limit it still fails. Before QuestAccepted_bw runs, the stamp is 0 and time counts
    /// from game start.
    /// </summary>
    private bool TestQuestTime_bw(QuestFactor_bw factor)
    {
        return Time.time - _questAcceptTime > factor.QuestFactorParem1;
    }

    /// <summary>
    /// The first parameter is the material ID and the second is the amount that must be held; only
    /// holding is checked, nothing is consumed here.
    /// </summary>
    private bool TestItemCount_bw(QuestFactor_bw factor)
    {
        if (Game.StockTake.GetMaterialItemNum_bw(factor.QuestFactorParem1) >= factor.QuestFactorParem2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The first parameter names the monster and the second is the required number of kills.
    /// </summary>
    bool TestMonsterKillCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.GetKilledMonsterCount_bw(factor.QuestFactorParem1) >= factor.QuestFactorParem2;
    }
    /// <summary>
    /// Passes when QuestMgr has recorded the dialog in the second parameter with the NPC in the
    /// first.
    /// </summary>
    bool TestTalked_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.GetNpcDialogId_bw(factor.QuestFactorParem1, factor.QuestFactorParem2);
    }
    /// <summary>
    /// Compares the role's current level with the level in the first parameter.
    /// </summary>
    private bool TestRoleLevel_bw(QuestFactor_bw factor)
    {
        return Game.ClientRoleInfo.role_level >= factor.QuestFactorParem1;
    }
    /// <summary>
    /// Alchemy factors are checked against AlchemyCount.
    /// </summary>
    private bool CheckDivine(QuestFactor_bw factor)
    {
        return Game.QuestMgr.AlchemyCount >= factor.QuestFactorParem1;
    }

    private bool TestScenePassedCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.ScenePassedCount >= factor.QuestFactorParem1;
    }

    /// <summary>
    /// Asks only whether the scene in the first parameter was passed; the count in
    /// QuestFactorParem2 is used only for the displayed progress.
    /// </summary>
    private bool TestScenePassed_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.PassedScene(factor.QuestFactorParem1);
    }
    private bool TestStrengthenCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.StrengthenCount >= factor.QuestFactorParem1;
    }
    #endregion

    #region id
    /// <summary>
    /// The setter writes the status directly, so no accept time is stamped and no counts begin or
    /// clear, unlike QuestAccepted_bw and QuestFinished_bw.
    /// </summary>
    public QuestStatus_bw Status
    {
        get { return _questStatus; }
        set { _questStatus = value; }
    }
    #endregion
}
