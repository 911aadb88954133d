/*
 * Counts consecutive hero hits. AddCombo_bw raises the count and records the time. Update fades
 * the label over the second half of _comboKeepTime and calls ResetCombo_bw once the full time has
 * passed without a new hit. DestroyAll_bw removes the whole object.
 */
using UnityEngine;

/// <summary>
/// 连击数显示: 主角每打中一次加一, 一段时间没打中或被打则清零
/// </summary>
public class BattlePlayComboText_bw : MonoBehaviour
{
    public UILabel _comboLabel;
    /// <summary>连击中断时间(秒)</summary>
    public float _comboKeepTime = 2f;

    private int _comboCount;
    private float _lastComboTime;

    public int ComboCount
    {
        get { return _comboCount; }
    }

    public int AddCombo_bw()
    {
        _comboCount++;
        _lastComboTime = Time.time;
        // The label appears only from the second hit on; a single hit is counted but not shown.
        if (_comboCount > 1 && _comboLabel != null)
        {
            _comboLabel.text = _comboCount.ToString();
            _comboLabel.alpha = 1f;
            _comboLabel.gameObject.SetActive(true);
        }
        return _comboCount;
    }

    public void ResetCombo_bw()
    {
        _comboCount = 0;
        if (_comboLabel != null)
        {
            _comboLabel.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (_comboCount > 0)
        {
            float t = Time.time - _lastComboTime;
            if (t >= _comboKeepTime)
            {
                ResetCombo_bw();
            }
            else if (_comboLabel != null && t > _comboKeepTime / 2f)
            {
                // Alpha falls linearly from 1 to 0 over the second half of the keep time: with a
                // keep time of 2, t = 1.5 gives (2 - 1.5) / 1 = 0.5.
                _comboLabel.alpha = (_comboKeepTime - t) / (_comboKeepTime / 2f);
            }
        }
    }

    public void DestroyAll_bw()
    {
        _comboLabel = null;
        Destroy(gameObject);
    }
}
