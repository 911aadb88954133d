/*
 * Keeps a battle unit's life and drives its reactions to hits. BeAttacked_bw works out the damage
 * from the raw damage, the defence and a 90–100% random roll, then lowers life and refreshes life
 * bars, combo and damage numbers. It then either applies buffers and a red flash or starts death
 * through BeAttackedDeath_bw. The knockback, fly and death methods hand animations to
 * ActionMgr_bw, and the death animation ends in BeAttackedDeathEndHandler_bw, which offers respawn
 * or starts the "clear" animation that removes the unit through ClearEndHandler_bw. Update times
 * the red flash, the respawn protection and the slow motion after a boss death, while LateUpdate
 * plays the hit effect that BeAttacked_bw queued once a reaction method has confirmed it. The
 * Message/Msg variants replay a hit, move or death from values already decided, such as damage,
 * direction and stop point, and skip the defence and random steps.
 */
using System;
using UnityEngine;

public class BeAttackedMgr_bw : BaseBattleMgr_bw
{
    /// <summary>
    /// Animation names handed to ActionMgr_bw for ground knockback, knockback while airborne, death
    /// and launch.
    /// </summary>
    private const string BeAttackedName = "under_attack";
    private const string FlyBeAttackedName = "fly_under_attack";
    private const string DeadName = "dead";
    private const string FlyName = "fly";

    /// <summary>
    /// Backing cache for the _attackMgr property, filled by the first access.
    /// </summary>
    private AttackMgr_bw _attackeMgrp;
    /// <summary>
    /// Number of respawns so far; AddPlayerPro multiplies the respawn stat bonus by it.
    /// </summary>
    private int _ReliveCount = 0;

    #region Field

    /// <summary>
    /// The three percentages below scale defence in GetDefence_bw as (1 + percent) and are reset to
    /// 0 by CliearData_bw.
    /// </summary>
    public float _stuntAttackAddPercent = 0;

    public float _magicAttackAddPercent = 0;

    public float _physicsAttackAddPercent = 0;

    public int _currentBattleOrderId = 0;//守关boss用

    /// <summary>
    /// Respawn protection: Reborn_bw sets it, BeAttacked_bw ignores every hit while it is true, and
    /// Update draws the unit half-transparent until GamePlayerConfig_bw.RoleReliveSafeTime seconds
    /// have passed.
    /// </summary>
    public bool _ifBeProtect = false;

    /// <summary>
    /// Set at the start of every BeAttacked_bw call, even one that is then ignored; cleared by
    /// Start and LifeInit_bw.
    /// </summary>
    public bool _beAttacked = false;

    /// <summary>
    /// Player-type units never get changeDir in ground knockback, whatever their model settings.
    /// </summary>
    public int _playerType = PlayerPojo_bw.TypePlayer;

    /// <summary>
    /// Int copy of SessionId, refreshed every Update.
    /// </summary>
    public int _sessionId = 0;
    /// <summary>
    /// Milliseconds of server time that the boss-death slow motion lasts before Update restores
    /// Time.timeScale.
    /// </summary>
    private long _timeScaleEndTime = 2000;
    /// <summary>
    /// Session of the most recent attacker, -1 until the first hit; passed on in death notices and
    /// to BossDeath_bw.
    /// </summary>
    private long _attackerSession = -1;

    private BufferMgr_bw _bufferMgr = null;

    private NormalAttackMgr_bw _normalAttackMgr = null;

    private EffectMgr_bw _beAttackedEffectmgr = null;

    private EffectMgr_bw _addLifeEffectMgr = null;

    private MoveMgr_bw _moveMgr = null;

    private EventMgr_bw _eventMgr = null;

    private MonsterAIMgr_bw _monsterAiMgr = null;

    /// <summary>
    /// One-entry cache kept by GetDeathPo_bw.
    /// </summary>
    private DeathPojo_bw _deathPo = null;

    private EffectPojo_bw _effectPo = null;

    /// <summary>
    /// Attacker of the latest hit, looked up from its session; null when the session is not in the
    /// matching battle list.
    /// </summary>
    public ActorObjectPojo_bw _actorPo = null;

    /// <summary>
    /// Current life; read and written as an int through IntegerEncrypt_bw.
    /// </summary>
    private IntegerEncrypt_bw _life;

    /// <summary>
    /// Life before the latest change; life bars get their starting fraction from it through
    /// GetOriginalLifePercent_bw.
    /// </summary>
    private IntegerEncrypt_bw _oldLife;

    private EasyMotion2D.SpriteTransform _effectRootTrans = null;

    /// <summary>
    /// Effect id queued by BeAttacked_bw and played then reset to 0 by LateUpdate.
    /// </summary>
    private int _beAttackedEffectId = 0;

    private int _beAttackedEffectDirection = 0;

    /// <summary>
    /// Sign of the latest hit's direction; knockback, fly and death motions reuse it.
    /// </summary>
    private int _beAttackedDirection = 0;

    /// <summary>
    /// Push distance from the latest hit, added to the knockback distance.
    /// </summary>
    private float _beAttackedMoveDistance = 0;


    /// <summary>
    /// Seconds the red hit flash lasts before Update restores white.
    /// </summary>
    private float _beAttackedTotalTime = 0.4f;

    /// <summary>
    /// Damage of the latest hit after defence, minimum and random roll; also shown as the damage
    /// number.
    /// </summary>
    private float _beAttackedDamageTotal = 0;

    /// <summary>
    /// Death config id used for the death animation and for BossDeath_bw's mass death.
    /// </summary>
    private int _deadPoId = 0;

    private bool _timeScale = false;

    /// <summary>
    /// Server time in ms at which boss-death slow motion began.
    /// </summary>
    private long _currentTime = 0;

    /// <summary>
    /// True only when the local role dealt the latest hit; gates money drop in ClimbBattle.
    /// </summary>
    private bool _ifDropMoney = false;

    private bool _ifBeAttackedColorChange = false;

    /// <summary>
    /// Seconds accumulated by Update; the red flash and respawn protection measure from
    /// _beAttackedBeginTime against it.
    /// </summary>
    private float _beAttackedCurrentTime = 0;

    private float _beAttackedBeginTime = 0;

    private EasyMotion2D.Camera2D _camera2D = null;

    /// <summary>
    /// Set by reaction methods after a hit; LateUpdate plays the queued hit effect only while it is
    /// true, then clears it.
    /// </summary>
    private bool _ifAlreadyPlayEffectBeAttacked = false;
    #endregion

    /// <summary>
    /// When true, IfBeAttackedByThisType_bw returns true for any attack, which keeps iron-body and
    /// invincible buffers from applying; reset on disable and destroy.
    /// </summary>
    public bool _ifNoEffectBeAttacked = false;


    #region Common
    /// <summary>
    /// Launches the unit into the "fly" action with the given time, size, direction and stop point
    /// instead of computing them, and counts a fall on the event manager.
    /// </summary>
    public void UnderAttackFlyMsg(int time, int width, int height, int direction,bool changeDir, Vector3 stopPoint)
    {
        // In berserk, death, attack-change or weakness, or during a preview battle, the launch is
        // dropped and only the empty end handler runs.
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker ||
            _actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath ||
            _actionMgr.CurrentActionStatus == ActionMgr_bw.AMChangeAttack ||
            _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness ||
            _battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
        {
            BeAttackedEndHandler_bw();
            return;
        }

        _beAttackedDirection = direction;
        // Pending normal-attack stop points and queued commands are cleared first so they cannot
        // move the unit once the launch starts.
        if (_normalAttackMgr == null)
        {
            _normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
        }
        if (_normalAttackMgr != null)
        {
            _normalAttackMgr.ClearStopPoints_bw();
        }
        _actionMgr.ClearCommands();
        _actionMgr.FlyUnderAttack(FlyName, time, width, height, _beAttackedDirection,changeDir, stopPoint, null);
        // Marks that a reaction happened so LateUpdate may play the queued hit effect.
        _ifAlreadyPlayEffectBeAttacked = true;
        if (_eventMgr != null)
        {
            _eventMgr._fallDown++;
        }
        
    }

