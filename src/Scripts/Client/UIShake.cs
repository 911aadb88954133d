/*
 * Shakes this node's local position at random, with an amplitude that shrinks to zero, then
 * restores it.
 */
using UnityEngine;

/// <summary>
/// 界面震动: Shake 后在 _Duration 秒内随机抖动本节点, 幅度逐渐减小, 结束回到原位
/// </summary>
public class UIShake : MonoBehaviour
{
    public float _Duration = 0.5f;  //震动时间
    public float _Range = 10f;      //最大偏移

    private Vector3 _Origin;
    private float _LeftTime;

    public void Shake()
    {
        // Calling this mid-shake keeps the stored origin and only restarts the timer, so a
        // displaced position never becomes home.
        if (_LeftTime <= 0f)
        {
            _Origin = transform.localPosition;
        }
        _LeftTime = _Duration;
    }

    void Update()
    {
        if (_LeftTime <= 0f)
        {
            return;
        }
        _LeftTime -= Time.deltaTime;
        if (_LeftTime <= 0f)
        {
            transform.localPosition = _Origin;
            return;
        }
        // The amplitude falls off in a straight line. With 0.5 s and a range of 10, at 0.25 s left
        // the offsets stay within ±5.
        float range = _Range * _LeftTime / _Duration;
        transform.localPosition = _Origin + new Vector3(Random.Range(-range, range), Random.Range(-range, range), 0f);
    }
}
