/*
 * Keeps one marker object per role id. Each marker is parented to this object and placed at the
 * tracked actor's GameObject position plus _Offset. Play creates the marker, Update repositions
 * every tracked marker each frame, and Stop removes and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 团战城里"交战中"的标记: Play 时在该玩家身上挂一个交战特效并每帧跟随, Stop 时去掉
/// </summary>
public class TeamBattlingMgr : MonoBehaviour
{
    public GameObject _BattlingPrefab;      //交战特效预设
    public Vector3 _Offset = new Vector3(0f, 120f, 0f);  //相对玩家的位置

    /// <summary>
    /// Keyed by role id. The pair holds the actor to follow and the marker instance that follows
    /// it.
    /// </summary>
    private Dictionary<long, KeyValuePair<ActorObjectPojo_bw, GameObject>> _Battlings = new Dictionary<long, KeyValuePair<ActorObjectPojo_bw, GameObject>>();

    public void Play(long roleId, ActorObjectPojo_bw po)
    {
        // A repeated Play for a role already tracked is ignored, so a role never gets a second
        // marker.
        if (po == null || _Battlings.ContainsKey(roleId))
        {
            return;
        }
        // Without a prefab, an empty GameObject named "Battling" is used. Tracking still runs, but
        // nothing visible is drawn.
        GameObject effect = _BattlingPrefab != null ? (GameObject)Instantiate(_BattlingPrefab) : new GameObject("Battling");
        effect.transform.parent = transform;
        _Battlings.Add(roleId, new KeyValuePair<ActorObjectPojo_bw, GameObject>(po, effect));
        // The marker is placed immediately, so it does not sit at its spawn position until the
        // next Update.
        Follow(po, effect);
    }

    public void Stop(long roleId)
    {
        KeyValuePair<ActorObjectPojo_bw, GameObject> battling;
        if (_Battlings.TryGetValue(roleId, out battling))
        {
            _Battlings.Remove(roleId);
            Destroy(battling.Value);
        }
    }

    void Update()
    {
        foreach (KeyValuePair<ActorObjectPojo_bw, GameObject> battling in _Battlings.Values)
        {
            Follow(battling.Key, battling.Value);
        }
    }

    void Follow(ActorObjectPojo_bw po, GameObject effect)
    {
        // While the actor has no GameObject, the marker stays at its last position.
        if (po._gameObject != null && effect != null)
        {
            effect.transform.position = po._gameObject.transform.position + _Offset;
        }
    }
}
