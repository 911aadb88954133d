/*
 * Manages the passive skill page, whose slots are arranged in groups. Each slot pairs a
 * SkillItemMgr_bw with an optional arrow sprite and a position in the player's passive skill list.
 * OnEnable refreshes all slots, selects the first one and subscribes to three Game events, and
 * OnDisable removes the same three handlers. Refresh fills each slot that has passive data,
 * colours its arrow and then refreshes the shared SkillUpInfoMgr_bw.
 */
using UnityEngine;

[System.Serializable]
public class SkillPassiveDataUnit_bw
{
    /// <summary>
    /// 技能选择箭头
    /// </summary>
    public UISprite _arrow;

    /// <summary>
    /// 技能面板管理
    /// </summary>
    public SkillItemMgr_bw _itemMgr;
    /// <summary>
    /// 该技能在技能类里所对应的X坐标
    /// </summary>
    public int _position = -1;
}

[System.Serializable]
public class SkillPassiveDataGroupUnit_bw
{
    /// <summary>
    /// 该组内的技能长度
    /// </summary>
    public SkillPassiveDataUnit_bw[] _skillPassiveDataUnit;
}


public class SkillPassiveUIPageMgr_bw : MonoBehaviour
{
    public SkillPassiveDataGroupUnit_bw[] _skillPassiveDataGroupUnitList;
    public SkillUpInfoMgr_bw _skillUpInfpMgr = null;
    public UILabel _VIPInfoLbl;

    public static Color DarkColor = new Color(0.25f, 0.25f, 0.25f, 1f);
    public static Color DefaultColor = Color.white;

    private void OnEnable()
    {
        // Runs before subscribing, so the page is filled at once. It needs at least one group
        // holding at least one slot.
        PlayerEnterHandler_bw();
        Singleton<Game>.Instance.UpdateSkillDataEvt += SkillDataUpdateHandler_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += PlayerLevelUpChangeHandler_bw;
        Singleton<Game>.Instance.ProcessEnterEvt += PlayerEnterHandler_bw;
        // The VIP line is shown only when the count is positive; the count is formatted into the
        // GC_Text_9468 text.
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

    private void OnDisable()
    {
        Singleton<Game>.Instance.UpdateSkillDataEvt -= SkillDataUpdateHandler_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= PlayerLevelUpChangeHandler_bw;
        Singleton<Game>.Instance.ProcessEnterEvt -= PlayerEnterHandler_bw;
    }

    /// <summary>
    /// 技能刷新
    /// </summary>
    /// <param name="skill_index"></param>
    private void SkillDataUpdateHandler_bw(int skill_index)
    {
        Refresh();
    }

    private void PlayerLevelUpChangeHandler_bw(bool levelup)
    {
        // Only a change flagged as a level-up redraws the page.
        if (levelup)
        {
            Refresh();
        }
    }

    private void PlayerEnterHandler_bw()
    {
        Refresh();
        // Simulates a click on the first slot so that the info panel shows that skill.
        // DontRequireReceiver avoids an error when no receiver exists.
        _skillPassiveDataGroupUnitList[0]._skillPassiveDataUnit[0]._itemMgr.gameObject.SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
    }

    private void Refresh()
    {
        for (int i = 0; i < _skillPassiveDataGroupUnitList.Length; i++)
        {
            SkillPassiveDataGroupUnit_bw setMgr = _skillPassiveDataGroupUnitList[i];
            for (int j = 0; j < setMgr._skillPassiveDataUnit.Length; j++)
            {
                SkillPassiveDataUnit_bw mgr = setMgr._skillPassiveDataUnit[j];
                PlayerSkillData_bw data = Game.RoleSkillList.GetSkillPassiveDataByPosition(mgr._position);

                // 该技能不为空时
                if (data != null)
                {
                    mgr._itemMgr.SetActiveSkillData(data);
                    UISprite arrow = mgr._arrow;
                    if (arrow != null)
                    {
                        // The arrow is dimmed whenever the skill icon cannot be displayed.
                        arrow.color = data.SkillIconCanDisplay() ? DefaultColor : DarkColor;
                    }
                }
            }
        }
        // Runs after every slot is updated.
        _skillUpInfpMgr.Refresh();
    }
}
