/*
 * Attack or skill button state. OnPress records presses and OnDisable clears them; Down reports a
 * press only while the button is enabled. A cooldown is stored as an end time based on Time.time,
 * and Update refreshes the fill mask and the countdown label every frame.
 */
using UnityEngine;

/// <summary>
/// 战斗攻击/技能按钮: 按住状态、技能图标、冷却遮罩
/// </summary>
public class AttackBtn_bw : MonoBehaviour
{
    public UISprite _icon;
    /// <summary>冷却遮罩, 填充比例为剩余冷却</summary>
    public UIFilledSprite _coolDownMask;
    public UILabel _coolDownLabel;
    public Color _disableColor = Color.gray;

    /// <summary>关卡中是否有此技能(没有时按钮一直隐藏)</summary>
    public bool _ifDisplay = true;

    private bool _down;
    private bool _enable = true;
    private float _coolDownTotal;
    private float _coolDownEnd;

    /// <summary>
    /// 按钮是否正被按住
    /// </summary>
    public bool Down
    {
        // A press on a disabled button is still recorded, so re-enabling it while held makes Down
        // true.
        get { return _down && _enable; }
    }

    public bool Enable
    {
        get { return _enable; }
        set
        {
            _enable = value;
            if (_icon != null)
            {
                _icon.color = value ? Color.white : _disableColor;
            }
        }
    }

    /// <summary>
    /// 剩余冷却时间(秒)
    /// </summary>
    public float CurrentCoolDownTime
    {
        // Example: SetCoolDown_bw(3) at time 10 sets the end to 13. At 11.2 the remaining time is
        // 1.8, the label shows "2", and the mask is 0.6.
        get { return Mathf.Max(0f, _coolDownEnd - Time.time); }
    }

    public void SetCoolDown_bw(float time)
    {
        // Negative times clamp to 0, which clears the cooldown and its mask.
        _coolDownTotal = Mathf.Max(0f, time);
        _coolDownEnd = Time.time + _coolDownTotal;
        UpdateCoolDown_bw();
    }

    /// <summary>
    /// 公共冷却: 剩余冷却不足time时延长到time
    /// </summary>
    public void SetPublicCoolDown_bw(float time)
    {
        // This only extends the cooldown. With 2 seconds left, a time of 1 changes nothing. With
        // 0.5 seconds left, it restarts at 1 with a total of 1.
        if (CurrentCoolDownTime < time)
        {
            SetCoolDown_bw(time);
        }
    }

    public void SetMainTexture_bw(string iconName)
    {
        if (_icon != null && iconName != null)
        {
            _icon.spriteName = iconName;
        }
    }

    private void OnPress(bool pressed)
    {
        _down = pressed;
    }

    private void OnDisable()
    {
        // A release that happens while disabled never reaches OnPress, so the flag is reset here.
        _down = false;
    }

    private void Update()
    {
        UpdateCoolDown_bw();
    }

    private void UpdateCoolDown_bw()
    {
        float remain = CurrentCoolDownTime;
        if (_coolDownMask != null)
        {
            // A total of 0 gives an empty mask instead of a division by zero.
            _coolDownMask.fillAmount = _coolDownTotal > 0 ? remain / _coolDownTotal : 0f;
        }
        if (_coolDownLabel != null)
        {
            _coolDownLabel.text = remain > 0 ? Mathf.CeilToInt(remain).ToString() : string.Empty;
        }
    }

    public void DestoryAll_bw()
    {
        _icon = null;
        _coolDownMask = null;
        _coolDownLabel = null;
        Destroy(gameObject);
    }
}
