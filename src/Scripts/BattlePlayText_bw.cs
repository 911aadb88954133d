/*
 * Drives the dungeon objective labels. Each Display method chooses which of the time, kill and
 * escape labels are active and resets the counter text, and the Set methods then update that text
 * as play goes on. The kill and escape totals are stored by the Display methods and become the
 * denominator of later Set calls, so a Display call must come first.
 */
using UnityEngine;

/// <summary>
/// 副本玩法提示: 剩余时间、击杀数、逃跑数
/// </summary>
public class BattlePlayText_bw : MonoBehaviour
{
    public UILabel _timeLabel;
    public UILabel _attackLabel;
    public UILabel _escapeLabel;

    private int _attackTotal;
    private int _escapeTotal;

    /// <summary>
    /// 显示限时(秒)
    /// </summary>
    public void BattlePlayTimeDisplay_bw(float time)
    {
        Show_bw(_timeLabel, true);
        Show_bw(_attackLabel, false);
        Show_bw(_escapeLabel, false);
        SetBattlePlayTime_bw(time);
    }

    /// <summary>
    /// 显示限时(秒)和需击杀的怪物数
    /// </summary>
    public void BattlePlayTimeDisplay_bw(float time, int monsters)
    {
        BattlePlayTimeDisplay_bw(time);
        // With zero or negative monsters the kill label stays hidden, and _attackTotal keeps its
        // earlier value.
        if (monsters > 0)
        {
            _attackTotal = monsters;
            Show_bw(_attackLabel, true);
            SetBattlePlayAttackNum_bw(0);
        }
    }

    public void BattlePlayAttackDisplay_bw(int monsters)
    {
        _attackTotal = monsters;
        Show_bw(_timeLabel, false);
        Show_bw(_escapeLabel, false);
        Show_bw(_attackLabel, true);
        SetBattlePlayAttackNum_bw(0);
    }

    public void BattlePlayEscapeDisplay_bw(int monsters)
    {
        _escapeTotal = monsters;
        Show_bw(_timeLabel, false);
        Show_bw(_attackLabel, false);
        Show_bw(_escapeLabel, true);
        SetBattlePlayEscapeNum_bw(0);
    }

    /// <summary>
    /// 剩余时间, 显示为 分:秒
    /// </summary>
    public void SetBattlePlayTime_bw(float time)
    {
        if (_timeLabel != null)
        {
            // Rounds up and clamps at zero: 125.2 seconds becomes 126 and shows as 02:06, while a
            // negative time shows 00:00.
            int seconds = Mathf.CeilToInt(Mathf.Max(0f, time));
            _timeLabel.text = string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
        }
    }

    public void SetBattlePlayAttackNum_bw(int num)
    {
        if (_attackLabel != null)
        {
            // Kills above the total are clamped, so 12 kills of 10 show as 10/10; the escape count
            // is not clamped.
            _attackLabel.text = Mathf.Min(num, _attackTotal) + "/" + _attackTotal;
        }
    }

    public void SetBattlePlayEscapeNum_bw(int num)
    {
        if (_escapeLabel != null)
        {
            _escapeLabel.text = num + "/" + _escapeTotal;
        }
    }

    private void Show_bw(UILabel label, bool show)
    {
        if (label != null)
        {
            label.gameObject.SetActive(show);
        }
    }
}
