/*
 * Scene trap built from a config row. Create places it at the centre of its grid cell inside its
 * level segment and builds the trigger rectangle. ProcessCheck_bw arms it when trigger_type is 0
 * or a valid target stands in that rectangle. Update then fires volleys through a private
 * EmitterControl, the first after delay_time and the rest every interval milliseconds, until count
 * volleys make a round. After a round it can be armed again, unless outside is 1, which leaves it
 * not Working. DestroyAll_bw clears its bullets and destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景陷阱: 放在关卡的格子里, 玩家进入触发区域(或关卡开始)后, 延时按间隔用发射器向触发区域发射子弹若干次
/// </summary>
public class TrapControl : BaseBattleMgr_bw
{
    private int _sceneOrder;
    private SceneMonsterPojo_bw _trapPo;
    private PlayerPojo_bw _trapData;
    private EmitterControl _emitterMgr;
    private int[] _emitterIds;
    /// <summary>触发区域(场景坐标)</summary>
    private Rect _triggerArea;
    private bool _triggered;
    private int _fireCount;
    private float _nextFireTime;

    /// <summary>
    /// 陷阱所在的关卡序号
    /// </summary>
    public int SceneOrder
    {
        get { return _sceneOrder; }
    }

    /// <summary>
    /// 按场景配置创建陷阱: 格子位置相对第orderId段关卡(每段长mapLength, 起点left)
    /// </summary>
    public void Create(SceneMonsterPojo_bw po, float cellw, float cellh, float left, int orderId, float mapLength)
    {
        _trapPo = po;
        _sceneOrder = orderId;
        _triggered = false;
        _fireCount = 0;
        // BattleMgr is looked up by name only while unset. Without it, or with an id of 0 or less,
        // _trapData stays null and Fire_bw deals 0 damage.
        if (_battleMgr == null)
        {
            GameObject battleMgr = GameObject.Find("BattleMgr");
            if (battleMgr != null) _battleMgr = battleMgr.GetComponent<BattleMgr_bw>();
        }
        if (_emitterMgr == null)
        {
            _emitterMgr = new EmitterControl();
            _emitterMgr.Init();
        }
        int id = po.GetId();
        _trapData = _battleMgr != null && id > 0 ? _battleMgr.GetPlayerPo_bw(id) : null;
        // '#' separators are rewritten to ';' before the list goes to SetSplitChars_bw.
        _emitterIds = SetSplitChars_bw(po.emitter_ids != null ? po.emitter_ids.Replace('#', ';') : null);

        // Without a NearMap MoveArea_bw the grid's first row starts at y 0.
        float bottom = 0;
        GameObject nearMap = GameObject.Find("NearMap");
        MoveArea_bw area = nearMap != null ? nearMap.GetComponent<MoveArea_bw>() : null;
        if (area != null)
        {
            bottom = area.BottomMax;
        }
        // Level segments sit side by side, e.g. left 0, mapLength 2000, orderId 3 gives orderLeft
        // 4000; column 2 with cellw 100 then centres the trap at x 4150.
        float orderLeft = left + mapLength * (orderId - 1);
        Vector3 pos = transform.position;
        pos.x = orderLeft + (po.ColumnNum - 1) * cellw + cellw / 2;
        pos.y = bottom + (po.LineNum - 1) * cellh + cellh / 2;
        transform.position = pos;

        // 触发区域: left_top / right_bottom 为 "列#行", 没配时取陷阱所在格子
        Vector2 lt = ParseCell_bw(po.left_top, po.ColumnNum, po.LineNum);
        Vector2 rb = ParseCell_bw(po.right_bottom, po.ColumnNum, po.LineNum);
        // Cells are 1-based and inclusive: columns 2 to 4 with cellw 100 span orderLeft+100 to
        // orderLeft+400. Min and Max let the two corners come in either order.
        float xMin = orderLeft + (Mathf.Min(lt.x, rb.x) - 1) * cellw;
        float xMax = orderLeft + Mathf.Max(lt.x, rb.x) * cellw;
        float yMin = bottom + (Mathf.Min(lt.y, rb.y) - 1) * cellh;
        float yMax = bottom + Mathf.Max(lt.y, rb.y) * cellh;
        _triggerArea = new Rect(xMin, yMin, xMax - xMin, yMax - yMin);

        Visible = true;
        Working = true;
    }

    /// <summary>
    /// Returns column then row from text such as "3#5"; anything that does not give two integers
    /// falls back to the trap's own cell.
    /// </summary>
    private static Vector2 ParseCell_bw(string v, int column, int row)
    {
        if (v != null)
        {
            string[] s = v.Split('#', ';', ',');
            int c, r;
            if (s.Length >= 2 && int.TryParse(s[0], out c) && int.TryParse(s[1], out r))
            {
                return new Vector2(c, r);
            }
        }
        return new Vector2(column, row);
    }

    /// <summary>
    /// 检查触发: trigger_type为0时关卡开始即触发, 否则有存活的玩家进入触发区域才触发
    /// </summary>
    public void ProcessCheck_bw(Dictionary<long, ActorObjectPojo_bw> targets)
    {
        if (!Working || _triggered || _trapPo == null)
        {
            return;
        }
        // The first valid target whose x and y fall inside the rectangle is enough to arm the
        // trap.
        bool trigger = _trapPo.trigger_type == 0;
        if (!trigger && targets != null)
        {
            foreach (ActorObjectPojo_bw po in targets.Values)
            {
                if (po != null && po.Valid && _triggerArea.Contains(po._gameObject.transform.position))
                {
                    trigger = true;
                    break;
                }
            }
        }
        if (trigger)
        {
            _triggered = true;
            _fireCount = 0;
            // delay_time is in milliseconds, e.g. 1500 puts the first volley 1.5 s later. While
            // _triggered is set, later checks return early until the round ends.
            _nextFireTime = Time.time + _trapPo.delay_time / 1000f;
        }
    }

    private void Update()
    {
        if (!Working || !_triggered || _trapPo == null)
        {
            return;
        }
        if (Time.time < _nextFireTime)
        {
            return;
        }
        Fire_bw();
        _fireCount++;
        // A count of 0 or less still gives one volley per round.
        int total = _trapPo.count > 0 ? _trapPo.count : 1;
        if (_fireCount >= total)
        {
            // 一轮结束, 可再次触发
            _triggered = false;
            if (_trapPo.outside == 1)
            {
                Working = false;
                Visible = false;
            }
        }
        else
        {
            // interval is in milliseconds and clamped to at least 1, e.g. 200 spaces volleys 0.2 s
            // apart.
            _nextFireTime = Time.time + Mathf.Max(_trapPo.interval, 1) / 1000f;
        }
    }

    /// <summary>
    /// 发射一次: trap_num个发射点, is_random时在触发区域内随机, 否则从陷阱位置
    /// </summary>
    private void Fire_bw()
    {
        if (_emitterIds == null || _emitterIds.Length == 0 || _emitterMgr == null)
        {
            return;
        }
        // A trap_num of 0 or less still gives one point.
        int points = _trapPo.trap_num > 0 ? _trapPo.trap_num : 1;
        float damage = _trapData != null ? _trapData.Basis_4 : 0;
        for (int i = 0; i < points; i++)
        {
            // Without is_random, points cycle through the emitter list by index, e.g. ids {7, 9}
            // with trap_num 3 use 7, 9, 7.
            int emitterId = _trapPo.is_random == 1 ? _emitterIds[Random.Range(0, _emitterIds.Length)] : _emitterIds[i % _emitterIds.Length];
            Vector3 pos = transform.position;
            if (_trapPo.is_random == 1)
            {
                pos.x = Random.Range(_triggerArea.xMin, _triggerArea.xMax);
                pos.y = Random.Range(_triggerArea.yMin, _triggerArea.yMax);
            }
            // A point at or left of the area centre faces right, any other faces left, so bullets
            // head toward the centre.
            int direction = pos.x <= _triggerArea.center.x ? ActionMgr_bw.Right : ActionMgr_bw.Left;
            _emitterMgr.AttackEmitterCreate_bw(SessionId, PlayerPojo_bw.TargetFriend, PlayerPojo_bw.TypeLongpressAtt, _trapData, direction, emitterId,
                -500f, pos.x, pos.y, pos.y, 1, damage, 0, 0, true, null, null);
        }
    }

    public void DestroyAll_bw()
    {
        // Working is cleared and the config dropped first, so Update and ProcessCheck_bw return
        // early before the object goes.
        Working = false;
        _trapPo = null;
        _trapData = null;
        if (_emitterMgr != null)
        {
            _emitterMgr.DestoryAll_bw();
            _emitterMgr = null;
        }
        Destroy(gameObject);
    }
}
