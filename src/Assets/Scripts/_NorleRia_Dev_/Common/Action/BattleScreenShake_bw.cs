/*
 * Shakes the object this is attached to by adding a random offset in LateUpdate, after other
 * scripts have set its position. Shake_bw starts a run lasting _res._time seconds. Each frame the
 * last offset is removed before a new or held one is added, so offsets never build up.
 */
using UnityEngine;

/// <summary>
/// 战斗镜头(Camera2D)震动: 按ScreenShakeAsset在镜头位置上叠加随机偏移
/// </summary>
public class BattleScreenShake_bw : MonoBehaviour
{
    public ScreenShakeAsset _res;

    private float _beginTime;
    private float _nextShakeTime;
    private bool _shaking;
    private Vector3 _offset = Vector3.zero;
    private Vector3 _lastShake = Vector3.zero;

    /// <summary>
    /// 读取震屏资源
    /// </summary>
    public void LoadAsset(string name)
    {
        ScreenShakeAsset asset = Resources.Load(name, typeof(ScreenShakeAsset)) as ScreenShakeAsset;
        if (asset != null)
        {
            _res = asset;
        }
    }

    public void Shake_bw()
    {
        // A missing asset or a duration of zero or less leaves any current shake untouched.
        if (_res != null && _res._time > 0)
        {
            _beginTime = Time.time;
            _nextShakeTime = 0;
            _shaking = true;
        }
    }

    private void LateUpdate()
    {
        // 先去掉上一帧的偏移, 镜头跟随等逻辑的位置不受影响
        Vector3 pos = transform.position - _offset;
        _offset = Vector3.zero;
        if (_shaking && _res != null)
        {
            float t = Time.time - _beginTime;
            if (t >= _res._time)
            {
                _shaking = false;
            }
            else
            {
                if (Time.time >= _nextShakeTime)
                {
                    // With attenuation the strength fades linearly: halfway through, scale is 0.5,
                    // so a range of 0.2 gives offsets within ±0.1.
                    float scale = _res._attenuation ? 1f - t / _res._time : 1f;
                    _offset.x = Random.Range(-_res._range.x, _res._range.x) * scale;
                    _offset.y = Random.Range(-_res._range.y, _res._range.y) * scale;
                    // A frequency of 10 picks a new offset every 0.1 s; a frequency of zero or
                    // less picks one every frame.
                    _nextShakeTime = Time.time + (_res._frequency > 0 ? 1f / _res._frequency : 0f);
                }
                else
                {
                    // Between picks the previous offset is reapplied, so the shake holds still
                    // instead of snapping back.
                    _offset = _lastShake;
                }
            }
        }
        _lastShake = _offset;
        transform.position = pos + _offset;
    }
}
