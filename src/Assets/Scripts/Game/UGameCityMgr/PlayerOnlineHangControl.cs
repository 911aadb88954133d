/*
 * Starts the online-hang effect on the city player when hanging begins and stops it when hanging
 * is cancelled, listening to both game events while enabled. Assigning CityPlayer while
 * _OnlineHangLastTime is positive starts the effect at once. This way a hang that began before the
 * player was set is still shown.
 */
using UnityEngine;

/// <summary>
/// 主城在线挂机特效控制: 在线挂机开始时在 CityPlayer 身上播挂机特效, 结束时停止
/// </summary>
public class PlayerOnlineHangControl : MonoBehaviour
{
    public OnlineHangEffect_bw _Effect;     //挂机特效(空时取本节点上的)

    private Transform _CityPlayer;

    /// <summary>
    /// 主城里的主角(设置时若正在挂机则开始播放)
    /// </summary>
    public Transform CityPlayer
    {
        get { return _CityPlayer; }
        set
        {
            _CityPlayer = value;
            if (Singleton<Game>.Instance._OnlineHangLastTime > 0f)
            {
                OnHangBegin_bw();
            }
        }
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.OnlineHangBeginEvt += OnHangBegin_bw;
        Singleton<Game>.Instance.CancelOnlineHangEvt += OnHangEnd_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnlineHangBeginEvt -= OnHangBegin_bw;
        Singleton<Game>.Instance.CancelOnlineHangEvt -= OnHangEnd_bw;
    }

    void OnHangBegin_bw()
    {
        if (_CityPlayer == null)
        {
            return;
        }
        if (_Effect == null)
        {
            // This is the same lazy lookup as the level-up control: the first OnlineHangEffect_bw
            // among the children, inactive ones included, is kept once found.
            OnlineHangEffect_bw[] effects = GetComponentsInChildren<OnlineHangEffect_bw>(true);
            _Effect = effects.Length > 0 ? effects[0] : null;
        }
        if (_Effect != null)
        {
            _Effect.gameObject.SetActive(true);
            _Effect.PlayEffectAnimation_bw(_CityPlayer);
        }
    }

    void OnHangEnd_bw()
    {
        // If no effect was ever found or started, there is nothing to stop.
        if (_Effect != null)
        {
            _Effect.StopEffectAnimation_bw();
        }
    }
}
