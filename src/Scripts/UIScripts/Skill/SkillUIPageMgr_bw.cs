/*
 * Manages the active skill page. Library slots each pair a SkillItemMgr_bw with a position, and
 * equipped slots are addressed by their index in _equipSkillItemMgrList. OnEnable refreshes the
 * page, selects the first slot and subscribes to four Game events, and OnDisable removes the same
 * four handlers. Refresh fills library slots from GetSkillDataByPosition, then equipped slots from
 * GetEquipSkillDataByPosition, and then refreshes the shared SkillUpInfoMgr_bw.
 */
using UnityEngine;

[System.Serializable]
public class SkillDataUnit_bw
{
    /// <summary>
    /// 技能面板管理
    /// </summary>
    public SkillItemMgr_bw _itemMgr;
    /// <summary>
    /// 该技能在技能类里所对应的X坐标
    /// </summary>
    public int _position = -1;
}

public class SkillUIPageMgr_bw : MonoBehaviour
{
    public SkillDataUnit_bw[] _skillDataUnitList;
    public SkillItemMgr_bw[] _equipSkillItemMgrList;
    public SkillUpInfoMgr_bw _skillUpInfoMgr = null;
    public UILabel _VIPInfoLbl;

    private void OnDisable()
    {
        Singleton<Game>.Instance.UnloadSkillEvt -= PlayerSkillUnloadHandler_bw;
        Singleton<Game>.Instance.UpdateSkillDataEvt -= PlayerSkillDataUpdateHandler_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= PlayerLevelUpChangHandler_bw;
        Singleton<Game>.Instance.ProcessEnterEvt -= PlayerEnterHandler_bw;
    }

    private void OnEnable()
    {
        // Fills the page and selects the first slot before any event can arrive;
        // _skillDataUnitList needs at least one entry.
        PlayerEnterHandler_bw();
        Singleton<Game>.Instance.UnloadSkillEvt += PlayerSkillUnloadHandler_bw;
        Singleton<Game>.Instance.UpdateSkillDataEvt += PlayerSkillDataUpdateHandler_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += PlayerLevelUpChangHandler_bw;
        Singleton<Game>.Instance.ProcessEnterEvt += PlayerEnterHandler_bw;
        int vipAdd = Game.VipMgr.CanClearSkillCD;
        if (vipAdd > 0)
        {
            _VIPInfoLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9468), Game.VipMgr.CanClearSkillCD);
            _VIPInfoLbl.gameObject.SetActive(true);
        }
        else
        {
            _VIPInfoLbl.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns _position - 1 for the first slot holding the skill, or -1 if none does. The result
    /// indexes _skillDataUnitList, so it matches the right slot only when positions are 1-based and
    /// the list is ordered by position. Example: position 3 gives index 2.
    /// </summary>
    int GetSkillIndexById(int skillId)
    {
        foreach (SkillDataUnit_bw unit in _skillDataUnitList)
        {
            int itemId = unit._itemMgr.PlayerSkillData.GetSkillId();
            if (itemId == skillId)
                return unit._position - 1;
        }
        return -1;
    }

    private void PlayerSkillUnloadHandler_bw(int skillId)
    {
        int unloadIndex = GetSkillIndexById(skillId);
        if (unloadIndex != -1)
        {
            // Selects the slot of the unloaded skill before Refresh redraws the page.
            _skillDataUnitList[unloadIndex]._itemMgr.gameObject.SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
        }
        Refresh();
    }

    private void PlayerLevelUpChangHandler_bw(bool levelup)
    {
        if (levelup)
        {
            Refresh();
        }
    }

    private void PlayerSkillDataUpdateHandler_bw(int id)
    {
        Refresh();
    }

    private void PlayerEnterHandler_bw()
    {
        Refresh();
        _skillDataUnitList[0]._itemMgr.gameObject.SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
    }

    private void Refresh()
    {
        for (int i = 0; i < _skillDataUnitList.Length; i++)
        {
            SkillDataUnit_bw unit = _skillDataUnitList[i];
            if (unit._position != -1)
            {
                // A position with no skill gets the empty, dimmed cell.
                PlayerSkillData_bw data = Game.RoleSkillList.GetSkillDataByPosition(unit._position);
                if (data != null)
                {
                    unit._itemMgr.SetActiveSkillData(data);
                }
                else
                {
                    unit._itemMgr.SetUnActiveSkillCell();
                }
            }
        }
        for (int i = 0; i < _equipSkillItemMgrList.Length; i++)
        {
            // Equipped slot i asks for equip position i. Data whose _skillEquipPosition is -1 is
            // drawn as an empty cell, the same as no data.
            PlayerSkillData_bw data = Game.RoleSkillList.GetEquipSkillDataByPosition(i);
            if (data != null)
            {
                if (data._skillEquipPosition != -1)
                {
                    _equipSkillItemMgrList[i].SetActiveSkillData(data);
                }
                else
                {
                    _equipSkillItemMgrList[i].SetUnActiveSkillCell();
                }
            }
            else
            {
                _equipSkillItemMgrList[i].SetUnActiveSkillCell();
            }
        }
        // Runs after both the library and the equipped slots are updated.
        _skillUpInfoMgr.Refresh();
    }
}
