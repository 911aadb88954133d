/*
 * Holds one actor's skill set and starts skill attacks from local input, from AI choice, or from
 * network messages. Skill ids from a delimited string are loaded into a skill array from the skill
 * tables. Each load registers the skill's event id with EventMgr_bw and its emitters with
 * AttackMgr_bw. A server skill list then sets level, equip position and validity. Local starts
 * check cooldown and action state, notify the server, build three buffer parameter sets plus
 * passive buffs, and hand everything to AttackMgr_bw.Attack. A catch mode set by Catch collects
 * targets and is settled once per arming in Update through CatchProcess.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SkillAttackMgr_bw : BaseBattleMgr_bw
{
    /// <summary>
    /// Catch state armed by Catch and read by CatchProcess; it stays allocated and is only switched
    /// off through m_bValie.
    /// </summary>
    private CatchPojo_bw m_MCatch;
    /// <summary>
    /// Catch targets keyed by session id; created lazily by AddTargetGObje and emptied each time
    /// Catch arms a new catch.
    /// </summary>
    Dictionary<long, ActorObjectPojo_bw> m_targetGObjes;
    /// <summary>
    /// Id of the skill last started or armed; RefreshAllSkillCd_bw leaves this skill's cooldown
    /// untouched.
    /// </summary>
    public int _currentSkillId = 0;
    /// <summary>
    /// Start callback passed to AttackMgr_bw; set to AttackStartHandler only on local starts that
    /// send messages, otherwise null.
    /// </summary>
    AttackCommandPo_bw.PlayStartCallback _attackStartHandler;
    AttackMgr_bw _attackMgr;
    BufferMgr_bw _bufferMgr;
    MoveMgr_bw _moveMgr;
    NormalAttackMgr_bw _normalAttackMgr;
    private EventMgr_bw _eventMgr;
    /// <summary>
    /// Skill ids parsed from the string given to SetSkillList_bw; slot i of _skillPoList is filled
    /// from entry i.
    /// </summary>
    private int[] _skillIdList;
    /// <summary>
    /// Loaded skills, possibly with null gaps; GetSkillPo_bw treats the first null as the end of
    /// the filled part and appends missing skills there.
    /// </summary>
    private SkillPojo_bw[] _skillPoList;

    /// <summary>
    /// Returns the first non-null, valid skill whose EquipPosition equals p, or null; cooldown is
    /// not checked here.
    /// </summary>
    public SkillPojo_bw GetValidSkillByPosition_bw(int p)
    {

        if (_skillPoList != null)
        {
            foreach (SkillPojo_bw p_bw in _skillPoList)
            {
                if (p_bw != null && p_bw._valid && p_bw.EquipPosition == p)
                    return p_bw;
            }
        }
        return null;
    }

    public SkillPojo_bw[] SkillPoList
    {
        get { return _skillPoList; }
    }

    /// <summary>
    /// End callback given to every local attack, so the server learns the actor's final position
    /// and facing once the skill finishes.
    /// </summary>
    void SkillAttackEndHandler_bw()
    {
        //攻击结束同步
        if (IfSendMessage)
            GameSendMsg.ActorMoveStop_bw(this.SessionId, this.transform.position, _actionMgr.CurrentDirection());
    }

    /// <summary>
    /// 获取一个有效技能（）
    /// </summary>
    /// <returns></returns>
    public SkillPojo_bw GetValidSkillPo_bw(Vector3 v)
    {
        // While being hit, knocked flying or jumping, no skill may be chosen.
        if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_HIT ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.BEATEN_FLY ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_JUMP)
            return null;

        //待决定技能
        if (_skillPoList != null && _skillPoList.Length > 0)
        {
            // 1 == 右边        -1 == 左边
            int para = 1;
            // para is the side the target lies on, +1 right or -1 left; it shifts the range origin
            // and orients the rectangle test.
            if (this.transform.position.x > v.x)
                para = -1;

            Vector3 input = v;
            // Returns the first skill in array order that passes every test, so earlier slots win
            // when several qualify.
            foreach (SkillPojo_bw i in _skillPoList)
            {
                input = v;
                if (i != null)
                {
                    input.x = v.x;
                    Vector3 pos = this.transform.position;
                    // The range rectangle starts Offset units ahead of the actor toward the
                    // target, e.g. actor x 5, Offset 2, target on the left gives origin x 3.
                    pos.x += para * i.Offset;
                    // Cooldown test shared across this class: CoolDown is in milliseconds and
                    // _reduceCd in seconds, e.g. CoolDown 5000 and _reduceCd 1.5 need more than
                    // 3500 ms since BeginTime; catch skills (IsCatch 1) are never picked here.
                    if ((Game.GainServerTimeInMills_bw() - i.BeginTime > i.CoolDown - i._reduceCd * 1000)
                        && _battleMgr.AttackRangeMgr.DetermineInRectangle_bw(i.Att_Width, i.Att_Height, para, pos, input)
                        && CheckSkillProbability_bw(i) && i._valid == true && i.IsCatch != 1)
                        return i;
                }
            }
        }
        return null;
    }

    public CatchPojo_bw MCatch
    {
        get { return m_MCatch; }
        set { m_MCatch = value; }
    }

    /// <summary>
    /// 禁锢攻击
    /// </summary>
    /// <param name="catchSkillId">使用技能攻击后可能进行的禁锢技能id</param>
    /// <param name="uncatchSkillId">使用技能攻击后没有使用禁锢技能的攻击技能Id</param>
    /// <param name="count">禁锢数量</param>
    public void Catch(int catchSkillId, int uncatchSkillId, int count,int level)
    {
        // A count of zero or less leaves any earlier catch state untouched.
        if (count > 0)
        {
            // Old targets are cleared before arming, so targets from an earlier catch cannot count
            // toward this one.
            ClearTargetGObje();

            if (MCatch == null)
                MCatch = new CatchPojo_bw();
            MCatch.m_bValie = true;
            MCatch.m_iCatchId = catchSkillId;
            MCatch.m_iNoCatchId = uncatchSkillId;
            MCatch.m_iCatchCount = count;
            MCatch.m_iSkillLevel = level;
            // The catch skill id becomes current right away, before CatchProcess decides which
            // skill actually plays.
            this._currentSkillId = catchSkillId;
        }
    }

    /// <summary>
    /// 判断敌方是否能被捕捉（和松紧带）
    /// </summary>
    /// <param name="obj"></param>
    public bool AddCatchTarget(long session, ActorObjectPojo_bw obj)
    {
        // Accepts targets only while a catch is armed, up to m_iCatchCount; e.g. count 2 accepts
        // two targets and rejects the third.
        if (MCatch != null && MCatch.m_bValie)
        {
            if (CatchTargetGObjes == null || (CatchTargetGObjes != null && CatchTargetGObjes.Count < MCatch.m_iCatchCount))
            {
                // Returns true whenever room remains, even when AddTargetGObje skips the object
                // for a non-positive session, an invalid object or a duplicate key.
                AddTargetGObje(session, obj);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断使用禁锢还是非禁锢技能
    /// </summary>
    public void CatchProcess()
    {
        // Runs every frame from Update; nothing happens until at least one target has been
        // collected, so an armed catch with no targets waits.
        if (MCatch != null && MCatch.m_bValie && _attackMgr != null)
        {
            if (CatchTargetGObjes != null && CatchTargetGObjes.Count > 0)
            {
                bool tempCheck = false;

                // One target with Model_Catch 0 is enough to play the catch skill; only when every
                // non-null target has another value does the uncatch skill play.
                foreach (ActorObjectPojo_bw i in CatchTargetGObjes.Values)
                {
                    if (i != null && i._beAttackMgr.Data.Model_Catch == 0)
                    {
                        tempCheck = true;
                        break;
                    }
                }

                if (tempCheck == true)
                {
                    // GetSkillPo_bw loads the skill into the list if it is not there yet; the
                    // level from Catch overrides the stored level.
                    SkillPojo_bw tempPo = GetSkillPo_bw(MCatch.m_iCatchId);
                    if (tempPo != null)
                    {
                        tempPo.Level = MCatch.m_iSkillLevel;
                        BeginSkillAttack(tempPo, BytesPackage.PackageAction.USE_CATCH_SKILL);
                    }
                }
                else
                {
                    SkillPojo_bw tempPo = GetSkillPo_bw(MCatch.m_iNoCatchId);
                    if (tempPo != null)
                    {
                        tempPo.Level = MCatch.m_iSkillLevel;
                        BeginSkillAttack(tempPo, BytesPackage.PackageAction.USE_UNCATCH_SKILL);
                    }
                }

                // Disarming after one decision ensures the chosen skill starts only once per Catch
                // call, even if no skill could be loaded.
                MCatch.m_bValie = false;
            }
        }
    }

    /// <summary>
    /// Private start used by the catch flow; unlike the public starts it does not stamp BeginTime,
    /// so no cooldown begins, and it never sets a start callback.
    /// </summary>
    void BeginSkillAttack(SkillPojo_bw po, int attackType)
    {
        if (Working == false)
            return;
        if (po != null)
        {
            if (IfSendMessage)
            {
                int direct = 1;
                // Facing sent to the server is derived from the current direction, not from the
                // target.
                if (_actionMgr.CurrentDirection().x < 0)
                    direct = -1;
                // The boolean tells the server whether the catch or uncatch branch was taken; any
                // other attackType sends no notice.
                if (attackType == BytesPackage.PackageAction.USE_CATCH_SKILL)
                    GameSendMsg.SkillStartNotice_bw(this.SessionId, po.Id, this.transform.position, direct, true);
                else if (attackType == BytesPackage.PackageAction.USE_UNCATCH_SKILL)
                    GameSendMsg.SkillStartNotice_bw(this.SessionId, po.Id, this.transform.position, direct, false);
                _attackStartHandler = null;
            }
            else
                _attackStartHandler = null;
            // Each skill carries three buffer slots; they are copied field by field with the skill
            // level so AttackMgr_bw can apply them during the attack.
            BufferParamsPo_bw b1Po = new BufferParamsPo_bw();
            b1Po._effectid = po.Buff_1;
            b1Po._bufferValue1 = po.Buff_1_1;
            b1Po._bufferValue2 = po.Buff_1_2;
            b1Po._bufferValue3 = po.Buff_1_3;
            b1Po._bufferLevel = po.Level;

            BufferParamsPo_bw b2Po = new BufferParamsPo_bw();
            b2Po._effectid = po.Buff_2;
            b2Po._bufferValue1 = po.Buff_2_1;
            b2Po._bufferValue2 = po.Buff_2_2;
            b2Po._bufferValue3 = po.Buff_2_3;
            b2Po._bufferLevel = po.Level;

            BufferParamsPo_bw b3Po = new BufferParamsPo_bw();
            b3Po._effectid = po.Buff_3;
            b3Po._bufferValue1 = po.Buff_3_1;
            b3Po._bufferValue2 = po.Buff_3_2;
            b3Po._bufferValue3 = po.Buff_3_3;
            b3Po._bufferLevel = po.Level;

            // Buffs from passive sub-skills attached by SetUseableSkill_bw are created before the
            // attack begins.
            ProcessPassiveSkill_bw(po._passives);
            bool move = false;
            // Only Move value 2 lets the actor move during the skill; any other value keeps it in
            // place.
            if (po.Move == 2)
                move = true;
            this._attackMgr.ClearAttackCommond_bw();

            bool playPause ;
            // Pause value 1 asks the attack to play a pause for Pause_Time; any other value
            // disables it.
            if (po.Pause ==1)
               playPause = true;
            else
                    playPause =false;
        

            // MoveMgr_bw is looked up lazily and Display is called before every skill attack; if
            // the component is absent this step is skipped.
            if (this._moveMgr == null)
                _moveMgr = this.GetComponent<MoveMgr_bw>();

            if (this._moveMgr != null)
                this._moveMgr.Display();

            this._attackMgr.ClearAttackCommond_bw();
            // The attack is always a bullet collision that is sent; attackType carries the catch
            // or uncatch action chosen by CatchProcess.
            this._attackMgr.Attack(PackageCollision.CollisionType.BULLET, true, attackType, po.Act_Name, _actionMgr.CurrentDirection(), 0, po.EndEffect, po.Sk_Emitters, po.Level, move, b1Po, b2Po, b3Po, playPause, po.Pause_Time, _attackStartHandler, SkillAttackEndHandler_bw);
            this._currentSkillId = po.Id;
        }
    }

    public Dictionary<long, ActorObjectPojo_bw> CatchTargetGObjes
    {
        get { return m_targetGObjes; }
        set { m_targetGObjes = value; }
    }

    /// <summary>
    /// 根据横向位置使用指定技能，暂时只有主角0、宠物1使用
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public bool CheckSkillValid_bw(int position)
    {

        // Same blocked states as skill selection; a missing action manager skips this check
        // instead of failing.
        if (_actionMgr != null)
        {
            if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_HIT ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.BEATEN_FLY ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_JUMP)
                return false;
        }

        // True when any valid skill equipped at position is off cooldown; several skills may share
        // a position and one ready one suffices.
        foreach (SkillPojo_bw po in _skillPoList)
        {
            if (po == null || po._valid == false || po.EquipPosition != position)
                continue;

            if (po != null && po.EquipPosition == position && (Game.GainServerTimeInMills_bw() - po.BeginTime > po.CoolDown - po._reduceCd * 1000) && po._valid == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 根据横向位置使用指定技能，暂时只有主角0、宠物1使用
    /// </summary>
    /// <param name="po"></param>
    /// <param name="p"></param>
    /// <returns></returns>
    public float BeginSkillAttack_bw(SkillPojo_bw po, Vector3 p)
    {
        // Starts po aimed at point p and returns its effective cooldown in seconds, or 0 when the
        // start is refused.
        if (Working != true)
            return 0;

        // Besides hit, knock-fly and jump, a skill already playing (catch, uncatch or special)
        // blocks a new one.
        if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_HIT ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.BEATEN_FLY ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_JUMP ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_UNCATCH_SKILL ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_SPECIAL_1 ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_CATCH_SKILL)
            return 0;

        // The attack manager adopts this actor's session id the first time a skill is started.
        if (_attackMgr.SessionId <= 0)
            _attackMgr.SessionId = SessionId;

        if (po != null && (Game.GainServerTimeInMills_bw() - po.BeginTime > po.CoolDown - po._reduceCd * 1000) && po._valid == true)
        {
            int para = 1;
            // The actor is turned to face p before the notice is sent and the attack begins, so
            // both use the new direction.
            if (p.x < this.transform.position.x)
                para = -1;
            _actionMgr.SetDirection_bw(para, 1);

            if (IfSendMessage)
            {
                GameSendMsg.SkillStartNotice_bw(this.SessionId, po.Id, this.transform.position, para, false);
                // Only when messages are sent does the attack get a start callback that reports
                // the travel end point.
                _attackStartHandler = new AttackCommandPo_bw.PlayStartCallback(this.AttackStartHandler);
            }
            else
                _attackStartHandler = null;
            BufferParamsPo_bw b1Po = new BufferParamsPo_bw();
            b1Po._effectid = po.Buff_1;
            b1Po._bufferValue1 = po.Buff_1_1;
            b1Po._bufferValue2 = po.Buff_1_2;
            b1Po._bufferValue3 = po.Buff_1_3;
            b1Po._bufferLevel = po.Level;

            BufferParamsPo_bw b2Po = new BufferParamsPo_bw();
            b2Po._effectid = po.Buff_2;
            b2Po._bufferValue1 = po.Buff_2_1;
            b2Po._bufferValue2 = po.Buff_2_2;
            b2Po._bufferValue3 = po.Buff_2_3;
            b2Po._bufferLevel = po.Level;

            BufferParamsPo_bw b3Po = new BufferParamsPo_bw();
            b3Po._effectid = po.Buff_3;
            b3Po._bufferValue1 = po.Buff_3_1;
            b3Po._bufferValue2 = po.Buff_3_2;
            b3Po._bufferValue3 = po.Buff_3_3;
            b3Po._bufferLevel = po.Level;

            ProcessPassiveSkill_bw(po._passives);

            bool move = false;
            if (po.Move == 2)
                move = true;
            _attackMgr.ClearAttackCommond_bw();
            bool playPause;
            if (po.Pause == 1)
                playPause = true;
            else
                playPause = false;

            if (this._moveMgr == null)
                _moveMgr = this.GetComponent<MoveMgr_bw>();

            if (this._moveMgr != null)
                this._moveMgr.Display();

            // Started as an uncatch skill action with the direction just set.
            _attackMgr.Attack(PackageCollision.CollisionType.BULLET, true, BytesPackage.PackageAction.USE_UNCATCH_SKILL, po.Act_Name, _actionMgr.CurrentDirection(), 0, po.EndEffect, po.Sk_Emitters, po.Level, move, b1Po, b2Po, b3Po, playPause, po.Pause_Time, _attackStartHandler, SkillAttackEndHandler_bw);
            this._currentSkillId = po.Id;
            // Stamping BeginTime starts the cooldown; e.g. CoolDown 5000 and _reduceCd 1.5 returns
            // 3.5 seconds, and a skill whose reduction equals its cooldown also returns 0.
            po.BeginTime = Game.GainServerTimeInMills_bw();

            return (po.CoolDown / 1000f - po._reduceCd);
        }

        return 0;
    }


    /// <summary>
    /// 添加禁锢攻击
    /// </summary>
    /// <param name="session"></param>
    /// <param name="obj"></param>
    public void AddTargetGObje(long session, ActorObjectPojo_bw obj)
    {
        // Non-positive sessions, null or invalid objects are ignored, and the first object stored
        // for a session is kept.
        if (session > 0 && obj != null && obj.Valid == true)
        {
            if (CatchTargetGObjes == null)
            {
                CatchTargetGObjes = new Dictionary<long, ActorObjectPojo_bw>();
            }
            if (CatchTargetGObjes.ContainsKey(session) == false)
            {
                CatchTargetGObjes.Add(session, obj);
            }
        }
    }

    /// <summary>
    /// 清除禁锢目标列表
    /// </summary>
    public void ClearTargetGObje()
    {
        // Keeps the dictionary instance and removes its entries.
        if (CatchTargetGObjes != null)
        {
            CatchTargetGObjes.Clear();
        }
    }

    /// <summary>
    /// 技能CD清除
    /// </summary>
    public void RefreshAllSkillCd_bw()
    {
        // Setting BeginTime to 0 makes every other skill pass the cooldown test at once; the
        // current skill keeps its running cooldown.
        if (_skillPoList != null)
        {
            foreach (SkillPojo_bw i in _skillPoList)
            {
                if (i != null && i.Id != this._currentSkillId)
                    i.BeginTime = 0;
            }
        }
    }

    /// <summary>
    /// 根据事件ID查找技能
    /// </summary>
    /// <param name="eventId"></param>
    /// <returns></returns>
    public SkillPojo_bw GetSkillPoByEventId_bw(int eventId)
    {
        // Returns the first skill with its event open, bound to eventId and off cooldown; validity
        // is not checked, and non-positive ids return null.
        if (eventId > 0 && _skillPoList != null)
        {
            foreach (SkillPojo_bw i in _skillPoList)
            {
                if (i != null && i.EventOpen == true && i.Things == eventId && (Game.GainServerTimeInMills_bw() - i.BeginTime > i.CoolDown - i._reduceCd * 1000))
                    return i;

            }
        }

        return null;
    }


    /// <summary>
    /// 返回技能是否释放
    /// </summary>
    /// <param name="po"></param>
    /// <returns></returns>
    bool CheckSkillProbability_bw(SkillPojo_bw po)
    {
        if (po != null)
        {
            // Range on integers excludes the upper bound, so p is 0..10000 and AI_Pro is a chance
            // in 10001 steps: AI_Pro 2500 fires about 25%, 10000 or more always, 0 only when p is
            // 0, negative never.
            int p = UnityEngine.Random.Range(0, 10001);
            if (p <= po.AI_Pro)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the array slot holding id, counting null slots, so a skill in slot 2 gives 2;
    /// non-positive or unknown ids give -1.
    /// </summary>
    public int GetSkillIndexById_bw(int id)
    {
        if (id > 0)
        {
            int i = -1;
            foreach (SkillPojo_bw po in _skillPoList)
            {
                i++;
                if (po != null && po.Id == id)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取一个有效技能（往远处打）
    /// </summary>
    /// <returns></returns>
    public SkillPojo_bw GetSkillFarPo_bw()
    {
        //待决定技能
        if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_HIT ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.BEATEN_FLY ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_JUMP)
            return null;

        // Picks the ready, valid skill with the widest Att_Width; ties keep the earlier slot, and
        // widths of 0 or less are never chosen since the search starts at 0.
        if (_skillPoList != null && _skillPoList.Length > 0)
        {

            //选择距离最远的技能
            float farWith = 0;
            SkillPojo_bw ret = null;
            foreach (SkillPojo_bw i in _skillPoList)
            {
                if (i != null && (Game.GainServerTimeInMills_bw() - i.BeginTime > i.CoolDown - i._reduceCd * 1000) && i.Att_Width > farWith && i._valid == true)
                {
                    ret = i;
                    farWith = i.Att_Width;
                }
            }
            return ret;
        }

        return null;
    }

    void ParseSkillList_bw()
    {

        // Does nothing until ids and the skill table are both available, so calling it early
        // leaves the list unbuilt.
        if (_skillIdList == null || _skillIdList.Length <= 0 || ExlDataMgr.Skills == null)
            return;

        // The list starts with ten slots when first built; GetSkillPo_bw grows it one slot at a
        // time later.
        if (_skillPoList == null)
            _skillPoList = new SkillPojo_bw[10];

        for (int i = 0; i < _skillIdList.Length; i++)
        {
            int skid = _skillIdList[i];
            SkillPojo_bw spo = LoadSkillPo_bw(skid);
            if (spo != null)
            {
                // Slot i mirrors id i, so an id that fails to load leaves a null gap at that
                // index.
                _skillPoList[i] = spo;

                // Events and bullet emitters are registered as each skill loads so they are ready
                // before the skill is used.
                AddEvent(spo.Things);

                //加载子弹配置
                this._attackMgr.InitAttackBullet_bw(spo.Sk_Emitters);
            }
        }
    }

    /// <summary>
    /// Registers a skill's event id; ids of 0 or less mean no event and are skipped, and
    /// EventMgr_bw is added to the object if absent.
    /// </summary>
    public void AddEvent(int id)
    {
        if (id <= 0)
            return;
        if (_eventMgr == null)
        {
            _eventMgr = this.gameObject.GetComponent<EventMgr_bw>();
            if (_eventMgr == null)
                _eventMgr = this.gameObject.AddComponent<EventMgr_bw>();
        }
        if (_eventMgr != null)
        {
            _eventMgr.AddEvent(id);

        }
    }

    /// <summary>
    /// Builds a skill from the main skill table, then overlays its row from the init table for type
    /// 1 or the passive table for type 2 and sets level 1.
    /// </summary>
    SkillPojo_bw LoadSkillPo_bw(int id)
    {
        if (id > 0)
        {
            //技能配置
            ExlRow_bw row = ExlDataMgr.Skills.GetRowByIndex(id);
            if (row != null)
            {
                SkillPojo_bw spo = new SkillPojo_bw();
                spo.LoadConfig_bw(ExlDataMgr.Skills, row);
                if (spo.Skill_Type == 1)
                {

                    if (ExlDataMgr.SkInit != null)
                    {
                        ExlRow_bw srow = ExlDataMgr.SkInit.GetRowByIndex(spo.Id);
                        spo.LoadConfig_bw(ExlDataMgr.SkInit, srow);
                        spo.Level = 1;
                    }
                }
                else if (spo.Skill_Type == 2)
                {

                    if (ExlDataMgr.SkPass != null)
                    {
                        ExlRow_bw srow = ExlDataMgr.SkPass.GetRowByIndex(spo.Id);
                        spo.LoadConfig_bw(ExlDataMgr.SkPass, srow);
                        spo.Level = 1;
                    }
                }
                // BeginTime 0 makes a freshly loaded skill usable immediately under the cooldown
                // test.
                spo.BeginTime = 0;
                return spo;
            }
        }
        return null;
    }

    /// <summary>
    /// 设置所有技能无效
    /// </summary>
    public void SetAllSkillUnvalid_bw()
    {
        // Marks every loaded skill invalid without removing it, so the position, selection and
        // start checks all reject it.
        if (_skillPoList != null)
        {
            foreach (SkillPojo_bw i in _skillPoList)
            {
                if (i != null)
                {
                    i._valid = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置默认技能，在切换职业功能使用改方法，当接收到服务器消息完成设置
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="equipPosition"></param>
    public void SetDefaultSkill_bw(int skillId, int equipPosition)
    {
        // Re-enables every loaded skill with skillId and assigns its equip position; unloaded ids
        // are ignored.
        if (_skillPoList != null)
        {
            foreach (SkillPojo_bw i in _skillPoList)
            {
                if (i != null && i.Id == skillId)
                {
                    i._valid = true;
                    i.EquipPosition = equipPosition;
                }
            }
        }
    }

    /// <summary>
    /// 玩家技能列表
    /// </summary>
    /// <param name="skills"></param>
    public void SetUseableSkill_bw(ArrayList skills)
    {
        // Every skill is invalidated first, so only skills in the new list with a level above 0
        // end up usable.
        if (_skillPoList != null)
        {
            foreach (SkillPojo_bw i in _skillPoList)
            {
                if (i != null)
                {
                    i._valid = false;
                }
            }
        }
        if (skills != null)
        {
           // The list elements are cast to PlayerValidSkillData_bw, so any other element type
           // throws.
           foreach (PlayerValidSkillData_bw Playerskill in skills)
            {
                if (Playerskill != null && Playerskill.skill != null)
                {
                    // GetSkillPo_bw loads skills not yet in the list, so the server list can add
                    // skills beyond the initial ids.
                    SkillPojo_bw spo = GetSkillPo_bw(Playerskill.skill.GetSkillId());
                    if (spo != null)
                    {
                        spo.Level = Playerskill.skill._skillLevel;
                        spo.EquipPosition = Playerskill.skill._skillEquipPosition;
                        spo.Icon = Playerskill.skill.GetSkillIcon();
                        if (spo.Level > 0)
                        {
                            spo._valid = true;
                        }
                        // A skill with level 0 has its event removed, so it is no longer triggered
                        // through EventMgr_bw.
                        if ( spo._valid == false && _eventMgr != null)
                        {
                            _eventMgr.RemoveEvent(spo.Things);
                        }
                        // Each profession sub-skill is loaded and attached as a passive;
                        // ProcessPassiveSkill_bw turns these into buffs whenever the parent skill
                        // starts.
                        foreach (PlayerSkillData_bw pepo in Playerskill.skillProfession)
                        {
                            SkillPojo_bw twopo = LoadSkillPo_bw(pepo.GetSkillId());

                            if (twopo != null)
                            {
                                twopo.ParseValidSkill(pepo);
                                if (spo._passives == null)
                                    spo._passives = new List<SkillPojo_bw>();
                                spo._passives.Add(twopo);

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds a skill by id or loads it into the list; returns null for non-positive ids, a missing
    /// list, or an id absent from the skill table.
    /// </summary>
    public SkillPojo_bw GetSkillPo_bw(int id)
    {
        if (_skillPoList != null && id > 0)
        {
            int i = 0;
            foreach (SkillPojo_bw p in _skillPoList)
            {
                // The scan stops at the first null slot, which is both the end of the search and
                // the slot a newly loaded skill takes.
                if (p == null)
                    break;
                if (p.Id == id)
                {
                    return p;
                }
                i++;
            }

            SkillPojo_bw tempPo = LoadSkillPo_bw(id);
            if (tempPo != null)
            {
                // With every slot filled, the array grows by one; e.g. ten full slots become
                // eleven and the new skill goes in slot 10.
                if (i >= _skillPoList.Length)
                    Array.Resize(ref _skillPoList, _skillPoList.Length + 1);
                _skillPoList[i] = tempPo;
                
                AddEvent(tempPo.Things);
                //加载子弹配置
                this._attackMgr.InitAttackBullet_bw(tempPo.Sk_Emitters);
                return tempPo;
            }
        }
        return null;
    }

    /// <summary>
    /// Drops the cached references and empties the skill array so later lookups find nothing.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_skillIdList != null)
        {
            _skillIdList = null;
        }

        if (_attackMgr != null)
        {
            _attackMgr = null;
        }

        if (_attackStartHandler != null)
            _attackStartHandler = null;

        if (_normalAttackMgr != null)
        {
            _normalAttackMgr = null;
        }

        if (_skillPoList != null)
        {
            for (int i = 0; i < _skillPoList.Length; i++)
            {
                _skillPoList[i] = null;
            }
            _skillPoList = null;
        }
    }



    // Use this for initialization

    void Awake()
    {
        // Components are cached here; _moveMgr and _bufferMgr are instead fetched lazily on first
        // use.
        _attackMgr = this.GetComponent<AttackMgr_bw>();
        _normalAttackMgr = this.GetComponent<NormalAttackMgr_bw>();
        _actionMgrField = this.GetComponent<ActionMgr_bw>();
        // The random seed is drawn from the generator itself, reseeding the values used by
        // CheckSkillProbability_bw.
        UnityEngine.Random.seed = UnityEngine.Random.Range(1, 10000000);
    }

    // Use this for initialization
    void Start()
    {
        // Runs the base class start-up.
        base.Start();

    }

    // Update is called once per frame
    void Update()
    {
        if (Working == false)
            return;
        // Catch decisions are made per frame only while the actor is working.
        CatchProcess();
    }

    /// <summary>
    /// 设置技能攻击列表
    /// </summary>
    /// <param name="ids"></param>
    public void SetSkillList_bw(string ids)
    {
        // Null or empty strings leave the current ids and list unchanged.
        if (ids != null && ids != string.Empty)
        {
            // SetSplitChars_bw turns the delimited string into ids before the list is built from
            // them.
            this._skillIdList = SetSplitChars_bw(ids);
            ParseSkillList_bw();
        }
    }

    /// <summary>
    /// Lazily looks up AttackMgr_bw, covering access before Awake has cached it or after
    /// DestoryAll_bw cleared it.
    /// </summary>
    public AttackMgr_bw AttackMgr
    {
        get
        {
            if (_attackMgr == null)
                this._attackMgr = this.GetComponent<AttackMgr_bw>();
            return _attackMgr;
        }
    }

    /// <summary>
    /// 启动技能攻击
    /// </summary>
    void AttackStartHandler(float distance, string state, Vector3 dircetion)
    {

        // Reports where the skill's travel ends: e.g. x 3, distance 2, facing left gives end x 1,
        // sent with the current position.
        Vector3 pos = this.transform.position;
        int para = 1;
        if (dircetion.x < 0)
            para = -1;
        pos.x += para * distance;

        if (IfSendMessage)
            GameSendMsg.AttackStopNotice_bw(_sessionId, state, this.transform.position, pos);
    }

    /// <summary>
    /// Creates up to three buffers per passive, skipping slots whose effect id is 0 or less; with
    /// no BufferMgr_bw on the object nothing is created.
    /// </summary>
    public void ProcessPassiveSkill_bw(List<SkillPojo_bw> pos)
    {
        if (pos != null)
        {
            if (_bufferMgr == null)
                _bufferMgr = this.GetComponent<BufferMgr_bw>();

            foreach (SkillPojo_bw po in pos)
            {
                BufferParamsPo_bw b1Po = new BufferParamsPo_bw();
                b1Po._effectid = po.Buff_1;
                b1Po._bufferValue1 = po.Buff_1_1;
                b1Po._bufferValue2 = po.Buff_1_2;
                b1Po._bufferValue3 = po.Buff_1_3;
                b1Po._bufferLevel = po.Level;

                BufferParamsPo_bw b2Po = new BufferParamsPo_bw();
                b2Po._effectid = po.Buff_2;
                b2Po._bufferValue1 = po.Buff_2_1;
                b2Po._bufferValue2 = po.Buff_2_2;
                b2Po._bufferValue3 = po.Buff_2_3;
                b2Po._bufferLevel = po.Level;

                BufferParamsPo_bw b3Po = new BufferParamsPo_bw();
                b3Po._effectid = po.Buff_3;
                b3Po._bufferValue1 = po.Buff_3_1;
                b3Po._bufferValue2 = po.Buff_3_2;
                b3Po._bufferValue3 = po.Buff_3_3;
                b3Po._bufferLevel = po.Level;

                if (_bufferMgr != null)
                {
                    if (b1Po._effectid > 0)
                        _bufferMgr.CreateBuffer_bw(b1Po);

                    if (b2Po._effectid > 0)
                        _bufferMgr.CreateBuffer_bw(b2Po);

                    if (b3Po._effectid > 0)
                        _bufferMgr.CreateBuffer_bw(b3Po);
                }
            }
        }
    }

    /// <summary>
    /// Starts the valid skill equipped at the given position and returns its cooldown in seconds,
    /// or 0 when refused.
    /// </summary>
    public float BeginSkillAttack_bw(int skillIndex)
    {
        if (Working != true)
            return 0;

        if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_HIT ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.BEATEN_FLY ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.ENTER_JUMP ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_UNCATCH_SKILL ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_SPECIAL_1 ||
            _actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_CATCH_SKILL)
            return 0;

        if (_attackMgr.SessionId <= 0)
            _attackMgr.SessionId = SessionId;

        // The value is bounds-checked against the array length but then matched as an
        // EquipPosition, not used as an index.
        if (_skillPoList != null && skillIndex >= 0 && skillIndex < _skillPoList.Length)
        {
            SkillPojo_bw po = GetValidSkillByPosition_bw(skillIndex);

            if (po != null)
            {
                if (po != null && (Game.GainServerTimeInMills_bw() - po.BeginTime > po.CoolDown - po._reduceCd * 1000) && po._valid == true)
                {
                    int para = 1;
                    // Direction is kept as is; unlike the point-aimed overload the actor is not
                    // turned first.
                    if (_actionMgr.CurrentDirection().x < 0)
                        para = -1;

                    if (IfSendMessage)
                    {
                        GameSendMsg.SkillStartNotice_bw(_sessionId, po.Id, this.transform.position, para, false);
                        _attackStartHandler = new AttackCommandPo_bw.PlayStartCallback(this.AttackStartHandler);
                    }
                    else
                        _attackStartHandler = null;

                    // The current skill id is set before the attack call here, while the other
                    // starts set it afterwards.
                    _currentSkillId = po.Id;

                    BufferParamsPo_bw b1Po = new BufferParamsPo_bw();
                    b1Po._effectid = po.Buff_1;
                    b1Po._bufferValue1 = po.Buff_1_1;
                    b1Po._bufferValue2 = po.Buff_1_2;
                    b1Po._bufferValue3 = po.Buff_1_3;
                    b1Po._bufferLevel = po.Level;

                    BufferParamsPo_bw b2Po = new BufferParamsPo_bw();
                    b2Po._effectid = po.Buff_2;
                    b2Po._bufferValue1 = po.Buff_2_1;
                    b2Po._bufferValue2 = po.Buff_2_2;
                    b2Po._bufferValue3 = po.Buff_2_3;
                    b2Po._bufferLevel = po.Level;



                    BufferParamsPo_bw b3Po = new BufferParamsPo_bw();
                    b3Po._effectid = po.Buff_3;
                    b3Po._bufferValue1 = po.Buff_3_1;
                    b3Po._bufferValue2 = po.Buff_3_2;
                    b3Po._bufferValue3 = po.Buff_3_3;
                    b3Po._bufferLevel = po.Level;

                    ProcessPassiveSkill_bw(po._passives);
                    bool move = false;
                    if (po.Move == 2)
                        move = true;
                    _attackMgr.ClearAttackCommond_bw();

                    bool playPause;
                    if (po.Pause == 1)
                        playPause = true;
                    else
                        playPause = false;

                    if (this._moveMgr == null)
                        _moveMgr = this.GetComponent<MoveMgr_bw>();

                    if (this._moveMgr != null)
                        this._moveMgr.Display();

                    _attackMgr.Attack(PackageCollision.CollisionType.BULLET, true, BytesPackage.PackageAction.USE_UNCATCH_SKILL, po.Act_Name, _actionMgr.CurrentDirection(), 0, po.EndEffect, po.Sk_Emitters, po.Level, move, b1Po, b2Po, b3Po, playPause, po.Pause_Time, _attackStartHandler, SkillAttackEndHandler_bw);

                    // Stamps the cooldown start; the return value is the effective cooldown in
                    // seconds.
                    po.BeginTime = Game.GainServerTimeInMills_bw();
                    return (po.CoolDown / 1000f - po._reduceCd);
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// 根据横向位置使用指定技能，暂时只有角色、宠物使用
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public void BeginSkillAttackMessage_bw(int skillIndex, Vector3 position, int direction, bool isCatch)
    {
        // Replays a skill announced by a message; only the knock-fly state blocks it, and no
        // cooldown, validity or outgoing message is involved.
        if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.BEATEN_FLY)
            return;

        if (_attackMgr.SessionId <= 0)
            _attackMgr.SessionId = SessionId;

        if (_skillPoList != null)
        {
            SkillPojo_bw po = null;
            // The value is used as a skill id, and GetSkillPo_bw loads the skill if this actor has
            // not loaded it yet.
            po = GetSkillPo_bw(skillIndex);

            if (po != null)
            {
                // The reported position is applied through the action manager only when the attack
                // manager asks for it.
                if (this._attackMgr.IfSetPositionOnce_bw(position))
                    _actionMgr._appendAttack(position);

                BufferParamsPo_bw b1Po = new BufferParamsPo_bw();
                b1Po._effectid = po.Buff_1;
                b1Po._bufferValue1 = po.Buff_1_1;
                b1Po._bufferValue2 = po.Buff_1_2;
                b1Po._bufferValue3 = po.Buff_1_3;
                b1Po._bufferLevel = po.Level;

                BufferParamsPo_bw b2Po = new BufferParamsPo_bw();
                b2Po._effectid = po.Buff_2;
                b2Po._bufferValue1 = po.Buff_2_1;
                b2Po._bufferValue2 = po.Buff_2_2;
                b2Po._bufferValue3 = po.Buff_2_3;
                b2Po._bufferLevel = po.Level;

                BufferParamsPo_bw b3Po = new BufferParamsPo_bw();
                b3Po._effectid = po.Buff_3;
                b3Po._bufferValue1 = po.Buff_3_1;
                b3Po._bufferValue2 = po.Buff_3_2;
                b3Po._bufferValue3 = po.Buff_3_3;
                b3Po._bufferLevel = po.Level;

                ProcessPassiveSkill_bw(po._passives);
                bool move = false;
                if (po.Move == 2)
                    move = true;
                _attackMgr.ClearAttackCommond_bw();

                // Pending stop points of normal attacks are cleared so they do not run after the
                // skill.
                if (this._normalAttackMgr != null)
                    this._normalAttackMgr.ClearStopPoints_bw();

                bool playPause;
                if (po.Pause == 1)
                    playPause = true;
                else
                    playPause = false;

                // Facing comes from the message's direction sign: negative means left, zero or
                // positive right.
                Vector3 attackDir = _actionMgr.RightDirection;
                if (direction < 0)
                    attackDir = _actionMgr.LeftDirection;

                // Queued action commands are dropped so the replayed skill is not delayed by older
                // ones.
                _actionMgr.ClearCommands();

                // If an uncatch skill is already playing and this is not a catch, the new skill is
                // queued behind it instead of interrupting.
                if (_actionMgr.CurrentActionStatus == BytesPackage.PackageAction.USE_UNCATCH_SKILL && isCatch == false)
                    _attackMgr.PushAttackCommand_bw(PackageCollision.CollisionType.BULLET, false, BytesPackage.PackageAction.USE_UNCATCH_SKILL, po.Act_Name, attackDir, 0, po.EndEffect, po.Sk_Emitters, po.Level, move, b1Po, b2Po, b3Po, playPause, po.Pause_Time, null, null);
                else
                {
                    if (this._moveMgr == null)
                        _moveMgr = this.GetComponent<MoveMgr_bw>();

                    if (this._moveMgr != null)
                        this._moveMgr.Display();
                    // Remote attacks are not sent again and get no start or end callbacks, so they
                    // trigger no further notices.
                    _attackMgr.Attack(PackageCollision.CollisionType.BULLET, false, BytesPackage.PackageAction.USE_UNCATCH_SKILL, po.Act_Name, attackDir, 0, po.EndEffect, po.Sk_Emitters, po.Level, move, b1Po, b2Po, b3Po, playPause, po.Pause_Time, null, null);
                    this._currentSkillId = po.Id;
                }
            }
        }
    }
}
