/*
 * Keeps a per-actor list of timed buff entries, and applies and reverts their effects on the
 * actor's sibling components. CreateBuffer_bw turns a parameter object into a configured entry,
 * and HandleBuffer_bw dispatches on its effect code, Buff_1. Some codes act once. Others change a
 * stat or state, stamp BeginTime from server time and go into _bufferPojoList through
 * AddBuffer_bw. Each frame, Update walks that list and HandlingBuffer_bw calls the matching
 * Handleing method, which undoes the same change and removes the entry once Type_Time seconds have
 * passed since BeginTime. A stun also disables the actor's working components and keeps a stun
 * effect positioned in LateUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public partial class BufferMgr_bw : BaseBattleMgr_bw
{
    /// <summary>
    /// Cap checked in AddBuffer_bw. When the list grows past 20 entries, the newest entry is given
    /// a zero duration rather than being refused.
    /// </summary>
    private int _maxBufferCount = 20;
    
    /// <summary>
    /// Active timed entries. Start or AddBuffer_bw creates the list lazily, and Update scans it
    /// every frame. DestoryAll_bw sets it to null, after which Update and the lookup methods do
    /// nothing.
    /// </summary>
    public List<BufferPojo_bw> _bufferPojoList;
    /// <summary>
    /// 眩晕效果
    /// </summary>
    public EffectMgr_bw _swoonEffectMgr;
    /// <summary>
    /// Sprite transform looked up by _colligation. Its position is added to the actor's position,
    /// so the stun effect sits on that part of the sprite rather than at the root.
    /// </summary>
    private SpriteTransform _swaoonSpriteTrans;
    /// <summary>
    /// Name passed to SpriteRender.GetSpriteTransform. It is kept so LateUpdate can look the
    /// transform up again every frame.
    /// </summary>
    private string _colligation;
    /// <summary>
    /// Offsets from the effect record. They are added after the sprite-transform offset whenever
    /// the stun effect is placed.
    /// </summary>
    private float _swaoonX;
    private float _swoonY;
    /// <summary>
    /// Sibling components. Start fills any that are unassigned with GetComponent, and several
    /// handlers retry that lookup before use.
    /// </summary>
    public MoveMgr_bw _moveMgr;
    public NormalAttackMgr_bw _normalAttackMgr;
    public SkillAttackMgr_bw _skillMgr;
    public BeAttackedMgr_bw _beAttackedMgr;
    public MonsterAIMgr_bw _monsterAIMgr;
    /// <summary>
    /// Same code as the case in HandleBuffer_bw that calls UnderAttackFlyMove.
    /// </summary>
    public static int BE_ATTACKED_IN_FLY = 21000;

    /// <summary>
    /// Per-frame expiry check for one list entry, chosen by Buff_1. A code with no case here, such
    /// as 12000 or 15000, is never expired by this method.
    /// </summary>
    private void HandlingBuffer_bw(BufferPojo_bw po)
    {
        if (po != null)
        {
            int buffId = po.Buff_1;
            switch (buffId)
            {
                case 10000:
                    // The stun is checked inline. Type_Time is in seconds and BeginTime in
                    // milliseconds, so with BeginTime 20,000 and Type_Time 1.5 the stun ends once
                    // server time reaches 21,500.
                    if ((Game.GainServerTimeInMills_bw() - po.BeginTime) >= po.Type_Time * 1000f)
                    {
                        // Controls are given back only while the actor is not in the dead action,
                        // so a stun that runs out after death does not restart input or AI.
                        if (_normalAttackMgr != null && _normalAttackMgr._actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
                        {
                            SetAllWork_bw(true);
                        }
                        // Removing the entry and clearing _swoonEffectMgr together stop LateUpdate
                        // from moving the stun effect after the stun ends.
                        _bufferPojoList.Remove(po);
                        po = null;
                        _swoonEffectMgr = null;
                    }
                    break;
                case 50:
                    Handleing50(po);
                    break;
                case 60:
                    Handleing60(po);
                    break;
                case 70:
                    Handleing70(po);
                    break;
                case 80:
                    Handleing80(po);
                    break;
                case 90:
                    Handleing90(po);
                    break;
                case 100:
                    Handleing100(po);
                    break;
                case 110:
                    Handleing110(po);
                    break;
                case 120:
                    Handleing120(po);
                    break;
                case 130:
                    Handleing130(po);
                    break;
                case 170:
                    Handleing170(po);
                    break;
                case 1050:
                    Handleing1050(po);
                    break;
                case 1060:
                    Handleing1060(po);
                    break;
                case 1070:
                    Handleing1070(po);
                    break;
                case 1080:
                    Handleing1080(po);
                    break;
                case 1090:
                    Handleing1090(po);
                    break;
                case 1100:
                    Handleing1100(po);
                    break;
                case 2030:
                    Handleing2030(po);
                    break;
                case 11000:
                    Handleing11000(po);
                    break;
                case 16000:
                    Handleing16000(po);
                    break;
                case 18000:
                    Handleing18000(po);
                    break;
                case 19000:
                    Handleing19000(po);
                    break;
            }
        }
    }

    /// <summary>
    /// Expiry of the flat physics-attack bonus. It subtracts Buff_1_1 * Level, the same product
    /// Handle50 added, so both values must stay unchanged while the entry is active. For example,
    /// 30 at level 3 is added as 90 and taken back as 90.
    /// </summary>
    private void Handleing50(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 50))
        {
            // The test is strictly greater than. With BeginTime 10,000 ms and Type_Time 5, the
            // entry survives at 15,000 and is removed on the first frame after that.
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                // The entry is removed whether or not the component reference exists.
                if (_normalAttackMgr != null)
                {
                    _normalAttackMgr.Data._PhysicsAttackAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the flat physics-defence bonus, which is held on the be-attacked component's Data.
    /// </summary>
    private void Handleing60(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 60))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._PhysicsDefenceAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the flat magic-attack bonus on the normal-attack Data that Handle70 raised.
    /// </summary>
    private void Handleing70(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 70))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_normalAttackMgr != null)
                {
                    _normalAttackMgr.Data._MagicAttackAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the flat magic-defence bonus on the be-attacked Data that Handle80 raised.
    /// </summary>
    private void Handleing80(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 80))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._MagicDefenceAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the stunt-attack bonus. That bonus lives on the skill manager's PlayerPojo rather
    /// than on a Data object.
    /// </summary>
    private void Handleing90(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 90))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_skillMgr != null)
                {
                    _skillMgr.PlayerPojo._StuntAttackAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the stunt-defence bonus that Handle100 added to the be-attacked Data.
    /// </summary>
    private void Handleing100(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 100))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._StuntDefenceAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the _HitAdded bonus that Handle110 applied.
    /// </summary>
    private void Handleing110(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 110))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._HitAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the _DuckAdded bonus that Handle120 applied.
    /// </summary>
    private void Handleing120(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 120))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._DuckAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the _CrtAdded bonus that Handle130 applied.
    /// </summary>
    private void Handleing130(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 130))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._CrtAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts the _DamageAdded bonus that Handle170 applied.
    /// </summary>
    private void Handleing170(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 170))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr.Data._DamageAdded -= (po.Buff_1_1 * po.Level);
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Reverts a percentage bonus. The int product is divided by 10000f: Buff_1_1 500 at Level 2
    /// gives 1000 / 10000 = 0.1 taken off. Level is the value Handle1050 may have overwritten from
    /// Buff_1_2, so the same amount is removed.
    /// </summary>
    private void Handleing1050(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1050))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_normalAttackMgr != null)
                {
                    _normalAttackMgr.AttackMgr._physicsAttackAddPercent -= po.Buff_1_1 * po.Level / 10000f;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Same percentage revert, but applied to the be-attacked component's own
    /// _physicsAttackAddPercent field rather than to an AttackMgr.
    /// </summary>
    private void Handleing1060(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1060))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr._physicsAttackAddPercent -= po.Buff_1_1 * po.Level / 10000f;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage revert for magic attack on the normal-attack manager's AttackMgr.
    /// </summary>
    private void Handleing1070(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1070))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_normalAttackMgr != null)
                {
                    _normalAttackMgr.AttackMgr._magicAttackAddPercent -= po.Buff_1_1 * po.Level / 10000f;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage revert on the be-attacked component's _magicAttackAddPercent.
    /// </summary>
    private void Handleing1080(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1080))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr._magicAttackAddPercent -= po.Buff_1_1 * po.Level / 10000f;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage revert for stunt attack on the skill manager's AttackMgr.
    /// </summary>
    private void Handleing1090(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1090))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_skillMgr != null)
                {
                    _skillMgr.AttackMgr._stuntAttackAddPercent -= po.Buff_1_1 * po.Level / 10000f;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage revert on the be-attacked component's _stuntAttackAddPercent.
    /// </summary>
    private void Handleing1100(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1100))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr._stuntAttackAddPercent -= po.Buff_1_1 * po.Level / 10000f;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Undoes the cooldown cut on the skill whose id Handle2030 saved in Buff_1_3, not on the skill
    /// now in use. If that skill is no longer found, nothing is undone, but the entry is still
    /// removed.
    /// </summary>
    private void Handleing2030(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 2030))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_skillMgr != null)
                {
                    SkillPojo_bw skillPo = _skillMgr.GetSkillPo_bw(po.Buff_1_3);
                    if (skillPo != null)
                    {
                        skillPo._reduceCd -= (po.Buff_1_1 * po.Level);
                    }
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// When the move-speed entry expires, this stops its move effect and restores the speed through
    /// MoveMgr_bw. The component is looked up first if the reference is empty.
    /// </summary>
    private void Handleing11000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 11000))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_moveMgr == null)
                {
                    _moveMgr = this.gameObject.GetComponent<MoveMgr_bw>();
                }
                if (_moveMgr != null)
                {
                    _moveMgr.StopMoveEffect_bw();
                    _moveMgr.ResumeMoveSpeed_bw();
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Ends the state that Handle16000 set, by clearing _ifNoEffectBeAttacked on the be-attacked
    /// component.
    /// </summary>
    private void Handleing16000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 16000))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_beAttackedMgr == null)
                {
                    _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
                }
                if (_beAttackedMgr != null)
                {
                    _beAttackedMgr._ifNoEffectBeAttacked = false;
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Ends the state that Handle18000 set. If needed, it finds the battle manager by the object
    /// name "BattleMgr", then clears Disappear_bw and _ifBeProtect on this actor's record looked up
    /// by SessionId.
    /// </summary>
    private void Handleing18000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 18000))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_battleMgr == null)
                {
                    GameObject battleGo = GameObject.Find("BattleMgr");
                    if (battleGo != null)
                    {
                        _battleMgr = battleGo.GetComponent<BattleMgr_bw>();
                    }
                }
                if (_battleMgr != null)
                {
                    ActorObjectPojo_bw ao = _battleMgr.GetActorObject_bw(this.SessionId);
                    if (ao != null)
                    {
                        ao.Disappear_bw = false;
                        ao._beAttackMgr._ifBeProtect = false;
                    }
                }
                SubBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Ends the state that Handle19000 set, by calling Display on the move manager.
    /// </summary>
    private void Handleing19000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 19000))
        {
            if ((Game.GainServerTimeInMills_bw() - po.BeginTime) > (po.Type_Time * 1000f))
            {
                if (_moveMgr == null)
                {
                    _moveMgr = this.gameObject.GetComponent<MoveMgr_bw>();
                }
                if (_moveMgr != null)
                {
                    _moveMgr.Display();
                }
                SubBuffer_bw(po);
            }
        }
    }

    #region

    /// <summary>
    /// Entry point for a newly created entry, dispatching on Buff_1. Start runs first, so the
    /// component references and the list exist even if Unity has not yet called Start on this
    /// object. Codes 12000, 13000, 20000, 21000, 1010, 2040, 2050 and 15000 act once and are not
    /// stored. The other handled codes are stored by their handler.
    /// </summary>
    private void HandleBuffer_bw(BufferPojo_bw b)
    {
        if (b != null)
        {
            int buffId = b.Buff_1;
            Start();
            switch (buffId)
            {
                // Launch reaction. The three values go straight to the be-attacked manager, and
                // nothing is put into the list.
                case 12000:
                    if (_beAttackedMgr != null)
                    {
                        _beAttackedMgr.BeAttackedFly_bw(b.Buff_1_1, b.Buff_1_2, b.Buff_1_3);
                        // Setting b to null clears only this method's local reference. The caller
                        // and the list are unaffected.
                        b = null;
                    }
                    break;
                case 13000:
                    if (_beAttackedMgr != null)
                    {
                        _beAttackedMgr.BeAttackedMove_bw(b.Buff_1_1, b.Buff_1_2, b.Buff_1_3);
                        // List.Remove returns false and changes nothing when the entry was never
                        // stored.
                        _bufferPojoList.Remove(b);
                        b = null;
                    }
                    break;
                // Stun. HandleSwoon_bw stores the entry and disables the actor's controls.
                case 10000:
                    HandleSwoon_bw(b);
                    break;
                case 50:
                    Handle50(b);
                    break;
                case 60:
                    Handle60(b);
                    break;
                case 70:
                    Handle70(b);
                    break;
                case 80:
                    Handle80(b);
                    break;
                case 90:
                    Handle90(b);
                    break;
                case 100:
                    Handle100(b);
                    break;
                case 110:
                    Handle110(b);
                    break;
                case 120:
                    Handle120(b);
                    break;
                case 130:
                    Handle130(b);
                    break;
                case 170:
                    Handle170(b);
                    break;
                case 1010:
                    Handle1010(b);
                    break;
                case 1050:
                    Handle1050(b);
                    break;
                case 1060:
                    Handle1060(b);
                    break;
                case 1070:
                    Handle1070(b);
                    break;
                case 1080:
                    Handle1080(b);
                    break;
                case 1090:
                    Handle1090(b);
                    break;
                case 1100:
                    Handle1100(b);
                    break;
                case 2030:
                    Handle2030(b);
                    break;
                case 2040:
                    Handle2040(b);
                    break;
                case 2050:
                    Handle2050(b);
                    break;
                case 11000:
                    Handle11000(b);
                    break;
                case 15000:
                    Handle15000(b);
                    break;
                case 16000:
                    Handle16000(b);
                    break;
                case 18000:
                    Handle18000(b);
                    break;
                case 19000:
                    Handle19000(b);
                    break;
                case 20000:
                    if (_skillMgr != null)
                    {
                        // One-shot action. The three values and the level are passed to
                        // SkillAttackMgr_bw.Catch.
                        _skillMgr.Catch(b.Buff_1_1, b.Buff_1_2, b.Buff_1_3, b.Level);
                        _bufferPojoList.Remove(b);
                        b = null;
                    }
                    break;
                // Code 21000 is the same value as BE_ATTACKED_IN_FLY.
                case 21000:
                    if (_beAttackedMgr != null)
                    {
                        _beAttackedMgr.UnderAttackFlyMove(b.Buff_1_1, b.Buff_1_2, b.Buff_1_3);
                        _bufferPojoList.Remove(b);
                        b = null;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Applies a flat physics-attack bonus of Buff_1_1 * Level and starts its timer. A zero
    /// Buff_1_1 skips both the bonus and the list, so there is nothing left to expire.
    /// </summary>
    private void Handle50(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 50))
        {
            if (_normalAttackMgr == null)
            {
                _normalAttackMgr = this.gameObject.GetComponent<NormalAttackMgr_bw>();
            }
            if ((_normalAttackMgr != null) && (po.Buff_1_1 != 0))
            {
                _normalAttackMgr.Data._PhysicsAttackAdded += (po.Buff_1_1 * po.Level);
                // BeginTime is stamped when the bonus is applied, not when the entry is built. The
                // duration counts from the moment the change takes effect.
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat physics-defence bonus on the be-attacked Data. Handleing60 subtracts the same product.
    /// </summary>
    private void Handle60(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 60))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._PhysicsDefenceAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat magic-attack bonus on the normal-attack Data. Handleing70 subtracts the same product.
    /// </summary>
    private void Handle70(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 70))
        {
            if (_normalAttackMgr == null)
            {
                _normalAttackMgr = this.gameObject.GetComponent<NormalAttackMgr_bw>();
            }
            if ((_normalAttackMgr != null) && (po.Buff_1_1 != 0))
            {
                _normalAttackMgr.Data._MagicAttackAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat magic-defence bonus on the be-attacked Data. Handleing80 reverses it.
    /// </summary>
    private void Handle80(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 80))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._MagicDefenceAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat stunt-attack bonus, added to the skill manager's PlayerPojo.
    /// </summary>
    private void Handle90(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 90))
        {
            if (_skillMgr == null)
            {
                _skillMgr = this.gameObject.GetComponent<SkillAttackMgr_bw>();
            }
            if ((_skillMgr != null) && (po.Buff_1_1 != 0))
            {
                _skillMgr.PlayerPojo._StuntAttackAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat stunt-defence bonus on the be-attacked Data.
    /// </summary>
    private void Handle100(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 100))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._StuntDefenceAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat _HitAdded bonus on the be-attacked Data. A zero Buff_1_1 leaves the entry unstored.
    /// </summary>
    private void Handle110(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 110))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._HitAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat _DuckAdded bonus on the be-attacked Data.
    /// </summary>
    private void Handle120(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 120))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._DuckAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat _CrtAdded bonus on the be-attacked Data.
    /// </summary>
    private void Handle130(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 130))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._CrtAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Flat _DamageAdded bonus on the be-attacked Data.
    /// </summary>
    private void Handle170(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 170))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                _beAttackedMgr.Data._DamageAdded += (po.Buff_1_1 * po.Level);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// One-shot life change, sized as a fraction of max Blood in ten-thousandths. Blood 2000 with
    /// Buff_1_1 1500 gives (int)(2000 * 0.15) = 300. The entry is not stored, so there is nothing
    /// to revert.
    /// </summary>
    private void Handle1010(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1010))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                int addLife = (int)(_beAttackedMgr.Data.Blood * (po.Buff_1_1 / 10000f));
                int totalLife = (_beAttackedMgr.Life + addLife);
                // A change that would take Life below 1 is cut so that Life plus the change is
                // exactly 1. For example, Life 50 with addLife -200 gives a total of -150, and
                // addLife becomes 1 - 50 = -49.
                if (totalLife < 1)
                {
                    addLife = (1 - _beAttackedMgr.Life);
                }
                else if (totalLife > _beAttackedMgr.Data.Blood)
                {
                    addLife = (_beAttackedMgr.Data.Blood);
                }
                _beAttackedMgr.AddLife(addLife, 0);
            }
        }
    }

    /// <summary>
    /// Percentage bonus. When Buff_1_2 is 0 or more, it replaces Level before the amount is
    /// computed, and the entry keeps that Level so the expiry removes the same amount. For example,
    /// Buff_1_1 250 and Buff_1_2 4 give 250 * 4 / 10000 = 0.1.
    /// </summary>
    private void Handle1050(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1050))
        {
            if (_normalAttackMgr == null)
            {
                _normalAttackMgr = this.gameObject.GetComponent<NormalAttackMgr_bw>();
            }
            if ((_normalAttackMgr != null) && (po.Buff_1_1 != 0))
            {
                // A negative Buff_1_2 leaves Level as it was configured.
                if (po.Buff_1_2 >= 0)
                {
                    po.Level = po.Buff_1_2;
                }
                _normalAttackMgr.AttackMgr._physicsAttackAddPercent += po.Buff_1_1 * po.Level / 10000f;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage bonus on the be-attacked component's _physicsAttackAddPercent, with the same
    /// Level override as Handle1050.
    /// </summary>
    private void Handle1060(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1060))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                if (po.Buff_1_2 >= 0)
                {
                    po.Level = po.Buff_1_2;
                }
                _beAttackedMgr._physicsAttackAddPercent += po.Buff_1_1 * po.Level / 10000f;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage magic-attack bonus on the normal-attack manager's AttackMgr.
    /// </summary>
    private void Handle1070(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1070))
        {
            if (_normalAttackMgr == null)
            {
                _normalAttackMgr = this.gameObject.GetComponent<NormalAttackMgr_bw>();
            }
            if ((_normalAttackMgr != null) && (po.Buff_1_1 != 0))
            {
                if (po.Buff_1_2 >= 0)
                {
                    po.Level = po.Buff_1_2;
                }
                _normalAttackMgr.AttackMgr._magicAttackAddPercent += po.Buff_1_1 * po.Level / 10000f;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage bonus on the be-attacked component's _magicAttackAddPercent.
    /// </summary>
    private void Handle1080(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1080))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                if (po.Buff_1_2 >= 0)
                {
                    po.Level = po.Buff_1_2;
                }
                _beAttackedMgr._magicAttackAddPercent += po.Buff_1_1 * po.Level / 10000f;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage stunt-attack bonus on the skill manager's AttackMgr.
    /// </summary>
    private void Handle1090(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1090))
        {
            if (_skillMgr == null)
            {
                _skillMgr = this.gameObject.GetComponent<SkillAttackMgr_bw>();
            }
            if ((_skillMgr != null) && (po.Buff_1_1 != 0))
            {
                if (po.Buff_1_2 >= 0)
                {
                    po.Level = po.Buff_1_2;
                }
                _skillMgr.AttackMgr._stuntAttackAddPercent += po.Buff_1_1 * po.Level / 10000f;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Percentage bonus on the be-attacked component's _stuntAttackAddPercent.
    /// </summary>
    private void Handle1100(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 1100))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if ((_beAttackedMgr != null) && (po.Buff_1_1 != 0))
            {
                if (po.Buff_1_2 >= 0)
                {
                    po.Level = po.Buff_1_2;
                }
                _beAttackedMgr._stuntAttackAddPercent += po.Buff_1_1 * po.Level / 10000f;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Cuts the cooldown of the skill now in use by Buff_1_1 * Level. It needs a current skill id
    /// above zero and a matching skill record; otherwise nothing is applied or stored.
    /// </summary>
    private void Handle2030(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 2030))
        {
            if (_skillMgr == null)
            {
                _skillMgr = this.gameObject.GetComponent<SkillAttackMgr_bw>();
            }
            if ((_skillMgr != null) && (po.Buff_1_1 != 0) && (_skillMgr._currentSkillId > 0))
            {
                SkillPojo_bw skillPo = _skillMgr.GetSkillPo_bw(_skillMgr._currentSkillId);
                if (skillPo != null)
                {
                    skillPo._reduceCd += (po.Buff_1_1 * po.Level);
                    po.Buff_1_3 = skillPo.Id;   // 到时从同一技能撤回
                    po.BeginTime = Game.GainServerTimeInMills_bw();
                    AddBuffer_bw(po);
                }
            }
        }
    }

    /// <summary>
    /// One-shot reset of every skill cooldown. If the actor has a PlayerOperatorMgr_bw, its stick
    /// cooldowns are reset too. Nothing is stored, and Buff_1_1 is not required.
    /// </summary>
    private void Handle2040(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 2040))
        {
            if (_skillMgr == null)
            {
                _skillMgr = this.gameObject.GetComponent<SkillAttackMgr_bw>();
            }
            if (_skillMgr != null)
            {
                _skillMgr.RefreshAllSkillCd_bw();
            }
            PlayerOperatorMgr_bw op = this.gameObject.GetComponent<PlayerOperatorMgr_bw>();
            if (op != null)
            {
                op.RefreshSticksCD_bw();
            }
        }
    }

    /// <summary>
    /// One-shot duration change for another active entry. It finds the entry whose Id equals
    /// Buff_1_2 and adds Buff_1_1 * Level to its Type_Time, which the expiry check reads as
    /// seconds. For example, 2 * 3 adds 6 seconds, and a negative product shortens the entry.
    /// </summary>
    private void Handle2050(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 2050) && (po.Buff_1_1 != 0))
        {
            BufferPojo_bw bPo = GetBufferPo_bw(po.Buff_1_2);
            if (bPo != null)
            {
                bPo.Type_Time += po.Buff_1_1 * po.Level;
            }
        }
    }

    /// <summary>
    /// Move-speed change in ten-thousandths, passed as a float, so -3000 becomes -0.3. Buff_1_2 is
    /// passed through as the second argument.
    /// </summary>
    private void Handle11000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 11000))
        {
            if (_moveMgr == null)
            {
                _moveMgr = this.gameObject.GetComponent<MoveMgr_bw>();
            }
            if ((_moveMgr != null) && (po.Buff_1_1 != 0))
            {
                _moveMgr.AddPercentMoveSpeed_bw((float)po.Buff_1_1 / 10000, po.Buff_1_2, false);
                po.BeginTime = Game.GainServerTimeInMills_bw();
                // Any existing 11000 entry is removed before the new one is added, so only one is
                // kept. The old entry's expiry step does not run, and the new entry's expiry
                // restores speed once.
                BufferPojo_bw buffPo = GetBufferPoByEffectId_bw(po.Buff_1);
                if (buffPo != null)
                {
                    SubBuffer_bw(buffPo);
                }
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// One-shot summon. It needs positive Buff_1_1 and Buff_1_2, a non-negative Buff_1_3 and a
    /// battle manager that is already set. Target, this object's position and the action manager's
    /// current direction go to AddCallPlayerPo_bw. Nothing is stored.
    /// </summary>
    private void Handle15000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 15000) && (po.Buff_1_1 > 0) && (po.Buff_1_2 > 0) && (po.Buff_1_3 >= 0))
        {
            if (_battleMgr != null)
            {
                if (_actionMgrField == null)
                {
                    _actionMgrField = this.gameObject.GetComponent<ActionMgr_bw>();
                }
                _battleMgr.AddCallPlayerPo_bw(Target, po.Buff_1_1, po.Buff_1_2, po.Buff_1_3, this.transform.position, _actionMgr.CurrentDirection());
            }
        }
    }

    /// <summary>
    /// Sets _ifNoEffectBeAttacked and stores the entry. An earlier 16000 entry is removed first, so
    /// the timer restarts instead of two entries running at once.
    /// </summary>
    private void Handle16000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 16000))
        {
            if (_beAttackedMgr == null)
            {
                _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
            }
            if (_beAttackedMgr != null)
            {
                BufferPojo_bw bPo = GetBufferPoByEffectId_bw(po.Buff_1);
                if (bPo != null)
                {
                    SubBuffer_bw(bPo);
                }
                _beAttackedMgr._ifNoEffectBeAttacked = true;
                po.BeginTime = Game.GainServerTimeInMills_bw();
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Sets Disappear_bw and _ifBeProtect on this actor's record for SessionId, and shifts the
    /// transform Buff_1_1 units in the facing direction.
    /// </summary>
    private void Handle18000(BufferPojo_bw po)
    {
        // 隐身
        if ((po != null) && (po.Buff_1 == 18000))
        {
            if (_battleMgr == null)
            {
                GameObject battleMgrGo = GameObject.Find("BattleMgr");
                if (battleMgrGo != null)
                {
                    _battleMgr = battleMgrGo.GetComponent<BattleMgr_bw>();
                }
            }
            if (_battleMgr != null)
            {
                ActorObjectPojo_bw ao = _battleMgr.GetActorObject_bw(SessionId);
                if (_actionMgrField == null)
                {
                    _actionMgrField = this.gameObject.GetComponent<ActionMgr_bw>();
                }
                if (ao != null)
                {
                    // Facing comes from the sign of the current direction's x. A negative x gives
                    // -1 (left); anything else, zero included, gives +1 (right).
                    int leftOrRight = 1;
                    if ((ao._actionMgr.CurrentDirection()).x < 0)
                    {
                        leftOrRight = -1;
                    }
                    ao.Disappear_bw = true;
                    ao._beAttackMgr._ifBeProtect = true;
                    Vector3 v3 = this.transform.position;
                    // Both the start point and the shifted point go through SetStopRange. If the
                    // first call leaves x at 10, Buff_1_1 3 while facing left gives 7 before the
                    // second limit is applied.
                    v3 = _actionMgr.SetStopRange(v3);
                    v3.x += leftOrRight * po.Buff_1_1;
                    v3 = ao._moveMgr._actionMgr.SetStopRange(v3);
                    this.transform.position = v3;
                    po.BeginTime = Game.GainServerTimeInMills_bw();
                    // As with 11000 and 16000, an earlier 18000 entry is dropped first, so only
                    // the newest timer applies.
                    BufferPojo_bw buffPo = GetBufferPoByEffectId_bw(po.Buff_1);
                    if (buffPo != null)
                    {
                        SubBuffer_bw(buffPo);
                    }
                    AddBuffer_bw(po);
                }
            }
        }
    }

    /// <summary>
    /// Calls Stealth_bw on the move manager and stores the entry, replacing any earlier 19000
    /// entry. Handleing19000 calls Display when the time is up.
    /// </summary>
    private void Handle19000(BufferPojo_bw po)
    {
        if ((po != null) && (po.Buff_1 == 19000))
        {
            if (_moveMgr == null)
            {
                _moveMgr = this.gameObject.GetComponent<MoveMgr_bw>();
            }
            if (_moveMgr != null)
            {
                _moveMgr.Stealth_bw();
                po.BeginTime = Game.GainServerTimeInMills_bw();
                BufferPojo_bw buffPo = GetBufferPoByEffectId_bw(po.Buff_1);
                if (buffPo != null)
                {
                    SubBuffer_bw(buffPo);
                }
                AddBuffer_bw(po);
            }
        }
    }

    /// <summary>
    /// Builds an entry for a parameter object by fetching the battle manager's record for
    /// _effectid. Buff_1_1, Buff_1_2, Buff_1_3 and Level are overwritten only when the parameter is
    /// not -1, and Type_Time only when the parameter time is above zero. Returns null for a null
    /// parameter, an effect id of 0 or less, or no record.
    /// </summary>
    private BufferPojo_bw GetBufferPo_bw(BufferParamsPo_bw bufferParam)
    {
        if ((bufferParam != null) && (bufferParam._effectid > 0))
        {
            if (_battleMgr == null)
            {
                _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            }
            BufferPojo_bw bPo;
            bPo = _battleMgr.GetBufferPo_bw(bufferParam._effectid);
                if (bPo != null)
                {
                    // -1 means keep the record's value, so 0 is a real override here.
                    if (bufferParam._bufferValue1 != -1)
                    {
                        bPo.Buff_1_1 = bufferParam._bufferValue1;
                    }
                    if (bufferParam._bufferValue2 != -1)
                    {
                        bPo.Buff_1_2 = bufferParam._bufferValue2;
                    }
                    if (bufferParam._bufferValue3 != -1)
                    {
                        bPo.Buff_1_3 = bufferParam._bufferValue3;
                    }
                    if (bufferParam._bufferLevel != -1)
                    {
                        bPo.Level = bufferParam._bufferLevel;
                    }
                    if (bufferParam._bufferTime > 0)
                    {
                        bPo.Type_Time = bufferParam._bufferTime;
                    }
                    return bPo;
                }
            }
        return null;
    }

    /// <summary>
    /// Ends an entry by removing it from the list. No effect is reverted here, so callers that need
    /// a revert do it before this call.
    /// </summary>
    private void SubBuffer_bw(BufferPojo_bw po)
    {
        if (_bufferPojoList != null)
        {
            _bufferPojoList.Remove(po);
            po = null;
        }
    }

    /// <summary>
    /// Linear search by entry Id; the first match wins. Ids of 0 or less return null. Handle2050
    /// uses it to find the entry to extend.
    /// </summary>
    private BufferPojo_bw GetBufferPo_bw(int id)
    {
        if ((id > 0) && (_bufferPojoList != null))
        {
            foreach (BufferPojo_bw bPo in _bufferPojoList)
            {
                if ((bPo != null) && (bPo.Id == id))
                {
                    return bPo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search by effect code Buff_1, returning the first entry with that code. The handlers
    /// that replace an earlier entry of the same code use it.
    /// </summary>
    private BufferPojo_bw GetBufferPoByEffectId_bw(int id)
    {
        if ((id > 0) && (_bufferPojoList != null))
        {
            foreach (BufferPojo_bw bPo in _bufferPojoList)
            {
                if ((bPo != null) && (bPo.Buff_1 == id))
                {
                    return bPo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 销毁管理器及子管理器
    /// </summary>
    public void DestoryAll_bw()
    {
        // Only drops references and empties the list. No active bonus is reverted before the
        // GameObject is destroyed.
        if (_moveMgr != null)
        {
            _moveMgr = null;
        }
        if (_normalAttackMgr != null)
        {
            _normalAttackMgr = null;
        }
        if (_skillMgr != null)
        {
            _skillMgr = null;
        }
        if (_beAttackedMgr != null)
        {
            _beAttackedMgr = null;
        }
        if (_monsterAIMgr != null)
        {
            _monsterAIMgr = null;
        }
        if (_bufferPojoList != null)
        {
            for (int i = 0; i < _bufferPojoList.Count; i++)
            {
                _bufferPojoList[i] = null;
            }
            _bufferPojoList.Clear();
            _bufferPojoList = null;
        }
        if (_swoonEffectMgr != null)
        {
            _swoonEffectMgr = null;
        }
        if (_swaoonSpriteTrans != null)
        {
            _swaoonSpriteTrans = null;
        }
        // Unity carries out Destroy after the current frame's update loop, not at the moment of
        // the call.
        GameObject.Destroy(this.gameObject);
    }

    #region swoon

    /// <summary>
    /// Starts a stun. Buff_1_1 gives the duration in milliseconds, so 1500 becomes Type_Time 1.5
    /// seconds; a Buff_1_1 of 0 or less keeps the configured Type_Time. The entry is matched on Id
    /// here, not on Buff_1.
    /// </summary>
    private void HandleSwoon_bw(BufferPojo_bw po)
    {
        if ((po != null) && (po.Id == 10000))
        {
            if (po.Buff_1_1 > 0)
            {
                po.Type_Time = po.Buff_1_1 / 1000f;
            }
            // A positive Buff_1_2 is an effect id. Its record supplies the animation name, drawing
            // and offsets, and the effect starts at the actor position plus the sprite-transform
            // offset plus the record offsets.
            if (po.Buff_1_2 > 0)
            {
                _swoonEffectMgr = _battleMgr.GetEffectMgr_bw();
                if (_swoonEffectMgr != null)
                {
                    EffectPojo_bw ep = _battleMgr.GetEffectPoById_bw(po.Buff_1_2);
                    if (ep != null)
                    {
                        _colligation = ep.Colligation;
                        _swaoonSpriteTrans = SpriteRender.GetSpriteTransform(_colligation);
                        float x = this.transform.position.x;
                        float y = this.transform.position.y;
                        if (_swaoonSpriteTrans != null && _colligation != null && _colligation != string.Empty)
                        {
                            x = x + _swaoonSpriteTrans.position.x;
                            y = y + _swaoonSpriteTrans.position.y;
                        }
                        _swaoonX = ep.Offset_X;
                        _swoonY = ep.Offset_Y;
                        _swoonEffectMgr.PlayEffectAnimation_bw(ep.Name, po.Type_Time, ep.Drawing, 1, x + _swaoonX, y + _swoonY);
                    }
                }
            }
            // Controls are switched off and the entry stored whether or not an effect started, so
            // the stun applies even when nothing is shown.
            po.BeginTime = Game.GainServerTimeInMills_bw();
            SetAllWork_bw(false);
            AddBuffer_bw(po);
        }
    }

    /// <summary>
    /// 设置Mgr工作
    /// </summary>
    public void SetAllWork_bw(bool b)
    {
        // In GuildTower battles this returns at once, so a stun neither disables nor re-enables
        // anything there.
        if (_battleMgr._battlePlayType == BattlePlayType_bw.GuildTower)
        {
            return;
        }
        // On disable, ForceStop_bw runs first, so a moving actor halts instead of only losing its
        // Working flag.
        if (!b && _moveMgr != null)
        {
            _moveMgr.ForceStop_bw();
        }
        if (_monsterAIMgr != null)
        {
            _monsterAIMgr.Working = b;
        }
        _moveMgr.Working = b;
        _normalAttackMgr.Working = b;
        _skillMgr.Working = b;
        // The operator and player AI components are looked up on each call and skipped when
        // absent.
        PlayerOperatorMgr_bw op = this.gameObject.GetComponent<PlayerOperatorMgr_bw>();
        if (op != null)
        {
            op._working = b;
        }
        PlayerAIMgr_bw ai = this.gameObject.GetComponent<PlayerAIMgr_bw>();
        if (ai != null)
        {
            ai.Working = b;
        }
    }

    /// <summary>
    /// Places the stun effect the same way LateUpdate does, but uses the cached sprite transform.
    /// It needs an entry with Id 10000 and a live effect reference.
    /// </summary>
    private void HandleSwooning_bw(BufferPojo_bw po)
    {
        if ((po != null) && (po.Id == 10000) && (_swoonEffectMgr != null))
        {
            Vector3 v3 = this.transform.position;
            if (_swaoonSpriteTrans != null)
            {
                v3.x += _swaoonSpriteTrans.position.x;
                v3.y += _swaoonSpriteTrans.position.y;
            }
            v3.x = v3.x + _swaoonX;
            v3.y = v3.y + _swoonY;
            _swoonEffectMgr.transform.position = v3;
        }
    }

    #endregion

    #endregion


    /// <summary>
    /// Resolves missing sibling references with GetComponent and creates the list. HandleBuffer_bw
    /// calls it again for each new entry; references that are already set stay unchanged.
    /// </summary>
    void Start()
    {
        if (_moveMgr == null)
        {
            _moveMgr = this.gameObject.GetComponent<MoveMgr_bw>();
        }
        if (_beAttackedMgr == null)
        {
            _beAttackedMgr = this.gameObject.GetComponent<BeAttackedMgr_bw>();
        }
        if (_spriteRender == null)
        {
            _spriteRender = this.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>();
        }
        if (_monsterAIMgr == null)
        {
            _monsterAIMgr = this.gameObject.GetComponent<MonsterAIMgr_bw>();
        }
        if (_bufferPojoList == null)
        {
            _bufferPojoList = new List<BufferPojo_bw>();
        }
        if (_normalAttackMgr == null)
        {
            _normalAttackMgr = this.gameObject.GetComponent<NormalAttackMgr_bw>();
        }
        if (_skillMgr == null)
        {
            _skillMgr = this.gameObject.GetComponent<SkillAttackMgr_bw>();
        }
    }

    /// <summary>
    /// Runs the expiry check on the stored entries once per frame. The loop re-reads Count on each
    /// pass.
    /// </summary>
    void Update()
    {
        if ((_bufferPojoList != null) && (_bufferPojoList.Count > 0))
        {
            for (int i = 0; i < _bufferPojoList.Count; i++)
            {
                HandlingBuffer_bw(_bufferPojoList[i]);
            }
        }
    }

    /// <summary>
    /// Runs after every Update of the frame, so the stun effect follows the actor's final position.
    /// The sprite transform is looked up again by name each time.
    /// </summary>
    void LateUpdate()
    {
        if ((_swoonEffectMgr != null) && _swoonEffectMgr.Working)
        {
            _swaoonSpriteTrans = SpriteRender.GetSpriteTransform(_colligation);
            Vector3 v3 = this.transform.position;
            if (_swaoonSpriteTrans != null)
            {
                v3.x += _swaoonSpriteTrans.position.x;
                v3.y += _swaoonSpriteTrans.position.y;
            }
            v3.x = v3.x + _swaoonX;
            v3.y = v3.y + _swoonY;
            _swoonEffectMgr.transform.position = v3;
        }
    }

    /// <summary>
    /// Public entry point. It builds the entry from the parameter object and dispatches it; a null
    /// result from the build does nothing in HandleBuffer_bw.
    /// </summary>
    public void CreateBuffer_bw(BufferParamsPo_bw b)
    {
        if ((b != null) && (b._effectid > 0))
        {
            BufferPojo_bw bPo = GetBufferPo_bw(b);
            HandleBuffer_bw(bPo);
        }
    }

    /// <summary>
    /// Stores an entry only if it is non-null with an Id above zero. The cap check runs even when
    /// nothing was added.
    /// </summary>
    public void AddBuffer_bw(BufferPojo_bw b)
    {
        if (_bufferPojoList == null)
        {
            _bufferPojoList = new List<BufferPojo_bw>();
        }
        if ((b != null) && (b.Id > 0))
        {
            _bufferPojoList.Add(b);
        }
        if (_bufferPojoList.Count > _maxBufferCount)
        {
            _bufferPojoList[_bufferPojoList.Count - 1].Type_Time = 0;   // 超出上限: 即刻到时, 下一帧由其处理撤回加成并移除
        }
    }
}
