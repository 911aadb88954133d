/*
 * Plays the level-up effect on the city player when the role levels up. It listens to the game's
 * level/exp event only while enabled.
 */
using UnityEngine;

/// <summary>
/// 主城升级特效控制: 主角升级时在 CityPlayer 头上播升级特效
/// </summary>
public class PlayerLevelUpCtrl : MonoBehaviour
{
    public LevelUpEffect_bw _Effect;    //升级特效(空时取本节点上的)

    private Transform _CityPlayer;

    /// <summary>
    /// 主城里的主角
    /// </summary>
    public Transform CityPlayer
    {
        get { return _CityPlayer; }
        set { _CityPlayer = value; }
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnRoleLevelExp_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnRoleLevelExp_bw;
    }

    void OnRoleLevelExp_bw(bool lvUp)
    {
        // Exp-only updates arrive with lvUp false and are ignored. Nothing plays until CityPlayer
        // has been assigned.
        if (!lvUp || _CityPlayer == null)
        {
            return;
        }
        if (_Effect == null)
        {
            // With no effect assigned, the first LevelUpEffect_bw among the children is used,
            // inactive ones included. It is kept in _Effect once found, so the search repeats only
            // while none exists.
            LevelUpEffect_bw[] effects = GetComponentsInChildren<LevelUpEffect_bw>(true);
            _Effect = effects.Length > 0 ? effects[0] : null;
        }
        if (_Effect != null)
        {
            _Effect.gameObject.SetActive(true);
            _Effect.PlayEffectAnimation_bw(_CityPlayer);
        }
    }
}
