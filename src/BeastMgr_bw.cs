/*
 * Makes this object follow an owner. Init reads speeds, start distance and left/right offsets from
 * the Beast table row, keeping the field defaults for missing or non-integer cells. It then loads
 * the actor's animation tree and places the pet at its follow point. Each frame, Update recomputes
 * that point from the owner's position and facing. Once the gap exceeds _targetX, the pet runs at
 * _beginSpeed and speeds up by _addSpeed per second. When a frame's step would reach the point, it
 * snaps there and stands.
 */
using UnityEngine;

/// <summary>
/// 战宠: 按Beast表配置跟在主人身后(按朝向取左右偏移), 主人移动时追随
/// </summary>
public class BeastMgr_bw : MonoBehaviour
{
    private GameObject _owner;
    private ActionMgr_bw _ownerAction;
    private ActionMgr_bw _actionMgr;
    private int _beastId;
    private float _beginSpeed = 200f;
    private float _addSpeed = 400f;
    /// <summary>
    /// This is a distance threshold in world units, not an x coordinate: the pet stays put until it
    /// is farther than this from its follow point.
    /// </summary>
    private float _targetX = 30f;
    private Vector2 _offsetLeft = new Vector2(80f, 20f);
    private Vector2 _offsetRight = new Vector2(-80f, 20f);
    private float _currentSpeed;
    private bool _moving;
    private bool _visible = true;

    public bool Visible
    {
        get { return _visible; }
        set
        {
            _visible = value;
            gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// 跟随owner, beastId为Beast表行
    /// </summary>
    public void Init(GameObject owner, int beastId)
    {
        _owner = owner;
        _beastId = beastId;
        _ownerAction = owner != null ? owner.GetComponent<ActionMgr_bw>() : null;
        _actionMgr = GetComponent<ActionMgr_bw>();
        // Without a row or a positive Resource value, no animation tree is loaded.
        int actor = 0;
        ExlRow_bw row = ExlDataMgr.Beast != null ? ExlDataMgr.Beast.GetRowByIndex(beastId) : null;
        if (row != null)
        {
            actor = GetInt_bw(row, ExlField_Beast.Resource, 0);
            _beginSpeed = GetInt_bw(row, ExlField_Beast.Begin_Spead, (int)_beginSpeed);
            _addSpeed = GetInt_bw(row, ExlField_Beast.Add_Spead, (int)_addSpeed);
            _targetX = GetInt_bw(row, ExlField_Beast.Target_X, (int)_targetX);
            _offsetLeft = new Vector2(GetInt_bw(row, ExlField_Beast.Offset_LX, (int)_offsetLeft.x), GetInt_bw(row, ExlField_Beast.Offset_LY, (int)_offsetLeft.y));
            _offsetRight = new Vector2(GetInt_bw(row, ExlField_Beast.Offset_RX, (int)_offsetRight.x), GetInt_bw(row, ExlField_Beast.Offset_RY, (int)_offsetRight.y));
        }
        if (_actionMgr != null && actor > 0)
        {
            _actionMgr.LoadCartoonTree_bw("CartoonTree/Cargo", actor, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false);
        }
        if (_owner != null)
        {
            transform.position = GetFollowPosition_bw();
        }
        PlayAction_bw("stand");
    }

    private static int GetInt_bw(ExlRow_bw row, int field, int defaultValue)
    {
        object v = row.GetRowField(field);
        int result;
        if (v != null && int.TryParse(v.ToString(), out result))
        {
            return result;
        }
        return defaultValue;
    }

    /// <summary>
    /// 主人朝右时宠物在左后方, 反之在右后方
    /// </summary>
    private Vector3 GetFollowPosition_bw()
    {
        Vector3 pos = _owner.transform.position;
        // An owner without ActionMgr_bw counts as facing right. Facing right picks _offsetRight,
        // by default (-80, 20), that is 80 units to the left and 20 up.
        bool faceRight = _ownerAction == null || _ownerAction.CurrentDirection().x >= 0;
        Vector2 offset = faceRight ? _offsetRight : _offsetLeft;
        pos.x += offset.x;
        pos.y += offset.y;
        return pos;
    }

    private void PlayAction_bw(string action)
    {
        if (_actionMgr != null)
        {
            _actionMgr.PlayActionAnimation_bw(action, null, null);
        }
    }

    private void Update()
    {
        if (_owner == null)
        {
            return;
        }
        Vector3 target = GetFollowPosition_bw();
        Vector3 pos = transform.position;
        Vector3 delta = target - pos;
        delta.z = 0;
        float distance = delta.magnitude;
        // A run starts only beyond _targetX but stops only on arrival. Small owner moves therefore
        // don't start a run, and a started run continues until it reaches the point.
        if (!_moving && distance > _targetX)
        {
            _moving = true;
            _currentSpeed = _beginSpeed;
            PlayAction_bw("run");
        }
        if (_moving)
        {
            // Example with defaults: on the first frame at 60 fps, speed is 200+400/60 ≈ 206.7, a
            // step of about 3.4 units.
            _currentSpeed += _addSpeed * Time.deltaTime;
            float step = _currentSpeed * Time.deltaTime;
            if (step >= distance)
            {
                pos.x = target.x;
                pos.y = target.y;
                _moving = false;
                PlayAction_bw("stand");
            }
            else
            {
                // This branch runs only when step is below distance, so distance is positive and
                // the division is defined.
                pos += delta / distance * step;
            }
            transform.position = pos;
            if (_actionMgr != null)
            {
                // A purely vertical move keeps the current facing.
                if (delta.x != 0)
                {
                    _actionMgr.SetDirection_bw(delta.x > 0 ? 1f : -1f, 1f);
                }
                _actionMgr.UpdateDepth();
            }
        }
    }

    public void DestoryAll()
    {
        _owner = null;
        _ownerAction = null;
        Destroy(gameObject);
    }
}
