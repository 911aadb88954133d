/*
 * Drives one skill slot icon. The slot holds a PlayerSkillData_bw and, when clicked, passes that
 * data and the slot's local position to SkillUpInfoMgr_bw. The page managers fill slots through
 * three setters: one for equipped slots, one for library slots (lock icon, dimming by level,
 * upgrade arrow) and one for empty slots.
 */
using UnityEngine;

public class SkillItemMgr_bw : MonoBehaviour
{
    private PlayerSkillData_bw _playerSkillData = null;
    public SkillUpInfoMgr_bw _infoMgr = null;
    public UISprite _icon, _lockIcon;
    public GameObject _arrow;

    /// <summary>
    /// These static colours are shared by every slot. Unlearned or empty skills are tinted 25%
    /// grey.
    /// </summary>
    public static Color _defauteColor = Color.white, _unactiveColor = new Color(0.25f, 0.25f, 0.25f, 1f);
    public static string _defaultSprite = "diban01";

    public void OnChooseButton()
    {
        // Slots without data or without an info manager ignore clicks.
        if (_playerSkillData != null && _infoMgr != null)
        {
            _infoMgr.SetPlayerSkillData(_playerSkillData, transform.localPosition);
        }
    }

    public void OnClick()
    {
        OnChooseButton();
    }

    /// <summary>
    /// Clearing the data also makes later clicks on this slot do nothing.
    /// </summary>
    public void SetDefaultEquipSkillData()
    {
        _icon.spriteName = _defaultSprite;
        _playerSkillData = null;
    }

    /// <summary>
    /// Passing null clears the reference but leaves the previous icon sprite in place.
    /// </summary>
    public void SetEquipSkillData(PlayerSkillData_bw data)
    {
        _playerSkillData = data;
        if (data != null)
        {
            _icon.spriteName = data.GetSkillIcon();
        }
    }

    public PlayerSkillData_bw PlayerSkillData
    {
        get { return _playerSkillData; }
    }

    // 设置技能库中的各个技能的图标，外观
    public void SetActiveSkillData(PlayerSkillData_bw data)
    {
        _playerSkillData = data;
        if (data != null)
        {
            // A skill whose icon cannot be displayed shows the lock and the default sprite instead
            // of its own icon.
            bool canDisplay = data.SkillIconCanDisplay();
            if (canDisplay)
            {
                if (_lockIcon != null)
                {
                    _lockIcon.gameObject.active = false;
                }
                _icon.spriteName = data.GetSkillIcon();
            }
            else
            {
                if (_lockIcon != null)
                {
                    _lockIcon.gameObject.active = true;
                }
                _icon.spriteName = _defaultSprite;
            }
            // Level 0 skills are dimmed even when their icon is displayable.
            _icon.color = data._skillLevel > 0 ? _defauteColor : _unactiveColor;



            // Slots without an arrow stop here, after the icon and colour are set.
            if (_arrow == null)
                return;

            // The arrow needs the role level to reach the higher of the two thresholds. Example:
            // 10 and 15 give 15, so role level 15 shows the arrow and 14 hides it.
            int heighest = Mathf.Max(data.LvLocksz(), data.GetSelfRoleLevelNeeded());
            if (canDisplay && Game.ClientRoleInfo.role_level >= heighest)
            {
                _arrow.SetActiveRecursively(true);
            }
            else
            {
                _arrow.SetActiveRecursively(false);
            }
        }
    }
    // 设置被动技能的 各个技能的图标
    public void SetUnActiveSkillCell()
    {
        // Only the icon and lock change; _playerSkillData and the arrow are left as they were.
        _icon.spriteName = _defaultSprite;
        _icon.color = _unactiveColor;

        if (_lockIcon != null)
        {
            _lockIcon.gameObject.SetActiveRecursively(true);
        }
    }
}
