/*
 * Checks configured monster events from the Things table, one per frame. Events join _eventPoList
 * through AddEvent or Init, and only if at least one condition field is set. Update looks at the
 * battle type and _battlePlayType before taking the next event in round-robin order. Every
 * condition that is set, meaning not −1, must pass before the event id goes to
 * MonsterAIMgr_bw.EventProcess_bw. The public counters _beAttackedCount, _fallDown and _life are
 * only read here.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventMgr_bw : MonoBehaviour
{
    BeAttackedMgr_bw _beAttackedMgr;
    BattleMgr_bw _sceneMgr;
    MonsterAIMgr_bw _monsterAIMgr;
    /// <summary>
    /// Compared with AI_1; that condition passes once the count reaches the threshold.
    /// </summary>
    public  int _beAttackedCount;
    public int _currentIndex;
    /// <summary>
    /// Compared with AI_4; passes once the count reaches the threshold.
    /// </summary>
    public int _fallDown;
    /// <summary>
    /// Multiplied by 100 and compared with AI_2; passes when the result is at or below AI_2.
    /// Example: 0.3 gives 30, which passes for AI_2 = 50. The start value 1 gives 100.
    /// </summary>
    public float _life = 1f;
    private List<EventPojo_bw>  _eventPoList;

    /// <summary>
    /// Rows that are null, or that load with every condition at −1, are dropped. The list is
    /// created here and in Start, whichever runs first.
    /// </summary>
    void AddMEvent(ExlRow_bw l)
    {
        if (l != null)
        {
            if (ExlDataMgr.Things != null)
            {
                EventPojo_bw po = new EventPojo_bw();
                po.LoadConfig_bw(ExlDataMgr.Things, l);

                if (this.CheckEventValid_bw(po))
                {
                    if (_eventPoList == null)
                    {
                        _eventPoList = new List<EventPojo_bw>();
                    }

                    _eventPoList.Add(po);
                }
            }
        }
    }
    public void AddEvent(int id)
    {
        if (ExlDataMgr.Things != null)
        {
            ExlRow_bw l = ExlDataMgr.Things.GetRowByIndex(id);
            AddMEvent(l);
        }
    }

    public void RemoveEvent(int id)
    {
        if (_eventPoList != null)
        {
            // Removes every event with this id, not only the first; null entries are skipped by
            // the predicate and stay.
            _eventPoList.RemoveAll(po => po != null && po.Id == id);
        }
    }

    void Start()
    {
        if (_eventPoList == null)
        {
            _eventPoList = new List<EventPojo_bw>();
        }
        
        _currentIndex = 0;

        _beAttackedMgr = GetComponent<BeAttackedMgr_bw>();

        GameObject battleMgr = GameObject.Find("BattleMgr");
        if (battleMgr != null)
        {
            _sceneMgr = battleMgr.GetComponent<BattleMgr_bw>();
        }

        _monsterAIMgr = GetComponent<MonsterAIMgr_bw>();
    }

    // 初始化 现在是在配置里读取
    void Init()
    {
        // Adds every row in table order through the same filter as AddEvent, so calling it twice
        // duplicates the events.
        if (ExlDataMgr.Things != null)
        {
            int count = ExlDataMgr.Things.GetRowCount();
            for (int i = 0; i < count; i++)
            {
                ExlRow_bw l = ExlDataMgr.Things.GetRowByNum(i);
                AddMEvent(l);
            }
        }
    }

    void Update()
    {
        if (_sceneMgr != null)
        {
            // Runs only for battle types 0 and 4, or type 1 when the scene's IfPveDuorenServer
            // flag is set. It stops once _battlePlayType becomes 4.
            if (_sceneMgr.BattleType == 0 || _sceneMgr.BattleType == 4 || (_sceneMgr.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer))
            {
                // 到时后退出后，就不要响应了
                if (_sceneMgr._battlePlayType != 4)
                {
                    EventProcess_bw();
                }
            }
        }
    }

    // 事件处理
    private void EventProcess_bw() 
    {
        // Only one event is examined per frame, so with N events each is checked every N frames.
        // Example: three events are checked on frames 1, 4, 7 for the first, 2, 5, 8 for the
        // second, and so on.
        EventPojo_bw po = GetNextEventPo_bw();
        if (po != null)
        {
            if (CheckEventValid_bw(po))
            {
                // 条件轮循判断
                bool isValid = true;
                if (isValid && po.AI_1 > -1)
                {
                    if (_beAttackedCount < po.AI_1)
                    {
                        isValid = false;
                    }
                }
                if (isValid && po.AI_2 > -1)
                {
                    // The else branch resets isValid to true, which only repeats the value it
                    // already had because this check runs only when isValid is true.
                    if (_life*100f > po.AI_2)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                if (isValid && po.AI_3 > -1)
                {
                    // A failed vision check also calls SetBattleState(true, 0) on the monster AI
                    // before the remaining checks are skipped.
                    if (!CheckVisionValid_bw(po.AI_3))
                    {
                        isValid = false;                                               
                        if (_monsterAIMgr != null)
                        {
                            _monsterAIMgr.SetBattleState(true, 0);
                        }
                    }
                }
                if (isValid && po.AI_4 > -1)
                {
                    if (_fallDown < po.AI_4)
                    {
                        isValid = false;
                    }
                }
                if (isValid && po.AI_7 > -1)
                {
                    // Counts monsters killed so far in the scene; passes once that count reaches
                    // AI_7.
                    if (_sceneMgr._deadMonsters < po.AI_7)
                    {
                        isValid = false;
                    }
                }
                if (isValid && po.AI_6 > -1)
                {
                    if (!CheckAttackCountValid_bw(po.AI_6))
                    {
                        isValid = false;
                    }
                }
                if (isValid && po.AI_9 > -1)
                {
                    if (!CheckTargetLifeValid_bw(po.AI_9))
                    {
                        isValid = false;
                    }
                }

                if (isValid)
                {
                    // Reached only when every set condition passed in this frame; the event can
                    // fire again the next time the rotation returns to it.
                    _monsterAIMgr.EventProcess_bw(po.Id);
                  
                }
            }
        }
    }

    // 处于攻击状态的其他单位数量至少为 c
    private bool CheckAttackCountValid_bw(int c)
    {
        // Counts units in the enemy list when Target is 1, otherwise in the friend list, excluding
        // this object. A unit counts when its MonsterAIMgr_bw state is 1, 4 or 5. Returns true
        // when the count reaches c.
        if (_sceneMgr != null)
        {
            Dictionary<long, ActorObjectPojo_bw> list = null;
            if (_beAttackedMgr.Target == 1)
            {
                list = _sceneMgr._enemyList;
            }
            else
            {
                list = _sceneMgr._friendList;
            }

            if (list != null)
            {
                int tmpCount = 0;
                foreach (ActorObjectPojo_bw po in list.Values)
                {
                    if (po != null && po.Valid && po._gameObject != gameObject)
                    {
                        MonsterAIMgr_bw mAI = po._gameObject.GetComponent<MonsterAIMgr_bw>();
                        if (mAI != null)
                        {
                            if (mAI._currentMonsterAIState == 1 || mAI._currentMonsterAIState == 4 || mAI._currentMonsterAIState == 5)
                            {
                                tmpCount++;
                            }
                        }
                        else
                        {
                            PlayerAIMgr_bw actorPo = po._gameObject.GetComponent<PlayerAIMgr_bw>();
                            if (actorPo != null && mAI != null && (mAI._currentMonsterAIState == 1 || mAI._currentMonsterAIState == 4 || mAI._currentMonsterAIState == 5))
                            {
                                tmpCount++;
                            }
                        }
                    }
                }
                if (tmpCount >= c)
                {
                    return true;
                }
            }
        }

        return false;
    }

    // 目标hp小于总hp xx%  int容错
    private bool CheckTargetLifeValid_bw(int life)
    {
        if (_monsterAIMgr != null && _sceneMgr != null)
        {
            if (_monsterAIMgr.CurrentAttackTarget_bw() != null)
            {
                float toward = _monsterAIMgr.CurrentAttackTarget_bw()._beAttackMgr.GetLifePercent_bw();
                // The life fraction is scaled to a percentage and truncated before the strict
                // comparison. Example: 0.349 gives 34, which passes for 35 but fails for 34. No
                // current target means false.
                if ((int)(toward * 100) < life)
                {
                    return true;
                }
            }

        }

        return false;
    }


    // 视野范围内发现
    private bool CheckVisionValid_bw(int v)
    {
        if (_beAttackedMgr != null && _sceneMgr != null)
        {
            Dictionary<long, ActorObjectPojo_bw> list = null;
            // Uses the opposite lists to CheckAttackCountValid_bw: Target 1 searches the friend
            // list here. It returns true at the first valid unit within distance v, inclusive.
            if (_beAttackedMgr.Target == 1)
            {
                list = _sceneMgr._friendList;
            }
            else
            {
                list = _sceneMgr._enemyList;
            }

            if (list != null)
            {
                foreach (ActorObjectPojo_bw po in list.Values)
                {
                    if (po != null && po.Valid)
                    {
                        float distance = AttackRangeHandle_bw.GetDistance_bw(po._gameObject.transform.position, this.transform.position);

                        if (distance <= v)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    // 按顺序循环取下一个事件，如果_currentIndex无效则返回第0个
    private EventPojo_bw GetNextEventPo_bw()
    {
        if (_eventPoList != null && _eventPoList.Count > 0)
        {
            // Wraps to 0 when the index is out of range, which also covers a list shortened by
            // RemoveEvent since the last call.
            if (_currentIndex >= _eventPoList.Count || _currentIndex < 0)
            {
                _currentIndex = 0;
            }

            int cIndex = _currentIndex;
            _currentIndex++;

            return _eventPoList[cIndex];
        }
        else
        {
            // 配置数据为空 或 没有事件
            return null;
        }
    }

    // 检查事件有效性  类型错误,格式错误 
    private bool CheckEventValid_bw(EventPojo_bw po)
    {
        if (po != null)
        {   
            // Passes when any of the seven checked condition fields differs from −1. An event with
            // all of them at −1 would pass every check and fire each time it came up, so it is
            // filtered out.
            if (po.AI_1 != -1 || po.AI_2 != -1 || po.AI_3 != -1 || po.AI_4 != -1 || po.AI_7 != -1 || po.AI_6 != -1 || po.AI_9 != -1)
            {
                    return true;
            }
        }
        return false;
    }

}
