/*
 * Plays the level-start Ready effect once through a given EffectMgr_bw at the camera's centre, and
 * keeps that effect on the camera while it runs. Play_bw stores the manager, Update re-centres it
 * every frame while Working is true, and DestoryAll stops it if it is still running, drops the
 * reference and destroys this host object.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// 关卡开始的"Ready"动画: 用特效管理器在镜头中央播放一次
/// </summary>
public class BattlePlayReady_bw : MonoBehaviour
{
    /// <summary>Ready动画资源名(战斗加载时预先下载)</summary>
    public static string _battleReadyName = "SpecialEffects/BattleReady";

    private EffectMgr_bw _effectMgr;
    private Camera2D _camera2D;

    public void Play_bw(EffectMgr_bw effectMgr)
    {
        _effectMgr = effectMgr;
        if (_effectMgr == null)
        {
            return;
        }
        Vector3 pos = GetCenter_bw();
        _effectMgr.PlayEffectAnimation_bw(_battleReadyName, 0f, 1, 1, pos.x, pos.y);
    }

    /// <summary>
    /// Finds the object named Camera2D once and caches its component; if there is none, the host's
    /// own position is used as the centre.
    /// </summary>
    private Vector3 GetCenter_bw()
    {
        if (_camera2D == null)
        {
            GameObject obj = GameObject.Find("Camera2D");
            if (obj != null) _camera2D = obj.GetComponent<Camera2D>();
        }
        return _camera2D != null ? _camera2D.transform.position : transform.position;
    }

    private void Update()
    {
        // 播放期间跟随镜头
        if (_effectMgr != null && _effectMgr.Working)
        {
            Vector3 center = GetCenter_bw();
            // Only x and y follow the camera; the effect keeps its own z.
            Vector3 pos = _effectMgr.transform.position;
            pos.x = center.x;
            pos.y = center.y;
            _effectMgr.transform.position = pos;
        }
    }

    public void DestoryAll()
    {
        if (_effectMgr != null && _effectMgr.Working)
        {
            _effectMgr.Stop_bw();
        }
        _effectMgr = null;
        Destroy(gameObject);
    }
}