    /// <summary>
    /// Air knockback, handled only while the unit is in berserk or weakness; every other state
    /// falls through with no effect.
    /// </summary>
    public void UnderAttackFlyMove(int direction, float speed, float moveDistance)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness)
        {
            if (_battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
            {
                return;
            }
            // The passed direction is replaced by the stored hit direction. Example: x 100,
            // direction -1, stored push 30 and moveDistance 20 give a stop x of 100 - 50 = 50;
            // MoveMove units keep their current x.
            direction = _beAttackedDirection;
            Vector3 stopVector = transform.position;
            if (Data.Model_Move != PlayerPojo_bw.MoveMove)
            {
                stopVector.x += direction * (_beAttackedMoveDistance + moveDistance);
            }
            // changeDir is off for player-type units or when the model uses the default
            // change-direction setting.
            bool changeDir = true;
            if (_playerType == PlayerPojo_bw.TypePlayer || Data.Model_ChangeDir == PlayerPojo_bw.ChangeDirDefault)
            {
                changeDir = false;
            }
            _actionMgr.ClearCommands();

            // At zero life the move gets BeAttackedDeathEndHandler_bw as its end callback, so
            // death handling runs when the unit lands, and IfStand is cleared.
            if (Life > 0)
            {
                _actionMgr.FlyUnderAttackMove(FlyBeAttackedName, speed, direction, stopVector, changeDir, null);
            }
            else
            {
                _actionMgr.FlyUnderAttackMove(FlyBeAttackedName, speed, direction, stopVector, changeDir, BeAttackedDeathEndHandler_bw);
                _actionMgr.IfStand = false;

                // In dungeon and climb battles, a TargetFriend unit dying here triggers
                // BossDeath_bw with the known attacker's session, or the stored _attackerSession
                // when no attacker object was found.
                if (_battleMgr.BattleType == BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
                {
                    if (Target == PlayerPojo_bw.TargetFriend)
                    {
                        BossDeath_bw(_actorPo != null ? _actorPo._attackMgr.SessionId : _attackerSession);
                    }
                }
            }

            _ifAlreadyPlayEffectBeAttacked = true;
        }
    }

    /// <summary>
    /// Starts the death fly for a unit whose life reached zero in BeAttacked_bw, sends the death
    /// notice and may trigger boss death.
    /// </summary>
    public void BeAttackedDeath_bw(long session)
    {
        // A unit already in AMDeath is not killed twice.
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath)
        {
            return;
        }

        // A positive Data.Dead takes priority over the deadId that BeAttacked_bw stored; with no
        // positive id nothing is played.
        if (Data.Dead > 0)
        {
            _deadPoId = Data.Dead;
        }
        // The stop point is the default one, so the fly range comes from the death config's DWidth
        // and DHeight.
        if (_deadPoId > 0)
        {
            DeathPojo_bw deathPo = GetDeathPo_bw(_deadPoId);
            Vector3 stopVector = ActionMgr_bw.DefaultStopPoint;
            bool ifCheckCamera = false;
            // Camera-range checking is used only for hero units whose model can change direction.
            if (_camera2D != null && Data != null && Data.B_Type == PlayerPojo_bw.TypeHero && Data.Model_ChangeDir != PlayerPojo_bw.ChangeDirDefault)
            {
                ifCheckCamera = true;
            }
            if (IfSendMessage)
            {
                GameSendMsg.ActorDeathNotice_bw(SessionId, _beAttackedDirection, _deadPoId, stopVector, session);
            }
            bool ifDeathScreenShake = false;

            // The screen shakes when the dying unit is the local role or a hero.
            if (SessionId == Game.ClientRoleInfo.role_id || Data != null && Data.B_Type == PlayerPojo_bw.TypeHero)
            {
                ifDeathScreenShake = true;
            }
            // BeAttackedDeathEndHandler_bw runs when the death animation ends.
            _actionMgr.PlayDeathFlyAction_bw(DeadName, deathPo.DeadTime, deathPo.DWidth, deathPo.DHeight, _beAttackedDirection, stopVector, ifDeathScreenShake, ifCheckCamera, Data.Model_ChangeDir == PlayerPojo_bw.ChangeDirHave, BeAttackedDeathEndHandler_bw);
            // Auto-fight retargets at once, so it does not keep aiming at the dead unit.
            _battleMgr.SetAutoFightTarget();
            _ifAlreadyPlayEffectBeAttacked = true;

            // BossDemoBattle is included here as well as dungeon and climb battles.
            if (_battleMgr.BattleType == BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.BossDemoBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
            {
                if (Target == PlayerPojo_bw.TargetFriend)
                {
                    BossDeath_bw(session);
                }
            }
        }
    }

    /// <summary>
    /// Kills the unit on the spot with the given death config, pushing it away from position: a
    /// source x to the right of the unit selects Left, otherwise Right.
    /// </summary>
    public void DeathDirect_bw(int deathId, Vector3 position, long session)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath)
        {
            return;
        }
        // Data.Dead is stored in _deadPoId, but the animation below uses deathId.
        if (Data.Dead > 0)
        {
            _deadPoId = Data.Dead;
        }
        if (deathId > 0)
        {
            DeathPojo_bw deathPo = GetDeathPo_bw(deathId);
            Vector3 stopVector = transform.position;
            int direction = ActionMgr_bw.Right;
            // Example: unit at x 200 and source at x 260 gives Left, so the stop point lies DWidth
            // away on the left side.
            if (position.x > transform.position.x)
            {
                direction = ActionMgr_bw.Left;
            }
            // No screen shake; camera checking is turned on for models whose Model_Out is
            // OutDefault.
            stopVector.x += direction * (deathPo.DWidth);
            _actionMgr.PlayDeathFlyAction_bw(DeadName, deathPo.DeadTime, deathPo.DWidth, deathPo.DHeight, direction, stopVector, false, (Data.Model_Out == PlayerPojo_bw.OutDefault), Data.Model_ChangeDir == PlayerPojo_bw.ChangeDirHave, BeAttackedDeathEndHandler_bw);
            _ifAlreadyPlayEffectBeAttacked = true;
        }
    }

    /// <summary>
    /// Applies only to hero units and starts a slow-motion boss kill.
    /// </summary>
    private void BossDeath_bw(long session)
    {
        if (Data != null && Data.B_Type == PlayerPojo_bw.TypeHero)
        {
            // Server time is recorded because Update times the slowdown against it, which slowed
            // game time does not stretch.
            _currentTime = Game.GainServerTimeInMills_bw();
            // Time.timeScale 0.2 runs the game at a fifth of normal speed until Update restores 1
            // after _timeScaleEndTime ms.
            Time.timeScale = 0.2f;
            _timeScale = true;
            if (_battleMgr != null)
            {
                _battleMgr.BossDead = true;
                _battleMgr._bossId = Data.Id;
            }
            // With a known attacker, AllMonsterDeath_bw gets this unit's death id and the
            // attacker's position, and the screen shakes.
            if (_actorPo != null)
            {
                Vector3 bossDeathPosition = _actorPo._gameObject.transform.position;
                _battleMgr.AllMonsterDeath_bw(_deadPoId, bossDeathPosition, session);
                _actionMgr.ScreenShake("shakeDeath");
            }
        }
    }

    /// <summary>
    /// Applies a death whose direction and stop point were decided elsewhere, so no notice is sent
    /// and no screen shake is requested.
    /// </summary>
    public void BeAttackedDeathMessage_bw(int deathId, int direction, Vector3 stop, long session)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath)
        {
            return;
        }
        if (deathId > 0)
        {
            // The id is kept so later handlers such as BeAttackedDeathEndHandler_bw report the
            // same death config.
            _deadPoId = deathId;
            DeathPojo_bw deathPo = GetDeathPo_bw(deathId);
            // Unlike BeAttackedDeath_bw, camera checking here depends only on the unit being a
            // hero.
            bool ifCheckCamera = false;
            if (_camera2D != null && Data != null && Data.B_Type == PlayerPojo_bw.TypeHero)
            {
                ifCheckCamera = true;
            }

            if (deathPo != null)
            {
                _actionMgr.PlayDeathFlyAction_bw(DeadName, deathPo.DeadTime, deathPo.DWidth, deathPo.DHeight, direction, stop, false, ifCheckCamera, Data.Model_ChangeDir == PlayerPojo_bw.ChangeDirHave, BeAttackedDeathEndHandler_bw);
                _ifAlreadyPlayEffectBeAttacked = true;
            }

            if (_battleMgr.BattleType == BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle || _battleMgr.BattleType == BattleDataPojo_bw.BossDemoBattle)
            {
                if (Target == PlayerPojo_bw.TargetFriend)
                {
                    BossDeath_bw(session);
                }
            }
            // Life is forced to zero, since this path does not compute damage.
            _life = 0;
            // sendMessage true lets a monster with no panel entry fall back to the shared monster
            // life bar.
            PlayerUIInfoDisplay_bw(true);
        }
    }

    /// <summary>
    /// Replays an air knockback with a stop point and changeDir given by the caller; like
    /// UnderAttackFlyMove it acts only in berserk or weakness.
    /// </summary>
    public void UnderAttackFlyMoveMsg(int direction, float speed, Vector3 stopVector, bool changeDir)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness)
        {
            if (_battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
            {
                return;
            }
            _actionMgr.ClearCommands();
            // Both branches play the same move with no end callback; zero life only adds IfStand =
            // false.
            if (Life > 0)
            {
                _actionMgr.FlyUnderAttackMove(FlyBeAttackedName, speed, direction, stopVector, changeDir, null);
            }
            else
            {
                _actionMgr.FlyUnderAttackMove(FlyBeAttackedName, speed, direction, stopVector, changeDir, null);
                _actionMgr.IfStand = false;
            }

            _ifAlreadyPlayEffectBeAttacked = true;
        }
    }
    #endregion

    #region Attack
    /// <summary>
    /// Looks up the AttackMgr_bw component once and keeps it, so later accesses skip GetComponent.
    /// </summary>
    public AttackMgr_bw _attackMgr
    {
        get
        {
            if (_attackeMgrp == null)
            {
                _attackeMgrp = GetComponent<AttackMgr_bw>();
            }
            return _attackeMgrp;
        }
    }
    #endregion

    #region Death

    /// <summary>
    /// Maps an attacker session to its actor object: TargetEnemy units look in the battle's enemy
    /// list, TargetFriend units in the friend list.
    /// </summary>
    public ActorObjectPojo_bw GetAttackActorObj_bw(long session)
    {
        if (_battleMgr == null)
        {
            // The battle manager is found by the GameObject name "BattleMgr" when it is not cached
            // yet.
            GameObject battleMgr = GameObject.Find("BattleMgr");
            if (battleMgr != null)
            {
                _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            }
        }
        // A session of 0 or less, a missing manager, or a session in neither list gives null.
        if (session > 0 && _battleMgr != null)
        {
            if (Target == PlayerPojo_bw.TargetEnemy && _battleMgr._enemyList != null && _battleMgr._enemyList.ContainsKey(session))
            {
                return _battleMgr._enemyList[session];
            }
            else if (Target == PlayerPojo_bw.TargetFriend && _battleMgr._friendList != null && _battleMgr._friendList.ContainsKey(session))
            {
                return _battleMgr._friendList[session];
            }
        }
        return null;

    }
    #endregion

    #region Be attack effect

    /// <summary>
    /// Creates this unit's own copy of the battle hit-effect prefab and stops it at once, so it
    /// stays idle until a hit plays it.
    /// </summary>
    public void SetBeAttackedEffect_bw()
    {
        if (_battleMgr == null)
        {
            _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
        }
        GameObject effect = _battleMgr.GetBattleEffectPrefab_bw();

        if (effect != null)
        {
            Transform effectTrans = effect.transform;
            // The copy uses the prefab's own position and rotation; it is placed when played.
            GameObject battleEffect = (GameObject)Instantiate(effect, effectTrans.position, effectTrans.rotation);
            _beAttackedEffectmgr = battleEffect.GetComponent<EffectMgr_bw>();
            // With no prefab, _beAttackedEffectmgr stays null and LateUpdate or
            // BeAttackedMessage_bw try again on the next hit.
            _beAttackedEffectmgr.Stop_bw();
        }
    }
    #endregion

    /// <summary>
    /// Runs when a death or lethal knockback animation ends; it resets the event counters, reports
    /// the death, offers respawn or drops money, and then starts removal.
    /// </summary>
    public void BeAttackedDeathEndHandler_bw()
    {
        // The event manager's life is set back to 1 and its hit and fall counters cleared.
        if (_eventMgr != null)
        {
            _eventMgr._life = 1;         
            _eventMgr._beAttackedCount = 0;
            _eventMgr._fallDown = 0;
        }
        if (IfSendMessage)
        {
            Vector3 stopPoint = ActionMgr_bw.DefaultStopPoint;

            // The death notice carries the stored attacker session rather than a new one.
            GameSendMsg.ActorDeathNotice_bw(SessionId, _beAttackedDirection, _deadPoId, stopPoint, _attackerSession);
        }

        // Only the local role in dungeon, boss-demo or climb battles is offered a respawn.
        if (SessionId == Game.ClientRoleInfo.role_id && _battleMgr != null)
        {
            if (_battleMgr.BattleType == BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.BossDemoBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
            {
                if (IfSendMessage)
                {
                    GameSendMsg.MutiplePvePlayerDepth_bw(Game.CurSceneAttrInfo.RoomId);
                }
                // In dungeon and boss demo the battle pauses (_gameBegin false) and returns early,
                // so money drop and removal are left to RobornHandler_bw.
                if (_battleMgr.BattleType == BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.BossDemoBattle)
                {
                    _battleMgr._gameBegin = false;
                    _battleMgr.PlayerReborn_bw(RobornHandler_bw);
                    return;
                }
                else if (_battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
                {
                    // In climb battles the multiplayer respawn prompt opens but the handler
                    // carries on below.
                    _battleMgr.PlayerRebornInMultiplayer_bw(RobornHandler_bw);
                }
            }
        }

        // Because && binds before ||, _ifDropMoney is checked only for ClimbBattle; dungeon and
        // boss-demo deaths drop money whenever the unit is TargetFriend.
        if ((_battleMgr.BattleType ==BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.BossDemoBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle && _ifDropMoney))
        {
            if (Target == PlayerPojo_bw.TargetFriend)
            {
                _battleMgr.DropMoney_bw(base.transform.position);
            }
        }

        // The dead monster's speech bubble, if any, is hidden by its speak id.
        if (_battleMgr.BattleType == BattleDataPojo_bw.DungeonBattle || _battleMgr.BattleType == BattleDataPojo_bw.BossDemoBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
        {
            if (_battleMgr.SpeakPanel != null)
            {
                MonsterAIMgr_bw monsterAIMgr = GetComponent<MonsterAIMgr_bw>();
                if (monsterAIMgr != null)
                {
                    _battleMgr.SpeakPanel.SetUnDisplay_bw(monsterAIMgr.SpeakId);
                }
            }
        }
        // A running swoon effect is stopped so it does not stay on a removed unit.
        BufferMgr_bw bufferMgr = GetComponent<BufferMgr_bw>();
        if (bufferMgr != null && bufferMgr._swoonEffectMgr != null && bufferMgr._swoonEffectMgr.Working)
        {
            bufferMgr._swoonEffectMgr.Stop_bw();
        }
        // In climb battles on the multi-player PVE server, the local role's death hands control to
        // the multiplayer main AI at the current scene order.
        if (SessionId == Game.ClientRoleInfo.role_id && _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle && Game.CurSceneAttrInfo.IfPveDuorenServer == true)
        {
            _battleMgr.BattleMultiplayerMainAi_bw(0, _battleMgr._currentAttackBattleSceneOrder);
        }
        // ClearAction_bw marks the unit as dead and plays "clear", whose end removes it from the
        // battle.
        ClearAction_bw();
    }

    /// <summary>
    /// Callback of the respawn prompts. type 1 respawns the unit where it stands, facing the same
    /// way; any other value removes it through ClearAction_bw.
    /// </summary>
    public void RobornHandler_bw(int type)
    {
        if (type == 1 && _actionMgr != null)
        {
            // The respawn bonus comes from the battle manager instance.
            Reborn_bw(BattleMgr_bw.Instance.RelivAddPro, _actionMgr.CurrentDirection(), base.transform.position);
            if (_battleMgr != null && _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle && IfSendMessage)
            {
                // The facing vector is turned into Right or Left by the sign of its x for the
                // respawn notice.
                int direction = ActionMgr_bw.Right;
                if (_actionMgr.CurrentDirection().x < 0)
                {
                    direction = ActionMgr_bw.Left;
                }
                GameSendMsg.ActorRebornNotice_bw(SessionId, direction, base.transform.position);
                GameSendMsg.MutiplePvePlayerReborn_bw(Game.CurSceneAttrInfo.RoomId);
            }
        }
        else
        {
            ClearAction_bw();
        }
        // Either way the battle resumes, which undoes the pause set in
        // BeAttackedDeathEndHandler_bw.
        _battleMgr._gameBegin = true;
    }

    #region Unit deal tool
    /// <summary>
    /// Returns the death config for an id, keeping one config in _deathPo: a repeated id skips the
    /// battle manager lookup, a new id replaces the cache, and an id of 0 or less gives null.
    /// </summary>
    private DeathPojo_bw GetDeathPo_bw(int deadId)
    {
        if (deadId > 0)
        {
            if (_deathPo != null && _deathPo.Id == deadId)
            {
                return _deathPo;
            }
            _deathPo = _battleMgr.GetDeathPo_bw(deadId);
            return _deathPo;
        }
        return null;
    }
    #endregion

    #region Life

    /// <summary>
    /// Replaces the base Data; setting a non-null value also resets life.
    /// </summary>
    public new PlayerPojo_bw Data
    {
        get
        {
            return _playerPojo;
        }
        set
        {
            _playerPojo = value;
            if (_playerPojo != null)
            {
                // In team PVP battles life carries over from LastBlood; otherwise it starts full
                // at Blood.
                if (Singleton<Game>.Instance._TeamBattlePVP)
                {
                    _life = Data.LastBlood;
                }
                else
                {
                    _life = Data.Blood;
                }
                // _oldLife matches so the life bar shows no pending loss; setting null leaves life
                // unchanged.
                _oldLife = _life;
            }

        }
    }

    /// <summary>
    /// Raw access; setting Life does not clamp or refresh any UI.
    /// </summary>
    public int Life
    {
        get
        {
            return _life;
        }
        set
        {
            _life = value;
        }
    }

    /// <summary>
    /// Heals a percentage of max life. Example: 25 with Blood 800 gives (int)(0.25 * 800) = 200;
    /// percent 0 or less, or no Data, does nothing.
    /// </summary>
    public void AddLife(float percent, int effectId)
    {
        if (percent > 0 && Data != null)
        {
            AddLife((int)(percent / 100 * Data.Blood), effectId);
        }
    }
    //血量增加初始需要增加上界判断，以及播放特效
    public void AddLife(int life, int effectId)
    {
        _life += life;
        // Example: Blood 1000, life 950, heal 200 gives 1150, clamped to 1000.
        if (_life > Data.Blood)
        {
            _life = Data.Blood;
        }
        // The bar is refreshed before _oldLife moves up, so it runs from the old baseline to the
        // new life; only then does the baseline match.
        PlayerUIInfoDisplay_bw();
        _oldLife = _life;
        if (effectId > 0)
        {
            if (_battleMgr == null)
            {
                _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            }
            // An effect manager is taken from the battle manager for each heal; Update keeps it on
            // the unit and AddLifeEffectPlayHandler_bw drops it when it ends.
            _addLifeEffectMgr = _battleMgr.GetEffectMgr_bw();
            if (_addLifeEffectMgr != null)
            {
                _addLifeEffectMgr.PlayEffectAnimation_bw(effectId, ActionMgr_bw.Right, transform.position.x, transform.position.y, AddLifeEffectPlayHandler_bw);
            }
        }
    }

    /// <summary>
    /// Tints the sprite red and starts the flash timer that Update ends after _beAttackedTotalTime.
    /// </summary>
    public void BeAttackedColorChange_bw()
    {
        if (_actionMgr != null)
        {
            // With degree 0 the blend below gives Color.red exactly. Example: g = 0 + 0 * (1 - 0)
            // = 0 and r = 1, so the tint is (1, 0, 0, 1).
            float degree = 0;
            _actionMgr.SpriteRender.color.a = (Color.red.a + degree * (1 - Color.red.a));
            _actionMgr.SpriteRender.color.r = (Color.red.r + degree * (1 - Color.red.r));
            _actionMgr.SpriteRender.color.g = (Color.red.g + degree * (1 - Color.red.g));
            _actionMgr.SpriteRender.color.b = (Color.red.b + degree * (1 - Color.red.b));
            // The flash is timed from the current Update clock.
            _beAttackedBeginTime = _beAttackedCurrentTime;
            _ifBeAttackedColorChange = true;
        }
    }
    #endregion

    /// <summary>
    /// The no-reaction override does not survive a disable and re-enable.
    /// </summary>
    private void OnDisable()
    {
        _ifNoEffectBeAttacked = false;
    }

    private void OnDestroy()
    {
        _ifNoEffectBeAttacked = false;
    }

    /// <summary>
    /// End callback of the heal effect; clearing the reference stops Update from moving it.
    /// </summary>
    public void AddLifeEffectPlayHandler_bw()
    {
        _addLifeEffectMgr = null;
    }

    /// <summary>
    /// Returns life lost so far. Example: Blood 1000 and Life 640 give 360.
    /// </summary>
    public long GetLastLife_bw()
    {
        return _playerPojo.Blood - Life;
    }

    /// <summary>
    /// Clears every stat addition on Data and every percent bonus here and on AttackMgr_bw.
    /// Reborn_bw calls it before AddPlayerPro applies the respawn bonus again; Data must be set.
    /// </summary>
    public void CliearData_bw()
    {
        _physicsAttackAddPercent = 0;
        _stuntAttackAddPercent = 0;
        _magicAttackAddPercent = 0;
        Data._BrokenArmourAdded = 0;
        Data._CrtAdded = 0;
        Data._DuckAdded = 0;
        Data._HitAdded = 0;
        Data._IntAdded = 0;
        Data._MagicAttackAdded = 0;
        Data._MagicDefenceAdded = 0;
        Data._PhysicsAttackAdded = 0;
        Data._PhysicsDefenceAdded = 0;
        Data._StrAdded = 0;
        Data._stuntAdded = 0;
        Data._StuntAttackAdded = 0;
        Data._StuntDefenceAdded = 0;
        Data._TenacityAdded = 0;
        Data._WardAdded = 0;
        AttackMgr_bw attackMgr = GetComponent<AttackMgr_bw>();
        if (attackMgr != null)
        {
            attackMgr._magicAttackAddPercent = 0;
            attackMgr._physicsAttackAddPercent = 0;
            attackMgr._stuntAttackAddPercent = 0;
        }
    }

    /// <summary>
    /// Private counter behind _ReliveCount, raised once per Reborn_bw.
    /// </summary>
    int ReliveCount
    {
        get
        {
            return _ReliveCount;
        }
        set
        {
            _ReliveCount = value;
        }
    }

    /// <summary>
    /// Brings a dead unit back at position with protection on, full stats and skill cooldowns
    /// reset, then applies a bonus that grows with each respawn.
    /// </summary>
    public void Reborn_bw(int reliveAddPro, Vector3 direction, Vector3 position)
    {
        // Protection is turned on first, so hits arriving during the rest of the reset are
        // ignored.
        _ifBeProtect = true;
        // The actor entry is taken from the friend list and made working and valid again; in climb
        // battles its name label shows again.
        ActorObjectPojo_bw actorPojo = _battleMgr.GetFriendActorObject_bw(SessionId);
        if (actorPojo != null)
        {
            actorPojo.Working = true;
            if (actorPojo.Valid == false)
            {
                actorPojo.Valid = true;
            }
            if (_battleMgr != null && _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
            {
                actorPojo._displayName.Visible = true;
            }
        }

        // The local role refreshes the main player panel; other units refresh their entry in the
        // left panel for TargetEnemy or the right panel otherwise.
        if (_battleMgr != null)
        {
            if (SessionId == Game.ClientRoleInfo.role_id)
            {
                _battleMgr.InitPlayerDataInfo_bw(_battleMgr._playerDataUI, Data, SessionId);
            }
            else
            {
                UIPlayerData_bw playerInfo = null;
                if (Target == PlayerPojo_bw.TargetEnemy)
                {
                    playerInfo = _battleMgr._leftPlayerInfoPanel.GetPlayerInfo_bw(SessionId);
                }
                else
                {
                    playerInfo = _battleMgr._rightPlayerInfoPanel.GetPlayerInfo_bw(SessionId);
                }
                _battleMgr.InitPlayerDataInfo_bw(playerInfo, Data, SessionId);
            }
        }

        // The order matters: additions are cleared, then life is reset, then AddPlayerPro adds the
        // bonus on top; the other order would wipe the bonus.
        CliearData_bw();

        LifeInit_bw();

        // The protection timer starts now, so Update measures RoleReliveSafeTime from the respawn.
        _beAttackedBeginTime = _beAttackedCurrentTime;
        SkillAttackMgr_bw skillAttackMgr = GetComponent<SkillAttackMgr_bw>();
        if (skillAttackMgr != null)
        {
            skillAttackMgr._currentSkillId = -1;
            skillAttackMgr.RefreshAllSkillCd_bw();
        }
        PlayerOperatorMgr_bw playerOperatorMgr = GetComponent<PlayerOperatorMgr_bw>();
        if (playerOperatorMgr != null)
        {
            playerOperatorMgr._currentSkill = -1;
            playerOperatorMgr.RefreshSticksCD_bw();
        }
        // Half-transparent white marks protection until Update restores opacity.
        SetBeAttackedRenderColor_bw(1);
        transform.position = position;
        _actionMgr.PlayStandAction_bw("stand", direction);
        if (_eventMgr != null)
        {
            _eventMgr._life = GetLifePercent_bw();
            _eventMgr._beAttackedCount = 0;
            _eventMgr._fallDown = 0;
        }
        // The counter is raised before the bonus, so the first respawn already uses 1.
        ReliveCount++;
        AddPlayerPro(ReliveCount, BattleMgr_bw.Instance.RelivAddPro);
    }
    /// <summary>
    /// Sets each stat addition to basis * respawn count * reliveAddPro / 10000, so reliveAddPro is
    /// in ten-thousandths, and adds life the same way.
    /// </summary>
    private void AddPlayerPro(int num, int reliveAddPro)
    {
        // Example: Basis_4 500, second respawn (num 2), reliveAddPro 1000 give 500 * 2 * 1000 /
        // 10000 = 100; the value is assigned, not added, so it follows the total count.
        Data._PhysicsAttackAdded = Data.Basis_4 * num * reliveAddPro / 10000;
        Data._PhysicsDefenceAdded = Data.Basis_5 * num * reliveAddPro / 10000;
        Data._MagicAttackAdded = Data.Basis_6 * num * reliveAddPro / 10000;
        Data._MagicDefenceAdded = Data.Basis_7 * num * reliveAddPro / 10000;
        Data._StuntAttackAdded = Data.Basis_8 * num * reliveAddPro / 10000;
        Data._StuntDefenceAdded = Data.Basis_9 * num * reliveAddPro / 10000;
        // Example: Blood 2000, num 2, reliveAddPro 1000 add 400 life on top of the value
        // LifeInit_bw set.
        Life = Life + (Data.Blood * num * reliveAddPro / 10000);
    }

    /// <summary>
    /// Starts removing the unit, and does nothing when there is no action manager.
    /// </summary>
    private void ClearAction_bw()
    {
        if (_actionMgr != null)
        {
            // The status is set to AMDeath before "clear" plays, so the state checks in the hit,
            // move and death methods ignore the unit from now on.
            _actionMgr.CurrentActionStatus = ActionMgr_bw.AMDeath;
            _actionMgr.AddMoveHandler_bw();
            _actionMgr.PlayActionAnimation_bw("clear", null, ClearEndHandler_bw);
            // Hero units keep camera-range checking while the clear animation plays.
            if (_camera2D != null && Data != null && Data.B_Type == PlayerPojo_bw.TypeHero)
            {
                _actionMgr._ifCheckCameraRange = true;
            }
        }
    }

    /// <summary>
    /// End of the "clear" animation: it detaches the move handler and removes the unit from the
    /// battle lists.
    /// </summary>
    private void ClearEndHandler_bw()
    {
        _actionMgr.RemoveMoveHandler_bw();
        _actionMgr._ifCheckCameraRange = false;
        if (Data != null && Data.B_Type == PlayerPojo_bw.TypeHero)
        {
            // Heroes restore normal time here as well, ending any boss-death slow motion early.
            Time.timeScale = 1f;
        }
        // Removal runs only if the unit is still in AMDeath when the animation ends.
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath)
        {
            // In team PVP, a non-local unit's removal reports the result while enemies remain,
            // sending the local player's life divided by 10, then drops it from the enemy list.
            if (Singleton<Game>.Instance._TeamBattlePVP)
            {
                if (_battleMgr.BattleType == BattleDataPojo_bw.TeamBattle && SessionId != Game.ClientRoleInfo.role_id && _battleMgr._enemyList.Count > 0)
                {
                    GameSendMsg.TeamBattlePVPResult(Singleton<Game>.Instance._TeamBattleLand.landId, Singleton<Game>.Instance._TeamBattlePVPTeamId, SessionId, _battleMgr._mainPlayerObject._beAttackMgr.Life / 10);
                    _battleMgr.BattleRmEnemy_bw(SessionId, true);
                }
            }
            else
            {
                if (_battleMgr.BattleType == BattleDataPojo_bw.TeamBattle && SessionId == Game.ClientRoleInfo.role_id)
                {
                    GameSendMsg.ActorDeathInPVPNotice_bw(SessionId);
                }
                // TargetEnemy units are removed from the friend list and TargetFriend units from
                // the enemy list, matching the list GetAttackActorObj_bw uses for their attackers.
                if (Target == PlayerPojo_bw.TargetEnemy)
                {
                    _battleMgr.BattleRmFriend_bw(SessionId, false);
                }
                else if (Target == PlayerPojo_bw.TargetFriend)
                {
                    _battleMgr.BattleRmEnemy_bw(SessionId, true);
                }
            }
        }
    }

    /// <summary>
    /// Resets life from Data and sets up the boss bar; nothing happens without Data or with Blood 0
    /// or less.
    /// </summary>
    public void LifeInit_bw()
    {
        if (Data != null && Data.Blood > 0)
        {
            // Team PVP starts from LastBlood, other battles from full Blood; _oldLife matches so
            // no loss is shown.
            if (Singleton<Game>.Instance._TeamBattlePVP)
            {
                _life = Data.LastBlood;
            }
            else
            {
                _life = Data.Blood;
            }

            _oldLife = _life;
            _beAttacked = false;
            // When _battleMgr is not set yet, base.Start() is called before the boss bar needs it.
            if (_battleMgr == null)
            {
                base.Start();
            }
            if (Data != null && Data.B_Type == PlayerPojo_bw.TypeHero && _battleMgr._bossDataInfoUI != null)
            {
                // The boss bar gets Life and a multiplier of 2, raised to 4, 8 or 16 for the three
                // named difficulties.
                int times = 2;
                if (_battleMgr.BattleDifficulty == BattleDataPojo_bw.DifficultyHelo)
                {
                    times = 4;
                }
                else if (_battleMgr.BattleDifficulty == BattleDataPojo_bw.DifficultySmallFighter)
                {
                    times = 8;
                }
                else if (_battleMgr.BattleDifficulty == BattleDataPojo_bw.DifficultyBigFighter)
                {
                    times = 16;
                }
                _battleMgr._bossDataInfoUI.Init(Life, times);
                _battleMgr._bossDataInfoUI.SetPlayerName_bw(Data.B_Level, Data.Name);
                _battleMgr._bossDataInfoUI.SetPlayerHeadImg_bw(Data.Head_Tex);
            }
        }
    }

    /// <summary>
    /// Drops cached component references; only the hit-effect manager is also told to destroy its
    /// content.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_bufferMgr != null)
        {
            _bufferMgr = null;
        }
        if (_deathPo != null)
        {
            _deathPo = null;
        }
        if (_beAttackedEffectmgr != null)
        {
            _beAttackedEffectmgr.DestoryAll_bw();
            _beAttackedEffectmgr = null;
        }
        if (_effectRootTrans != null)
        {
            _effectRootTrans = null;
        }
        if (_normalAttackMgr != null)
        {
            _normalAttackMgr = null;
        }
    }
    #region Unit event

    //Various functions of this unit--
    private new void Start()
    {
        // Clears the hit flag, runs the base Start, then caches the sibling components this class
        // uses.
        _beAttacked = false;
        base.Start();
        _bufferMgr = GetComponent<BufferMgr_bw>();
        _actionMgrField = GetComponent<ActionMgr_bw>();
        _normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
        // Needs a GameObject named "Camera2D" with an EasyMotion2D.Camera2D; GetComponent on a
        // missing object throws.
        _camera2D = GameObject.Find("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
        _eventMgr = GetComponent<EventMgr_bw>();
        _beAttackedCurrentTime = 0;
        // Reseeds Unity's shared random generator with a value from 100000 to 9999999, which
        // changes the damage rolls in GetTotalDamage_bw.
        UnityEngine.Random.seed = UnityEngine.Random.Range(100000, 10000000);
        // Each unit makes its own hit-effect instance up front.
        SetBeAttackedEffect_bw();
    }

    /// <summary>
    /// Sprite tint presets: 0 is opaque white, 1 is half-transparent white for protection; other
    /// values leave the colour alone.
    /// </summary>
    private void SetBeAttackedRenderColor_bw(int type)
    {
        if (_actionMgr == null)
        {
            return;
        }
        if (type == 0)
        {
            _actionMgr.SpriteRender.color.a = 1f;
            _actionMgr.SpriteRender.color.r = 1f;
            _actionMgr.SpriteRender.color.g = 1f;
            _actionMgr.SpriteRender.color.b = 1f;
        }
        if (type == 1)
        {
            _actionMgr.SpriteRender.color.a = 0.5f;
            _actionMgr.SpriteRender.color.r = 1f;
            _actionMgr.SpriteRender.color.g = 1f;
            _actionMgr.SpriteRender.color.b = 1f;
        }
    }

	/// <summary>
	/// Each frame it advances the seconds clock, ends the slow motion after its server-time span,
	/// keeps the heal effect on the unit, and times protection and the red flash.
	/// </summary>
	void Update()
    {
        // The session id is copied as an int for code that reads _sessionId.
        _sessionId = (int)SessionId;
        _beAttackedCurrentTime += Time.deltaTime;

        // Example: slow motion started at server ms 50000 ends on the first frame after 52000,
        // because _timeScaleEndTime is 2000.
        if (_timeScale)
        {
            if (Time.timeScale != 1 && (Game.GainServerTimeInMills_bw() - _currentTime) > _timeScaleEndTime)
            {
                Time.timeScale = 1;
            }
        }

        // A visible heal effect follows the unit's position.
        if (_addLifeEffectMgr != null && _addLifeEffectMgr.Visible)
        {
            _addLifeEffectMgr.transform.position = transform.position;
        }

        // While protected, alpha blending and half alpha are set again every frame, so other tint
        // changes do not stay.
        if (_ifBeProtect)
        {
            _actionMgr.SpriteRender.renderMode = RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend;
            SetBeAttackedRenderColor_bw(1);
            // Example: respawn at clock 12.0 with a 3-second RoleReliveSafeTime ends protection on
            // the first frame past 15.0 and restores opaque white.
            if (_beAttackedCurrentTime - _beAttackedBeginTime > GamePlayerConfig_bw.RoleReliveSafeTime)
            {
                _ifBeProtect = false;
            }
            if (_ifBeProtect == false)
            {
                _actionMgr.SpriteRender.renderMode = RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend;
                SetBeAttackedRenderColor_bw(0);
            }
        }
        else
        {
            // The red flash is timed out only when protection is off. Example: flash at 12.3 turns
            // white on the frame at 12.75, since 0.45 > 0.4.
            if (_ifBeAttackedColorChange)
            {
                if (_beAttackedCurrentTime - _beAttackedBeginTime > _beAttackedTotalTime)
                {
                    _ifBeAttackedColorChange = false;
                    SetBeAttackedRenderColor_bw(0);
                }
            }
        }

    }

    /// <summary>
    /// Plays the hit effect queued by BeAttacked_bw, but only once a knockback, fly or death method
    /// has marked a reaction; Unity runs it after every Update.
    /// </summary>
    void LateUpdate()
    {
        // A hit that produced no reaction leaves the flag false, and that effect waits until a
        // later frame marks one.
        if (_beAttackedEffectId > 0 && _ifAlreadyPlayEffectBeAttacked)
        {
            if (_beAttackedEffectmgr == null)
            {
                SetBeAttackedEffect_bw();
            }

            if (_beAttackedEffectmgr != null)
            {
                // The effect is placed at the sprite's "xiong" bone offset from the unit's
                // position.
                _effectRootTrans = SpriteRender.GetSpriteTransform("xiong");
                if (_effectRootTrans != null)
                {
                    _beAttackedEffectmgr.PlayEffectAnimation_bw(_beAttackedEffectId, _beAttackedEffectDirection, transform.position.x + _effectRootTrans.position.x, transform.position.y + _effectRootTrans.position.y);
                }
            }

            // The id and flag are cleared even when no effect manager or bone was found, so a
            // failed effect is dropped.
            _beAttackedEffectId = 0;
            _ifAlreadyPlayEffectBeAttacked = false;
        }

    }
    #endregion

    #region Life
    /// <summary>
    /// Returns whether this unit reacts to a hit of attackType, based on Data.BeHit_Type; in
    /// BeAttacked_bw a true result also blocks iron-body and invincible buffers.
    /// </summary>
    public bool IfBeAttackedByThisType_bw(int attackType)
    {
        // The override flag wins over the model setting.
        if (_ifNoEffectBeAttacked)
        {
            return true;
        }
        // NotBackByAttack never reacts.
        if (Data.BeHit_Type == PlayerPojo_bw.NotBackByAttack)
        {
            return false;
        }
        else if (Data.BeHit_Type == PlayerPojo_bw.NotJumpByAttack)
        {
            // NotJumpByAttack rejects jump attacks and any hit while its own AI is in the
            // jump-attack state; every other case reacts.
            if (attackType == PlayerPojo_bw.JumpAttackType)
            {
                return false;
            }
            else
            {
                if (_monsterAiMgr == null)
                {
                    _monsterAiMgr = GetComponent<MonsterAIMgr_bw>();
                }
                // The monster AI component is looked up on first need and cached.
                if (_monsterAiMgr != null && (
                     _monsterAiMgr.CurrentMonsterAIState == MonsterAIMgr_bw.MonsterAIStateJumpAttack))
                {
                    return false;
                }
                return true;
            }
        }
        else if (Data.BeHit_Type == PlayerPojo_bw.EscapeAttack)
        {
            if (_monsterAiMgr == null)
            {
                _monsterAiMgr = GetComponent<MonsterAIMgr_bw>();
            }
            // EscapeAttack reacts only while the AI is in the attack state's start sub-state.
            if (_monsterAiMgr != null && (
                 (_monsterAiMgr.CurrentMonsterAIState == MonsterAIMgr_bw.MonsterAIStateAttack && _monsterAiMgr.CurrentMonsterAIAttackState == MonsterAIMgr_bw.MonsterAIAttackSubStateStart)))
            {
                return true;
            }
            return false;
        }
        else if (Data.BeHit_Type == PlayerPojo_bw.AlwaysBackAttack)
        {
            // AlwaysBackAttack always reacts; unknown types never react.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scales damage by a random 90–100% when the attacker is known and its B_Att is normal,
    /// long-press or skill; otherwise the damage is unchanged.
    /// </summary>
    private float GetTotalDamage_bw(float dmg)
    {
        float damagePer = dmg;
        if (_actorPo != null)
        {
            if (_actorPo._attackMgr.PlayerPojo.B_Att == PlayerPojo_bw.TypeNormalAtt)
            {
                // Range(90, 101) on ints excludes 101. Example: 200 damage and a roll of 95 give
                // 190.
                damagePer = dmg * (UnityEngine.Random.Range(90, 101) / 100f);
            }
            else if (_actorPo._attackMgr.PlayerPojo.B_Att == PlayerPojo_bw.TypeLongpressAtt)
            {
                damagePer = dmg * (UnityEngine.Random.Range(90, 101) / 100f);
            }
            else if (_actorPo._attackMgr.PlayerPojo.B_Att == PlayerPojo_bw.TypeSkillAtt)
            {
                damagePer = dmg * (UnityEngine.Random.Range(90, 101) / 100f);
            }
        }
        // All three types use the same spread.
        return damagePer;
    }

    /// <summary>
    /// Replays a hit with damage already decided: it plays the effect at once, lowers life,
    /// refreshes UI and combo, and shows the damage number. It does no defence or random step, no
    /// buffers, no death and no outgoing notices.
    /// </summary>
    public void BeAttackedMessage_bw(long attackSession, float damage, int direction, int effectid, float attackActionMoveDistance, Vector3 position, bool changeUp)
    {
        // The effect plays immediately instead of waiting for LateUpdate.
        if (effectid > 0)
        {
            if (_beAttackedEffectmgr == null)
            {
                SetBeAttackedEffect_bw();
            }

            if (_beAttackedEffectmgr != null)
            {
                _effectRootTrans = SpriteRender.GetSpriteTransform("xiong");
                if (_effectRootTrans != null)
                {
                    _beAttackedEffectmgr.PlayEffectAnimation_bw(effectid, direction, transform.position.x + _effectRootTrans.position.x, transform.position.y + _effectRootTrans.position.y);
                }
            }
        }
        // Direction, push distance and attacker are stored for any knockback that follows.
        _beAttackedDirection = direction;
        _beAttackedMoveDistance = attackActionMoveDistance;
        _actorPo = GetAttackActorObj_bw(attackSession);

        _beAttackedDamageTotal = damage;

        // Either way _oldLife ends up equal to the life before this hit, which is the bar's
        // starting point.
        if (_oldLife != _life)
        {
            _oldLife = _life;
        }
        // Life is cut by the damage and floored at 0; a fractional result truncates toward zero.
        _life = (int)(Life - _beAttackedDamageTotal);
        if (_life < 0)
        {
            _life = 0;
        }
        // sendMessage true lets an unlisted monster use the shared monster bar.
        PlayerUIInfoDisplay_bw(true);

        if (_eventMgr != null)
        {
            _eventMgr._life = GetLifePercent_bw();
            _eventMgr._beAttackedCount++;
        }
        if (_battleMgr == null)
        {
            _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
        }

        // A hit by the local role counts toward the combo text.
        if (attackSession == Game.ClientRoleInfo.role_id)
        {
            _battleMgr.AddComboText_bw();
        }

        // The local role sees red numbers with a white outline and a combo reset; other units show
        // yellow with red.
        if (SessionId == Game.ClientRoleInfo.role_id)
        {
            _battleMgr.ReduceComboReset_bw();
            _battleMgr.PlayDamageNum_bw((int)_beAttackedDamageTotal, gameObject, Color.red, Color.white, changeUp);
        }
        else
        {
            _battleMgr.PlayDamageNum_bw((int)_beAttackedDamageTotal, gameObject, Color.yellow, Color.red, changeUp);
        }
    }

    /// <summary>
    /// Routes the current life to the right life bar. sendMessage lets units with no panel entry
    /// fall back to the shared monster bar.
    /// </summary>
    private void PlayerUIInfoDisplay_bw(bool sendMessage = false)
    {
        if (_battleMgr != null)
        {
            // For the local role, zero life shows death on the main panel, using DeathFork_bw in
            // climb battles.
            if (SessionId == Game.ClientRoleInfo.role_id)
            {
                if (GetLifePercent_bw() > 0)
                {
                    _battleMgr._playerDataUI.SetPlayerLife_bw(GetOriginalLifePercent_bw(), GetLifePercent_bw());
                }
                else
                {
                    if (_battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
                    {
                        _battleMgr._playerDataUI.DeathFork_bw(GetOriginalLifePercent_bw());
                    }
                    else
                    {
                        _battleMgr._playerDataUI.Death_bw(GetOriginalLifePercent_bw());
                    }
                }
            }

            else if (Data != null && Data.B_Type == PlayerPojo_bw.TypeHero && _battleMgr._bossDataInfoUI != null)
            {
                // The boss bar gets the amount lost in this change. Example: _oldLife 900 and life
                // 750 give SetLife(150).
                _battleMgr._bossDataInfoUI.SetLife((int)(_oldLife - _life));
            }
            else
            {
                // TargetEnemy units use the left panel; others use the right panel only in team,
                // three-on-three, cell and climb battles.
                UIPlayerData_bw playerInfo = null;
                if (Target == PlayerPojo_bw.TargetEnemy)
                {
                    playerInfo = _battleMgr._leftPlayerInfoPanel.GetPlayerInfo_bw(SessionId);
                }
                else if(_battleMgr.BattleType == BattleDataPojo_bw.TeamBattle || _battleMgr.BattleType == BattleDataPojo_bw.ThreeOnThreeBattle || _battleMgr.BattleType == BattleDataPojo_bw.CellBattle || _battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle)
                {
                    // The right panel is consulted only in the battle types listed above.
                    playerInfo = _battleMgr._rightPlayerInfoPanel.GetPlayerInfo_bw(SessionId);
                }
                // An unlisted unit with sendMessage true updates the shared monster bar instead.
                if (sendMessage && playerInfo == null)
                {
                    GetMonsterLifeBarMessage_bw();
                    return;
                }

                if (playerInfo != null)
                {
                    if (GetLifePercent_bw() > 0)
                    {
                        playerInfo.SetPlayerLife_bw(GetOriginalLifePercent_bw(), GetLifePercent_bw());
                    }
                    else
                    {
                        if (_battleMgr.BattleType == BattleDataPojo_bw.ClimbBattle && Target == PlayerPojo_bw.TargetEnemy)
                        {
                            playerInfo.DeathFork_bw(GetOriginalLifePercent_bw());
                        }
                        else
                        {
                            playerInfo.Death_bw(GetOriginalLifePercent_bw());
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Shows this unit on a single shared monster-type bar in the right panel, reusing the first
    /// such entry or adding one; whichever monster updates last fills it.
    /// </summary>
    private void GetMonsterLifeBarMessage_bw()
    {
        int playerUIType = UIPlayerData_bw.PlayerUITypeMonster;
        UIPlayerData_bw playerInfoUI = null;
        if (_battleMgr._rightPlayerInfoPanel.PlayerInfos != null)
        {
            // Only the first entry of monster type is taken.
            foreach (UIPlayerData_bw data in _battleMgr._rightPlayerInfoPanel.PlayerInfos.Values)
            {
                if (data._playerUIType == playerUIType)
                {
                    playerInfoUI = data;
                    break;
                }
            }
            // A hidden bar is made the only visible one before this unit's name, head image and
            // life are written into it.
            if (playerInfoUI != null)
            {
                if (playerInfoUI.Visible == false)
                {
                    _battleMgr._rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();
                    playerInfoUI.SetPlayerHeadImg_bw(Data.Head_Tex);
                    playerInfoUI.Visible = true;
                }

                playerInfoUI.SetPlayerName_bw(Data.B_Level, Data.Name);
                playerInfoUI.SetPlayerHeadImg_bw(Data.Head_Tex);
                if (GetLifePercent_bw() > 0)
                {
                    playerInfoUI.SetPlayerLife_bw(GetOriginalLifePercent_bw(), GetLifePercent_bw());
                }
                else
                {
                    playerInfoUI.Death_bw(GetOriginalLifePercent_bw());
                }
                return;
            }
        }
        // With no monster entry, the others are hidden and a new entry is added with this unit's
        // name, level and life fraction.
        if (playerInfoUI == null)
        {
            _battleMgr._rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();
            playerInfoUI = _battleMgr._rightPlayerInfoPanel.AddPlayerInfo_bw(playerUIType, SessionId, Data.Name, Data.B_Level, GetLifePercent_bw());
            if (playerInfoUI != null)
            {
                playerInfoUI.SetPlayerHeadImg_bw(Data.Head_Tex);
                if (GetLifePercent_bw() <= 0)
                {
                    playerInfoUI.Death_bw(GetOriginalLifePercent_bw());
                }
            }
        }
    }

    /// <summary>
    /// Life as a fraction of Blood. Example: 300 of 1200 gives 0.25; missing Data or Blood of 0 or
    /// less gives 0, which the bars treat as death.
    /// </summary>
    public float GetLifePercent_bw()
    {
        if (Data != null && Data.Blood > 0)
        {
            return (float)Life / Data.Blood;
        }
        return 0;
    }
    /// <summary>
    /// Same fraction for _oldLife, the bar's starting point.
    /// </summary>
    public float GetOriginalLifePercent_bw()
    {
        if (Data != null && Data.Blood > 0)
        {
            return (float)_oldLife / Data.Blood;
        }
        return 0;
    }

    public float GetCurrentLife_bw()
    {
        return Life;
    }
    public float GetOldLife_bw()
    {
        return _oldLife;
    }

    /// <summary>
    /// Picks the defence stat for the attack type: base plus added defence, with the added part cut
    /// to int, times (1 + percent).
    /// </summary>
    private float GetDefence_bw(int type)
    {
        float defence = 0;
        if (Data != null)
        {
            // Skill attacks use Basis_7 and magic values; long-press attacks use Basis_5 and
            // physics values.
            if (type == PlayerPojo_bw.TypeSkillAtt)
            {
                defence = (Data.Basis_7 + (int)Data._MagicDefenceAdded) * (1 + _magicAttackAddPercent);
            }
            else if (type == PlayerPojo_bw.TypeLongpressAtt)
            {
                defence = (Data.Basis_5 + (int)Data._PhysicsDefenceAdded) * (1 + _physicsAttackAddPercent);
            }
            else
            {
                // Any other type, including normal attacks, uses Basis_9 with stunt values.
                // Example: Basis_5 120, added 30, percent 0.1 give 150 * 1.1 = 165.
                defence = (Data.Basis_9 + (int)Data._StuntDefenceAdded) * 1 * (1 + _stuntAttackAddPercent);
            }
        }
        return defence;
    }

    #endregion

    #region Move

    /// <summary>
    /// Ground knockback after a hit, using the stored hit direction and push distance; it does
    /// nothing in berserk, death, attack change, weakness, lifting or preview.
    /// </summary>
    public void BeAttackedMove_bw(int direction, float speed, float moveDistance)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMChangeAttack 
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMLifting
            || _battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
        {
            return;
        }

        // The caller's direction is multiplied by Right when the stored hit direction is 0 or
        // more, and by Left otherwise.
        if (_beAttackedDirection >= 0)
        {
            direction *= ActionMgr_bw.Right;
        }
        else
        {
            direction *= ActionMgr_bw.Left;
        }
        // The stop point moves by stored push plus moveDistance; MoveMove units stay where they
        // are.
        Vector3 stopVector = transform.position;
        if (Data.Model_Move != PlayerPojo_bw.MoveMove)
        {
            stopVector.x += direction * (_beAttackedMoveDistance + moveDistance);
        }
        // changeDir follows the same rule as UnderAttackFlyMove.
        bool changeDir = true;
        if (_playerType == PlayerPojo_bw.TypePlayer || Data.Model_ChangeDir == PlayerPojo_bw.ChangeDirDefault)
        {
            changeDir = false;
        }
        _actionMgr.ClearCommands();
        _actionMgr.BeAttacked_bw(BeAttackedName, speed, direction, stopVector, changeDir, null);
        _ifAlreadyPlayEffectBeAttacked = true;
    }

    /// <summary>
    /// Main hit entry. It filters ignored hits, computes damage, lowers life, updates UI and
    /// counters, sends notices, and then applies buffers and the red flash, or starts death at zero
    /// life.
    /// </summary>
    public void BeAttacked_bw(long session, int type, float dmg,float addDouble, float minDmg, int direction, int effectId, float beAttackedDistance, int deadId, bool beAffect, BufferParamsPo_bw[] buffers, bool changeUp)
    {
        // The flag is set before any early return.
        _beAttacked = true;
        // A berserk unit takes damage only if the buffers include BE_ATTACKED_IN_FLY.
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker && !ContainsBufferParam_bw(buffers, BufferMgr_bw.BE_ATTACKED_IN_FLY))
        {
            return;
        }
        // Dead, lifted or protected units ignore the hit entirely.
        if ((_actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMLifting || _ifBeProtect))
        {
            return;
        }
        // The hit effect is queued, and the flag stays false until a reaction method confirms it
        // for LateUpdate.
        _attackerSession = session;
        _beAttackedEffectDirection = direction;
        _beAttackedEffectId = effectId;
        _ifAlreadyPlayEffectBeAttacked = false;
        // Example: dmg 500, defence 165, addDouble 1.2 give floor(500 - 198) = 302, above a minDmg
        // of 50.
        float defense = GetDefence_bw(type) * addDouble;
        _beAttackedDamageTotal = Mathf.Floor(dmg - defense);

        // minDmg is the floor of damage before the random roll.
        if (_beAttackedDamageTotal < minDmg)
        {
            _beAttackedDamageTotal = minDmg;
        }
        // The attacker must be looked up before GetTotalDamage_bw, which reads its attack type.
        _actorPo = GetAttackActorObj_bw(session);
        if (_oldLife != _life)
        {
            _oldLife = _life;
        }

        // Example: 302 rolled at 93% gives 280.86; life 1000 becomes (int)719.14 = 719.
        _beAttackedDamageTotal = GetTotalDamage_bw(_beAttackedDamageTotal);
        _life = (int)(Life - _beAttackedDamageTotal);
        if (_life < 0)
        {
            _life = 0;
        }
        if (_eventMgr != null)
        {
            _eventMgr._life = GetLifePercent_bw();
            _eventMgr._beAttackedCount++;
        }

        _beAttackedDirection = direction;
        _beAttackedMoveDistance = beAttackedDistance;
        // The death id is stored for BeAttackedDeath_bw, though a positive Data.Dead overrides it
        // there.
        _deadPoId = deadId;
        if (_battleMgr == null)
        {
            _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
        }
        // Money drop is armed only when the local role struck this hit.
        _ifDropMoney = false;
        if (session == Game.ClientRoleInfo.role_id)
        {
            _battleMgr.AddComboText_bw();
            _ifDropMoney = true;
        }
        // Hits on the local role reset its combo, count toward its hits taken, and show red
        // numbers.
        if (SessionId == Game.ClientRoleInfo.role_id)
        {
            _battleMgr.ReduceComboReset_bw();
            _battleMgr.AddBeAttackCount_bw();
            _battleMgr.PlayDamageNum_bw((int)_beAttackedDamageTotal, gameObject, Color.red, Color.white, changeUp);
        }
        else
        {
            _battleMgr.PlayDamageNum_bw((int)_beAttackedDamageTotal, gameObject, Color.yellow, Color.red, changeUp);
        }
        // Without sendMessage, units with no panel entry get no bar update here.
        PlayerUIInfoDisplay_bw();

        // With IfSendMessage, the final damage and current position are sent so other clients can
        // replay the hit.
        if (IfSendMessage)
        {
            GameSendMsg.BeAttackedNotice_bw(SessionId, session, (int)_beAttackedDamageTotal, direction, effectId, _beAttackedMoveDistance, transform.position, changeUp);
        }
        if (_moveMgr == null)
        {
            _moveMgr = GetComponent<MoveMgr_bw>();
        }
        if (_moveMgr != null)
        {
            _moveMgr.Display();
        }

        // A unit at zero life in berserk or weakness stays out of the death path, so a later air
        // knockback can handle it.
        if (_life > 0 || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness)
        {
            bool ifPlayBeAttackedColor = true;
            if (buffers != null)
            {
                if (_bufferMgr == null)
                {
                    _bufferMgr = GetComponent<BufferMgr_bw>();
                }
                // Accepted buffers are gathered for the buffer notice.
                BufferParamsPo_bw[] bufferIds = new BufferParamsPo_bw[buffers.Length];
                int i = 0;
                bool ifBufferEffect = true;
                // Iron-body and invincible buffers apply only when the unit does not react to this
                // attack type, beAffect is true and the battle is not a preview.
                if (IfBeAttackedByThisType_bw(type) || beAffect == false || _battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
                {
                    ifBufferEffect = false;
                }
                foreach (BufferParamsPo_bw buffer in buffers)
                {
                    // Null entries and Default ids are skipped.
                    if (buffer != null && buffer._effectid != BufferPojo_bw.Default)
                    {
                        // An applied iron-body or invincible buffer also suppresses the red flash.
                        if (buffer._effectid == BufferMgr_bw.BE_ATTACKED_IN_IRONBODY || buffer._effectid == BufferMgr_bw.BE_ATTACKED_IN_INVINCIBLE)
                        {
                            if (!ifBufferEffect)
                            {
                                continue;
                            }
                            ifPlayBeAttackedColor = false;

                        }
                        _bufferMgr.CreateBuffer_bw(buffer);
                        bufferIds[i] = buffer;
                        i++;
                    }
                }
                // The remaining slots up to BufferMgr_bw.MaxBufferEffectNum are filled with
                // Default entries before the notice is sent.
                if (IfSendMessage && i > 0)
                {
                    for (; i < BufferMgr_bw.MaxBufferEffectNum; i++)
                    {
                        BufferParamsPo_bw temp = new BufferParamsPo_bw();
                        temp._effectid = BufferPojo_bw.Default;
                        bufferIds[i] = temp;
                    }
                    GameSendMsg.BeAttackedBuffersNotice_bw(SessionId, bufferIds);
                }
            }
            // The flash and its notice go out unless a protective buffer was applied.
            if (ifPlayBeAttackedColor)
            {
                BeAttackedColorChange_bw();
                if (IfSendMessage)
                {
                    GameSendMsg.BeAttackedColorChange_bw(SessionId);
                }
            }
        }
        else
        {
            // Zero life outside berserk or weakness starts the death animation.
            BeAttackedDeath_bw(session);
        }
    }

    /// <summary>
    /// Linear search for a buffer effect id; a null array or null entries count as absent.
    /// </summary>
    private bool ContainsBufferParam_bw(BufferParamsPo_bw[] po, int eid)
    {
        if (po != null)
        {
            foreach (BufferParamsPo_bw param in po)
            {
                if (param != null && param._effectid == eid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Replays a ground knockback with direction, distance and changeDir given by the caller,
    /// ending in the empty end handler.
    /// </summary>
    public void BeAttackedMoveMessage_bw(int direction,bool changeDir, float speed, float distance, Vector3 position)
    {
        // The same blocked states as BeAttackedMove_bw except lifting; blocked calls run only the
        // empty end handler.
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker || 
            _actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath || 
            _actionMgr.CurrentActionStatus == ActionMgr_bw.AMChangeAttack 
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness
            || _battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
        {
            BeAttackedEndHandler_bw();
            return;
        }
        // The reported position goes to _appendAttack only when it is within 50 units of the
        // current one.
        if (IfSetPositionOnce_bw(position))
        {
            _actionMgr._appendAttack(position);
        }
        if (_normalAttackMgr == null)
        {
            _normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
        }
        if (_normalAttackMgr != null)
        {
            _normalAttackMgr.ClearStopPoints_bw();
        }

        // The stop point is the current x plus direction times distance; MoveMove units stay in
        // place.
        Vector3 stopVector = transform.position;
        if (Data.Model_Move != PlayerPojo_bw.MoveMove)
        {
            stopVector.x += direction * distance;
        }
        _actionMgr.ClearCommands();
        _actionMgr.BeAttacked_bw(BeAttackedName, speed, direction, stopVector, changeDir, BeAttackedEndHandler_bw);
        _ifAlreadyPlayEffectBeAttacked = true;
    }

    /// <summary>
    /// Empty end callback; calling it has no effect.
    /// </summary>
    private void BeAttackedEndHandler_bw()
    {

    }

    /// <summary>
    /// True when position is strictly closer than 50 units. Example: 49.9 gives true and 50 gives
    /// false.
    /// </summary>
    public bool IfSetPositionOnce_bw(Vector3 position)
    {
        float distance = AttackRangeHandle_bw.GetDistance_bw(position, transform.position);
        if (distance < 50f)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region Fly

    /// <summary>
    /// Launches the unit with the stored hit direction and counts a fall, in the same allowed
    /// states as UnderAttackFlyMsg.
    /// </summary>
    public void BeAttackedFly_bw(int time, int width, int height)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.AMBerserker || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMDeath || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMChangeAttack 
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMWeakness
            || _battleMgr._battlePlayType == (int)BattleMgr_bw.BattlePlayType.Preview)
        {
            return;
        }
        // Unlike ground knockback, MoveMove units get their current position as the stop point and
        // others the default one.
        Vector3 stopVector = ActionMgr_bw.DefaultStopPoint;
        if (Data.Model_Move == PlayerPojo_bw.MoveMove)
        {
            stopVector = transform.position;
        }
        // Here changeDir is off only for non-player units with the default setting, so player-type
        // units always change direction.
        bool changeDir = true;
        if (_playerType != PlayerPojo_bw.TypePlayer && Data.Model_ChangeDir == PlayerPojo_bw.ChangeDirDefault)
        {
            changeDir = false;
        }

        // Pending commands are not cleared before this launch, unlike UnderAttackFlyMsg.
        _actionMgr.FlyUnderAttack(FlyName, time, width, height, _beAttackedDirection, changeDir, stopVector, null);
        _ifAlreadyPlayEffectBeAttacked = true;
        // The event manager's fall count grows with each launch and is reset on death and respawn.
        if (_eventMgr != null)
        {
            _eventMgr._fallDown++;
        }
    }

    #endregion
}
