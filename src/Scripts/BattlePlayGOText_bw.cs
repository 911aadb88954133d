/*
 * Shows the GO marker and makes it blink every frame in Update, from the time GOTextPlay starts it
 * until GOTextStop hides it.
 */
using UnityEngine;

/// <summary>
/// 关卡清完后提示向右前进的"GO"标志, 闪烁直到下一批怪出现
/// </summary>
public class BattlePlayGOText_bw : MonoBehaviour
{
    public UIWidget _goWidget;
    /// <summary>闪烁周期(秒)</summary>
    public float _blinkTime = 0.6f;

    private bool _working;
    private float _time;

    public bool Working
    {
        get { return _working; }
    }

    public void GOTextPlay()
    {
        _working = true;
        _time = 0;
        gameObject.SetActive(true);
        if (_goWidget != null)
        {
            _goWidget.alpha = 1f;
        }
    }

    public void GOTextStop()
    {
        _working = false;
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (_working && _goWidget != null && _blinkTime > 0)
        {
            _time += Time.deltaTime;
            float t = Mathf.Repeat(_time, _blinkTime) / _blinkTime;
            // The phase runs from 0 to 1 in each period; alpha is 1 - t below 0.5 and t above it,
            // so it dips to 0.5 in mid-period and climbs back to 1. A phase of 0.25 gives 0.75.
            _goWidget.alpha = t < 0.5f ? 1f - t : t;
        }
    }
}
