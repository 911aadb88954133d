/*
 * Builds and places the battle's actors and pools the objects a fight reuses. CreatePlayer_bw
 * instantiates a player prefab and wraps it in an ActorObjectPojo_bw. InitFriendActorPo_bw and
 * InitEnemyActorPo_bw then give that actor a vertical slot, a target side, a name label, optional
 * AI and a pet, and register it by session id in _friendList or _enemyList.
 * BattleSceneOrderBegin_bw reads one JSON segment of the stage, resets the per-segment monster
 * counters, and then starts a start dialog, pauses for the operate-guide UI, or skips a segment
 * with no monsters. Config records for emitters, bullets, deaths, effects and goods are loaded
 * from ExlDataMgr tables on first request and cached by id. Attack numbers, bullet managers,
 * effect managers and monsters are pooled and reused once their Working or Valid flag is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BattleMgr_bw : MonoBehaviour
{
    // ------------------------------------- 战斗管理 start ------------------------------------
    #region 战斗管理

    #region 创建角色...
    /// <summary>
    /// 创建角色
    /// </summary>
    public ActorObjectPojo_bw CreatePlayer_bw(long sessionId, PlayerPojo_bw po, string sb, string sw)
    {
        // Returns null for a non-positive session id or null data. Monsters go through
        // CreateMonsterPo_bw instead, which gives them session id 0.
        if (sessionId > 0 && po != null)
        {
            // The prefab path is "PrefabN/" plus B_Prefab. A missing prefab returns null before
            // the blood scaling below, so the pojo is left unchanged.
            GameObject pObj = GetPrefab_bw("PrefabN/" + po.B_Prefab);
            if (pObj == null) return null;

            // 如果是组队PVP 则血值 * 10
            if (BattleType == 2 || BattleType == 3 || BattleType == 5)
            {
                // Scales the caller's own pojo in place: Blood 500 and LastBlood 300 become 5000
                // and 3000. Passing the same object again multiplies by 10 once more. The
                // LastBlood/Blood ratio is kept, and InitPlayerDataInfo_bw relies on that ratio.
                po.LastBlood = po.LastBlood * 10;
                po.Blood = po.Blood * 10;
            }

            Transform tf = pObj.transform;
            // Clones the prefab at the prefab's own stored pose. The spawn position is set later
            // by the Init*ActorPo_bw callers.
            GameObject go = (GameObject)Instantiate(pObj, tf.position, tf.rotation);
            go.transform.parent = _playersPanel.transform;

            ActorObjectPojo_bw aop = new ActorObjectPojo_bw();
            aop._gameObject = go;

            // In scene 1000 the local player ignores sb and sw and uses the default body and
            // weapon models. All skills are first marked unusable, then the four default skills
            // fill slots 0 to 3. Every other actor uses the passed model strings and its
            // ValidSkillList.
            if (_battleSceneId == 1000 && sessionId == Game.ClientRoleInfo.role_id)
            {
                aop.Init_bw(po, po.Def_Model_Body, po.Def_Model_Weapon, false);
                aop._skillMgr.SetAllSkillUnvalid_bw();
                aop._skillMgr.SetDefaultSkill_bw(po.Def_Skill1, 0);
                aop._skillMgr.SetDefaultSkill_bw(po.Def_Skill2, 1);
                aop._skillMgr.SetDefaultSkill_bw(po.Def_Skill3, 2);
                aop._skillMgr.SetDefaultSkill_bw(po.Def_Skill4, 3);
            }
            else
            {
                aop.Init_bw(po, sb, sw, false);
                aop._skillMgr.SetUseableSkill_bw(po.ValidSkillList);
            }

            // Links the actor back to its config id and session, and turns on range checks for
            // both ground movement and flying actions.
            aop._playerPojoId = po.Id;
            aop.SessionId = sessionId;
            aop._moveMgr.CheckRange = true;
            aop._moveMgr._actionMgr._ifCheckFlyRange = true;

            // The action special-effect setup, with argument 1, runs only when Init_bw produced an
            // action manager.
            if (aop._actionMgr != null)
            {
                aop._actionMgr.InitActionSpecialEffect_bw(1);
            }

            // 如果是自己则添加玩家操作管理器
            if (sessionId == Game.ClientRoleInfo.role_id)
            {
                // Only the actor whose session equals the local role id gets input and camera
                // components. They are added to the new instance, not to the prefab.
                PlayerOperatorMgr_bw pom = go.AddComponent<PlayerOperatorMgr_bw>();
                aop.CameraMgr_bw = go.AddComponent<CameraMgr_bw>();

                // In battle type 2 the local camera is created switched off, with its add speed
                // set to 40.
                if (BattleType == 2)
                {
                    if(aop.CameraMgr_bw != null)
                    {
                        aop.CameraMgr_bw._addSpeed = 40f;
                        aop.CameraMgr_bw.Working = false;
                    }
                }

                // Records the actor and its operator as _mainPlayerObject and _playerMgr.
                // OperateUIDisplay_bw and the auto-fight branch of BattleSceneOrderBegin_bw read
                // these later.
                pom.Init();
                pom.Role = true;
                pom.SetPlayerProfession_bw(Game.ClientRoleInfo.profession);
                _mainPlayerObject = aop;
                _playerMgr = pom;
                // The flag is set and then cleared for types 0, 3, 4 and 5. The net result is that
                // message sending stays on for the local player only in other battle types.
                aop.SendMsgSet_bw(true);

                if (BattleType == 0 || BattleType == 4 || BattleType == 3 || BattleType == 5) aop.SendMsgSet_bw(false);

                // Fills the shared player HUD (_playerDataUI) from this pojo, after any blood
                // scaling above.
                InitPlayerDataInfo_bw(_playerDataUI, po, aop.SessionId);
            }

            // 如果为组队模式则添加网络数据发送管理
            if (BattleType == 2 || BattleType == 1)
            {
                // Types 1 and 2 enable hit-message sending for every actor created here, not only
                // the local one.
                aop._beAttackMgr.IfSendMessage = true;
            }

            return aop;
        }

        // Reached for a non-positive session id or null pojo.
        return null;
    }
    #endregion

    #region 初始化角色动态Data信息...
    /// <summary>
    /// 初始化角色动态Data信息
    /// </summary>
    public void InitPlayerDataInfo_bw(UIPlayerData_bw data, PlayerPojo_bw po, long session)
    {
        // Does nothing unless both the UI panel and the pojo are present.
        if (data != null && po != null)
        {
            data.SetPlayerHeadImg_bw(po.Head_Tex); // 头像等级
            data.SetPlayerName_bw(po.B_Level, po.Name); // 名字
            // The VIP level always comes from the local player's VipMgr, whatever session is
            // passed.
            data.SetPlayerVipLevel_bw(Game.VipMgr.Vip.Level); // Vip等级

            // 角色经验
            if (session == Game.ClientRoleInfo.role_id)
            {
                // 计算经验百分比
                int nextExp = (int)ExlDataMgr.Experience.GetField(Game.ClientRoleInfo.role_level, ExlField_Experience.Exp);
                // Fills the bar with current experience over the next-level requirement: 300 of
                // 1200 gives 0.25. A table value of 0 makes the float division return infinity or
                // NaN.
                data.SetPlayerExp_bw((float)Game.ClientRoleInfo.experience / (float)nextExp);
            }

            // 组队PVP时按剩余血量显示，否则满血
            if (Singleton<Game>.Instance._TeamBattlePVP)
            {
                // Both bars get the remaining fraction. Blood 5000 with LastBlood 3000 gives 0.6.
                // A Blood of 0 would give infinity or NaN.
                float life = (float)po.LastBlood / (float)po.Blood;
                data.SetPlayerLife_bw(life, life);
            }
            else
            {
                // Outside team PVP both bars are set to 0.9999, whatever blood the pojo holds.
                data.SetPlayerLife_bw(0.9999f, 0.9999f);
            }
            // Shows the panel and then turns off the death marker and its children, so a reused
            // panel does not start out marked dead.
            data.Visible = true;

            // 死亡标志关闭
            if (data._deadTx2D.gameObject.active)
            {
                data._deadTx2D.gameObject.SetActiveRecursively(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// 显示名称
    /// </summary>
    private void DisplayName_bw(ActorObjectPojo_bw po, Color color, bool disLevel, bool change, int playerType)
    {
        if (po != null)
        {
            // Spawns the name label at the actor's position without parenting it. The reference is
            // kept in _displayName only when the clone has a PlayerNameDisplay_bw.
            Transform tf = po._gameObject.transform;
            GameObject obj = (GameObject)Instantiate(_playerNameObj, tf.position, tf.rotation);
            PlayerNameDisplay_bw bar = obj.GetComponent<PlayerNameDisplay_bw>();
            if (bar != null)
            {
                // Passes the caller's colour, level flag, change flag and player type, plus a
                // final argument of true.
                bar.SetPlayerName(po, color, disLevel, change, playerType, true);
                po._displayName = bar;
            }
        }
    }

    /// <summary>
    /// 角色出场位置计算
    /// </summary>
    public Vector3 GetPlayerInitPosition_bw(int tcount, int index, int dir)
    {
        // X sits a quarter screen plus 100 to the right of the camera centre, and type 2 moves it
        // 240 further. A negative dir assigns the mirrored left value, which drops the type-2
        // offset.
        Vector3 tPos = Vector3.zero;
        tPos.x = _camera2D.transform.position.x + _camera2D.screenWidth / 4f + 100f;

        // 如果是组队模式 则右角色出发位置会更靠右一点
        if (BattleType == 2) tPos.x += 240f;
        if (dir < 0) tPos.x = _camera2D.transform.position.x - _camera2D.screenWidth / 4f - 100f;

        // Splits the movable height into tcount + 1 equal gaps. With TopMax 400, BottomMax 0 and
        // tcount 3 the gap is 100, so index 0 goes to y 300 and index 2 to y 100. The index is
        // zero-based.
        float mapHeight = _battleMoveRange.TopMax - _battleMoveRange.BottomMax;
        tPos.y = _battleMoveRange.TopMax - (index + 1) * (mapHeight / (tcount + 1));

        return tPos;
    }

    /// <summary>
    /// 初始化角色出场数据（如果是多人模式则将其它角色显示出来）
    /// </summary>
    public void InitFriendActorPo_bw(int tcount, int dir, long sessionId, PlayerPojo_bw po, int index, string sbody, string swepon, socket_struct.StructPetInformation beast)
    {
        // Non-positive sessions are ignored. The friend dictionary is created on first use.
        if (sessionId > 0)
        {
            if (_friendList == null) _friendList = new Dictionary<long, ActorObjectPojo_bw>();

            if (po != null)
            {
                // If the session is the local role, CreatePlayer_bw also attaches input, the
                // camera and the HUD.
                ActorObjectPojo_bw aop = CreatePlayer_bw(sessionId, po, sbody, swepon);
                if (aop != null)
                {
                    // Friends are valid but not yet working, and use attack-target side 2. Enemies
                    // use side 1.
                    aop.Valid = true;
                    aop.Working = false;
                    aop.SetAttackTarget_bw(2);
                    aop._gameObject.transform.position = GetPlayerInitPosition_bw(tcount, index, dir); // 定位出场位置
                    // Facing is set to the negation of dir. Dir -1 places the actor left of the
                    // camera and makes it face direction 1.
                    aop._moveMgr._actionMgr.SetDirection_bw(dir * -1, 1f); // 设置角色动作方向
                    aop._moveMgr._actionMgr.UpdateDepth(); // 刷新深度属性

                    // 占位等信息发送
                    aop.SendMsgSet_bw(true);
                    // Repeats the send-flag rule from CreatePlayer_bw after placement, with the
                    // same outcome: it is cleared for types 0, 3, 4 and 5.
                    if (BattleType == 0 || BattleType == 4 || BattleType == 3 || BattleType == 5) aop.SendMsgSet_bw(false);

                    // 显示名称
                    if (aop.SessionId == Game.ClientRoleInfo.role_id && BattleType != 2 && BattleType != 3 && BattleType == 5 && BattleType != 0 || BattleType == 4 || BattleType == 1)
                    {
                        // Because && binds tighter than ||, this yellow label is drawn for every
                        // friend in types 1 and 4, and for the local player in type 5. The white
                        // branch below therefore adds labels only for other players in types 2, 3
                        // and 5. The local player gets no label in types 0, 2 and 3.
                        Color color = Color.yellow;
                        DisplayName_bw(aop, color, true, true, 1);
                    }
                    else if (aop.SessionId != Game.ClientRoleInfo.role_id)
                    {
                        if (BattleType == 2 || BattleType == 3 || BattleType == 1 || BattleType == 5)
                        {
                            Color color = Color.white;
                            DisplayName_bw(aop, color, true, true, 1);
                        }
                    }

                    // Every friend takes PlayerScale, except a pojo with Id 1, which takes
                    // QSPlayerScale.
                    aop._actionMgr.Scale = GameCityMgr_bw.PlayerScale;
                    if (po.Id == 1) aop._actionMgr.Scale = GameCityMgr_bw.QSPlayerScale;

                    // 战宠添加
                    if (beast != null)
                    {
                        // A pet is made only when petState is non-zero. petLevel is passed as the
                        // beast id, and CreateBeast ignores values of 0 or less.
                        if (beast.petState != 0)
                        {
                            CreateBeast(aop, beast.petLevel);
                        }
                    }

                    // Dictionary.Add throws ArgumentException if the session is already
                    // registered, and by then the actor object has already been instantiated.
                    _friendList.Add(sessionId, aop);
                }
            }
        }
    }

    // 创建宠物
    public void CreateBeast(ActorObjectPojo_bw actorPo, int beastId)
    {
        // Non-positive ids create nothing.
        if (beastId <= 0) return;

        GameObject beast = GetPrefab_bw("PrefabN/BattlePlayer/Beast");

        if (beast == null) return;
        Transform tf = beast.transform;
        GameObject go = (GameObject)Instantiate(beast, tf.position, tf.rotation);
        // The pet is parented under the same players panel as the actors.
        go.transform.parent = _playersPanel.transform;

        BeastMgr_bw bMgr = go.GetComponent<BeastMgr_bw>() as BeastMgr_bw;
        if (bMgr != null)
        {
            // The beast manager is told which actor GameObject it belongs to and which beast id to
            // use.
            bMgr.Init(actorPo._gameObject, beastId);
        }

        // The field is assigned even when the prefab has no BeastMgr_bw, in which case it holds
        // null.
        actorPo._BeastMgr_bw = bMgr;
    }

    /// <summary>
    /// 初始化敌方玩家出场数据（如果是多人模式则将其它玩家显示出来）
    /// </summary>
    public void InitEnemyActorPo_bw(int tcount, int dir, long sessionId, PlayerPojo_bw po, int index, string sbody, string swepon, socket_struct.StructPetInformation beast)
    {
        // Same entry rules as InitFriendActorPo_bw: the session must be positive and the pojo
        // non-null.
        if (sessionId > 0)
        {
            if (_enemyList == null) _enemyList = new Dictionary<long, ActorObjectPojo_bw>();
            if (po != null)
            {
                ActorObjectPojo_bw aop = CreatePlayer_bw(sessionId, po, sbody, swepon);
                if (aop != null)
                {
                    // Computes the same x as GetPlayerInitPosition_bw, inline.
                    float x = _camera2D.transform.position.x + _camera2D.screenWidth / 4f + 100f;

                    // 如果是组队模式 则右角色出发位置会更靠右一点
                    if (BattleType == 2) x += 240f;
                    if (dir < 0) x = _camera2D.transform.position.x - _camera2D.screenWidth / 4f - 100f;

                    aop.Valid = true;
                    aop.Working = false;
                    // Enemies attack side 1, the reverse of friends.
                    aop.SetAttackTarget_bw(1);
                    // Builds the spawn point in the shared field _playerInitPosition, keeping the
                    // instance's z. Each enemy overwrites this field.
                    _playerInitPosition = aop._gameObject.transform.position;
                    _playerInitPosition.x = x;

                    float mapHeight = _battleMoveRange.TopMax - _battleMoveRange.BottomMax;
                    // Uses the same vertical slot formula as GetPlayerInitPosition_bw: y = TopMax
                    // - (index + 1) * height / (tcount + 1).
                    _playerInitPosition.y = _battleMoveRange.TopMax - (index + 1) * (mapHeight / (tcount + 1));
                    aop._gameObject.transform.position = _playerInitPosition;
                    aop._moveMgr._actionMgr.SetDirection_bw(dir * -1, 1f);
                    aop._moveMgr._actionMgr.UpdateDepth(); // 刷新深度属性

                    // 占位等信息发送
                    aop.SendMsgSet_bw(true);
                    // In this path only types 0, 3 and 4 clear the send flag, so a type-5 enemy
                    // keeps it set.
                    if (BattleType == 0 || BattleType == 4 || BattleType == 3) aop.SendMsgSet_bw(false);

                    // 显示名称
                    if (BattleType == 2 || BattleType == 3 || BattleType == 1 || BattleType == 5)
                    {
                        // Enemy labels are red and appear only in types 1, 2, 3 and 5.
                        Color color = Color.red;
                        DisplayName_bw(aop, color, true, true, 1);
                    }

                    // 如果是因为竞技场则创建AI管理组件
                    if (BattleType == 3 || BattleType == 5)
                    {
                        // In types 3 and 5 the enemy player is driven by a PlayerAIMgr_bw. The
                        // manager, its AI config from B_AI and the data are set before auto-fight
                        // is switched on and a target is picked.
                        PlayerAIMgr_bw pAIMgr = aop._gameObject.AddComponent<PlayerAIMgr_bw>();
                        pAIMgr.BattleMgr = this;
                        pAIMgr.LoadPlayerAIConfig_bw(po.B_AI);
                        pAIMgr.Data = po;

                        pAIMgr._autoFightWorking = true;
                        pAIMgr.SetAttackTarget_bw();
                    }

                    // 战宠添加
                    if (beast != null)
                    {
                        if (beast.petState != 0)
                        {
                            CreateBeast(aop, beast.petLevel);
                        }
                    }

                    // Add throws on a duplicate session id, just like the friend list.
                    _enemyList.Add(sessionId, aop);
                }
            }
        }
    }
    #endregion

    #region 关卡战斗任务管理

    // 是否Boss已经击杀
    public bool BossDead
    {
        // Backed by _ifBossDead, which BattleSceneOrderBegin_bw resets to false for every segment.
        get { return _ifBossDead; }
        set { _ifBossDead = value; }
    }

    /// <summary>
    /// 战斗场景关卡任务顺序开始
    /// </summary>
    public void BattleSceneOrderBegin_bw(int index)
    {
        // 1，将此战斗场景的怪物逐一加载并激活
        // 2，如果没有怪物则将关卡段重置
        if (index >= 0 && index < _battleMapTotalOrder)
        {
            // The zero-based index must be below both _battleMapTotalOrder and the segment count.
            // Otherwise nothing changes.
            if (_battleSceneSegments != null && _battleSceneSegments.Count > index)
            {
                // boss重置
                this._ifPlayGo = false;
                // Clears the boss flag and the displayed-monster count before the new segment is
                // read.
                _ifBossDead = false;
                _currentMonsterDisplayNum = 0;

                // The as-cast yields null for a non-object entry, which skips the whole setup.
                _currSceneObject = _battleSceneSegments[index] as JSONObject;

                if (_currSceneObject != null)
                {
                    if (_enemyList == null) _enemyList = new Dictionary<long, ActorObjectPojo_bw>();

                    // 设置掉落金钱数
                    _moneyDropPerOrderNum = _moneyDropTotalNum / _battleMapTotalOrder;
                    // Integer division: a total of 1000 over 4 orders gives 250 per order and a
                    // base drop of 25. GetDropMoneyNum_bw draws around the base and spends from
                    // the per-order pool. The range check above guarantees the divisor is at least
                    // 1.
                    _moneyDropCurrentNum = _moneyDropPerOrderNum / 10;

                    // Types 0 and 4, and type 1 on the host, start spawning at once. Other cases
                    // wait for BattleMultiplayerMainAi_bw to set _sceneStart for the matching
                    // order.
                    if (BattleType == 0 || BattleType == 4 || (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer))
                    {
                        _sceneStart = true;
                    }

                    // 任务监控Data设置
                    _currentSegmentMonsterMaxNum = System.Convert.ToInt32(_currSceneObject["MaxEmerge"]);
                    // MaxEmerge caps how many monsters appear at once, MonsterSum is the segment
                    // total, and FirstEmerge is the first wave.
                    _currentSegmentMonsterTotalNum = System.Convert.ToInt32(_currSceneObject["MonsterSum"]);
                    _currentSegmentMonsterFirstNum = System.Convert.ToInt32(_currSceneObject["FirstEmerge"]);

                    if (_currSceneObject.ContainsKey("WaitTime"))
                    {
                        // WaitTime is optional. When it is absent, the previous segment's check
                        // time stays in effect.
                        _monsterAddCheckTime = System.Convert.ToSingle(_currSceneObject["WaitTime"]);
                    }

                    // Holds the monster entries the spawn methods walk through from
                    // _currentSegmentMonsterIndex.
                    _battleSegmentMonsters = _currSceneObject["Monster"] as JSONArray;
                    // An id of 0 means no finish dialog.
                    _dialogEndId = 0;

                    if (_currSceneObject.ContainsKey("FinishDialog"))
                        _dialogEndId = System.Convert.ToInt32(_currSceneObject["FinishDialog"]);

                    // 初始化当前关卡的怪物序列号
                    _currentSegmentMonsterIndex = 0;
                    // Cell sizes reset to 0 and are recomputed only when the keys below exist. A
                    // horizontal range of 0 to 1200 with 6 columns gives cells 200 wide.
                    _battleMapGridHeight = 0f;
                    _battleMapGridWidth = 0f;
                    if (_currSceneObject.ContainsKey("LineNum") && _battleMoveRange != null)
                    {
                        // Width divides the horizontal range by ColumnNum.
                        _battleMapGridWidth = (_battleMoveRange.RightMax - _battleMoveRange.LeftMax) / System.Convert.ToInt32(_currSceneObject["ColumnNum"]);
                    }

                    if (_currSceneObject.ContainsKey("ColumnNum"))
                    {
                        // Height divides the vertical range by LineNum.
                        _battleMapGridHeight = (_battleMoveRange.TopMax - _battleMoveRange.BottomMax) / System.Convert.ToInt32(_currSceneObject["LineNum"]);
                    }

                    // 出场布局更新
                    CurrentBattleScenePoUpdate_bw();
                    // Counts the monsters already shown after the layout update.
                    _currentMonsterDisplayNum = GetCurrentMonsterCount_bw;
                    // Example: MaxEmerge 5, FirstEmerge 3 and 2 monsters already shown raise the
                    // first wave to 5, then subtract 2, so 3 are added. With none shown,
                    // FirstEmerge 3 stays 3.
                    if (_currentMonsterDisplayNum > 0) _currentSegmentMonsterFirstNum = _currentSegmentMonsterMaxNum;

                    // 首批怪物添加数量
                    _currentSegmentMonsterFirstNum = _currentSegmentMonsterFirstNum - _currentMonsterDisplayNum;
                    if (_currentSegmentMonsterFirstNum > 0)
                    {
                        // Only a positive remainder queues a first-wave spawn.
                        _currentAddMonsterNum = _currentSegmentMonsterFirstNum;
                        _currentIfAddMonster = true;
                    }

                    // 如果有关卡开始对话
                    bool callDialog = false;
                    // Plot gets mode 2 when the segment has no monsters and mode 1 otherwise. A
                    // true result means a dialog took over.
                    if (_currSceneObject.ContainsKey("StartDialog"))
                    {
                        int boginDialogId = System.Convert.ToInt32(_currSceneObject["StartDialog"]);
                        if (boginDialogId > 0)
                        {
                            if (_currentSegmentMonsterTotalNum <= 0)
                                callDialog = Plot(boginDialogId, 2, null);
                            else
                                callDialog = Plot(boginDialogId, 1, null);
                        }
                    }

                    // The ready sequence may start only when no start dialog was opened.
                    IfReadyCanBegin = !callDialog;

                    if (!callDialog)
                    {
                        // 参数适用于新手引导战斗
                        if (_battleSceneId == 1000 && _currentAttackBattleSceneOrder == 1)
                        {
                            _sceneStart = false;
                            if (!_autoFight) OperateUIDisplay_bw();
                            IfReadyCanBegin = false;
                        }

                        // A segment with no monsters is skipped at once. The order advances and,
                        // while it is still within the total, the next map range and the GO prompt
                        // are shown.
                        if (_currentSegmentMonsterTotalNum <= 0)
                        {
                            _sceneStart = false;
                            _currentBattleSceneOrder++;
                            if (_currentBattleSceneOrder <= _battleMapTotalOrder)
                            {
                                SetBattleMapRightRange_bw(_currentBattleSceneOrder);
                                _battlePlayGOText.GOTextPlay(); // 显示进入下一个关卡提示图片

                                // 如果此时是自动战斗
                                if (_autoFight)
                                {
                                    // During auto-fight the AI is paused and the main player is
                                    // walked 2000 units right of its current position.
                                    PlayerAIMgr_bw aiMgr = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
                                    if (aiMgr != null)
                                    {
                                        aiMgr._autoFightWorking = false;
                                        Vector3 tar = _mainPlayerObject._gameObject.transform.position;
                                        tar.x += 2000f;
                                        PlayerMovePosition_bw(_mainPlayerObject, tar);
                                    }
                                }
                            }
                        }
                    }

                    // Resets preloading, timestamped in server milliseconds. Preloading is
                    // disabled for the same cases that start spawning immediately.
                    _beforeLoadIndex = 0;
                    _lastBeforeLoadTime = Game.GainServerTimeInMills_bw();
                    _needBeforeLoad = true;

                    if (BattleType == 0 || BattleType == 4 || (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer))
                    {
                        _needBeforeLoad = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 操作UI显示
    /// </summary>
    private void OperateUIDisplay_bw()
    {
        // Requires a scene object named OperateGuideUI. Without it nothing happens, not even a
        // pause.
        GameObject parent = GameObject.Find("OperateGuideUI");
        if (parent != null)
        {
            GameObject gui = GetPrefab_bw("PrefabN/BattleScene/OperateGuideUI_bw");
            if (gui != null)
            {
                Transform tf = gui.transform;
                UIOperateGuide_bw fgo = ((GameObject)Instantiate(gui, tf.position, tf.rotation)).GetComponent<UIOperateGuide_bw>();

                if (fgo != null)
                {
                    fgo.transform.parent = parent.transform;
                    // After re-parenting, the prefab's local scale and rotation are copied back so
                    // the guide keeps its authored look.
                    Vector3 scale = tf.localScale;
                    Quaternion rotation = tf.localRotation;
                    fgo.transform.localScale = scale;
                    fgo.transform.localRotation = rotation;

                    // The battle stays paused and input stays off until the guide calls
                    // OperateUIHandler_bw.
                    BattlePause_bw();

                    // 禁用角色操作
                    PlayerOperatorMgr_bw pMgr = _mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>();
                    if (pMgr != null) { pMgr.OperateEnable_bw = false; }
                    fgo.Display(OperateUIHandler_bw);
                }
                else
                {
                    // If the clone has no UIOperateGuide_bw, the handler runs at once, resuming
                    // the battle and input.
                    OperateUIHandler_bw();
                }
            }
        }
    }

    /// <summary>
    /// 操作UI显示 处理
    /// </summary>
    private void OperateUIHandler_bw()
    {
        // 开启角色操作
        PlayerOperatorMgr_bw pMgr = _mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>();
        // Input comes back only when auto-fight is off.
        if (pMgr != null)
        {
            if(!_autoFight)pMgr.OperateEnable_bw = true;
        }

        BattlePauseStart_bw();

        // The ready animation plays once, and only if no start dialog blocked it.
        if (IfReadyCanBegin && !IfReadyPlayed)
        {
            BattleReadyPlay_bw();
        }
    }

    /// <summary>
    /// 根据战斗场景小节Id获取其小节内怪物数量
    /// </summary>
    private int GetBattleOrderMonstersCount_bw(int orderId)
    {
        // Counts live enemies tagged with the given segment order, or 0 when the list does not
        // exist.
        int count = 0;
        if (_enemyList != null)
        {
            foreach (ActorObjectPojo_bw aop in _enemyList.Values)
            {
                if (aop.BattleSceneOrderId == orderId) count++;
            }
        }

        return count;
    }

    /// <summary>
    /// 取得一个攻击数字
    /// </summary>
    public AttackNum_bw GetAttackNum_bw()
    {
        // Returns the first pooled number that is not Working. A new one is created only when none
        // is idle. Marking it Working is left to the caller.
        if (_attackNumlist == null) _attackNumlist = new List<AttackNum_bw>();

        // 查找列表中是否有状态为Working=false的资源（空闲资源）
        foreach (AttackNum_bw num in _attackNumlist)
        {
            if (!num.Working)
            {
                return num;
            }
        }

        // 列表中没有空闲资源返回新建资源
        return AttackNumCreate_bw();
    }

    /// <summary>
    /// 初始化生成攻击数字资源
    /// </summary>
    public void AttackNumInit_bw(int count)
    {
        if (_attackNumPrefab != null)
        {
            // Pre-creates count hidden numbers, but only when the prefab is set.
            for (int i = 0; i < count; i++)
            {
                AttackNumCreate_bw();
            }
        }
    }

    /// <summary>
    /// 攻击数字创建
    /// </summary>
    public AttackNum_bw AttackNumCreate_bw()
    {
        if (_attackNumPrefab != null)
        {
            Transform tf = _attackNumPrefab.transform;
            // If the clone has no AttackNum_bw, it is not tracked and null is returned.
            AttackNum_bw tnum = ((GameObject)Instantiate(_attackNumPrefab, tf.position, tf.rotation)).GetComponent<AttackNum_bw>();
            if (tnum != null)
            {
                // 列表添加
                if (_attackNumlist == null) _attackNumlist = new List<AttackNum_bw>();
                _attackNumlist.Add(tnum);
                // New numbers start hidden, so pooled entries are invisible until used.
                tnum.Visible = false;

                return tnum;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据session取得已经存在的队友Actor资源
    /// </summary>
    public ActorObjectPojo_bw GetFriendActorObject_bw(long sessionId)
    {
        // Returns null both when the list is missing and when the session is not in it.
        if (_friendList != null && _friendList.ContainsKey(sessionId))
            return _friendList[sessionId];
        else
            return null;
    }

    /// <summary>
    /// 根据session取得已经存在的敌人Actor资源
    /// </summary>
    public ActorObjectPojo_bw GetEnemyActorObject_bw(long sessionId)
    {
        if (_enemyList != null && _enemyList.ContainsKey(sessionId))
            return _enemyList[sessionId];
        else
            return null;
    }

    /// <summary>
    /// 获取特效发射器实例
    /// </summary>
    public EmitterPojo_bw GetEmitterPo_bw(int id)
    {
        // Ids of 0 or less return null. A hit returns the one shared cached instance, and a miss
        // loads the table row once and caches it.
        if (id > 0)
        {
            if (_emitterPOList != null && _emitterPOList.ContainsKey(id))
                return _emitterPOList[id];

            if (_emitterPOList == null) _emitterPOList = new Dictionary<int, EmitterPojo_bw>();

            if (ExlDataMgr.SkEmitters != null)
            {
                ExlRow_bw rowbw = ExlDataMgr.SkEmitters.GetRowByIndex(id);
                if (rowbw != null)
                {
                    EmitterPojo_bw po = new EmitterPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.SkEmitters, rowbw);
                    // A missing row caches nothing, so each later request for that id searches the
                    // table again.
                    _emitterPOList.Add(id, po);

                    return po;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 取得子弹数据
    /// </summary>
    public BulletPojo_bw GetBulletPo_bw(int id)
    {
        if (id > 0)
        {
            // Same lazy cache as the emitters, keyed by bullet id.
            if (_bulletPOList != null && _bulletPOList.ContainsKey(id))
                return _bulletPOList[id];

            if (_bulletPOList == null) _bulletPOList = new Dictionary<int, BulletPojo_bw>();

            if (ExlDataMgr.SkBullets != null)
            {
                ExlRow_bw rowbw = ExlDataMgr.SkBullets.GetRowByIndex(id);
                if (rowbw != null)
                {
                    BulletPojo_bw po = new BulletPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.SkBullets, rowbw);
                    _bulletPOList.Add(id, po);

                    return po;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取死亡特效数据
    /// </summary>
    public DeathPojo_bw GetDeathPo_bw(int deathId)
    {
        if (deathId > 0)
        {
            // Same lazy cache, keyed by the death-effect id.
            if (_deathPOList != null && _deathPOList.ContainsKey(deathId))
                return _deathPOList[deathId];

            if (_deathPOList == null) _deathPOList = new Dictionary<int, DeathPojo_bw>();

            if (ExlDataMgr.Dead != null)
            {
                ExlRow_bw rowbw = ExlDataMgr.Dead.GetRowByIndex(deathId);
                if (rowbw != null)
                {
                    DeathPojo_bw po = new DeathPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.Dead, rowbw);
                    _deathPOList.Add(deathId, po);

                    return po;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Unlike the other lookups, buffers are not cached: each call builds a new BufferPojo_bw from
    /// its table row.
    /// </summary>
    public BufferPojo_bw GetBufferPo_bw(int id)
    {
        if (id > 0)
        {
            if (ExlDataMgr.Sk_Buff != null)
            {
                ExlRow_bw rowbw = ExlDataMgr.Sk_Buff.GetRowByIndex(id);
                if (rowbw != null)
                {
                    BufferPojo_bw po = new BufferPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.Sk_Buff, rowbw);
                    return po;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 取得子弹管理器
    /// </summary>
    public BulletMgr_bw GetBulletMgr_bw(string name)
    {
        // Reuses an idle manager. With an empty name any idle one will do; otherwise it must
        // already contain that effect.
        if (_bulletList == null) _bulletList = new Dictionary<long, BulletMgr_bw>();

        BulletMgr_bw bmgr = null;
        foreach (BulletMgr_bw tbmgr in _bulletList.Values)
        {
            if (!tbmgr.Working)
            {
                bmgr = tbmgr;
                // An idle manager without the effect is skipped, and bmgr is overwritten below
                // when none matches.
                if (name == null || name == string.Empty || bmgr.ContainEffect_bw(name))
                {
                    return bmgr;
                }
            }
        }

        // The bullet prefab is used without a null check.
        GameObject bulletObj = GetBattleBulletPrefab_bw();
        Transform tf = bulletObj.transform;
        GameObject go = (GameObject)Instantiate(bulletObj, tf.position, tf.rotation);

        bmgr = go.GetComponent<BulletMgr_bw>();
        // Keys run 1, 2, 3 and so on: with 3 managers pooled, the new one gets id 4, since this
        // method never removes entries.
        bmgr.SessionId = _bulletList.Count + 1;
        bmgr.Visible = false;

        // Types 1 and 2 turn on network sending for new bullet managers only.
        if (BattleType == 2 || BattleType == 1) bmgr.IfSendMessage = true; // 开启网络数据发送

        _bulletList.Add(bmgr.SessionId, bmgr);

        // Only a newly created manager gets the effect clip added. A reused match already contains
        // it.
        if (bmgr != null && name != null && name != string.Empty) bmgr.AddAttackEffectClip_bw(name); // 添加子弹对象特效

        return bmgr;
    }

    /// <summary>
    /// 取得子弹管理器
    /// </summary>
    public BulletMgr_bw GetBulletMgr_bw(long id)
    {
        // Looks up a bullet manager by its session id and returns null when there is none.
        if (_bulletList != null && _bulletList.ContainsKey(id))
        {
            return _bulletList[id];
        }

        return null;
    }

    /// <summary>
    /// 取得技能特效管理器
    /// </summary>
    public EffectMgr_bw GetEffectMgr_bw()
    {
        // Returns the first idle effect manager, or instantiates and registers a new one. New
        // managers are not hidden here.
        if (_effectMgrList != null && _effectMgrList.Count > 0)
        {
            foreach (EffectMgr_bw tEff in _effectMgrList)
            {
                if (!tEff.Working) return tEff;
            }
        }

        // 创建技能特效管理器
        GameObject effObj = GetBattleEffectPrefab_bw();
        Transform tf = effObj.transform;
        GameObject go = (GameObject)Instantiate(effObj, tf.position, tf.rotation);

        EffectMgr_bw mgr = go.GetComponent<EffectMgr_bw>();
        if (_effectMgrList == null) _effectMgrList = new List<EffectMgr_bw>();
        _effectMgrList.Add(mgr);

        return mgr;
    }

    /// <summary>
    /// 根据Id取得特效数据结构
    /// </summary>
    public EffectPojo_bw GetEffectPoById_bw(int id)
    {
        // There is no id range check here. New entries are stored under the loaded po.Id, while
        // the lookup above uses the requested id.
        if (_effectPOList != null && _effectPOList.ContainsKey(id))
            return _effectPOList[id];

        if (_effectPOList == null) _effectPOList = new Dictionary<int, EffectPojo_bw>();

        if (ExlDataMgr.SpecialEffects != null)
        {
            ExlRow_bw rowbw = ExlDataMgr.SpecialEffects.GetRowByIndex(id);
            if (rowbw != null)
            {
                EffectPojo_bw po = new EffectPojo_bw();
                po.LoadConfig_bw(ExlDataMgr.SpecialEffects, rowbw);
                _effectPOList.Add(po.Id, po);

                return po;
            }
        }

        return null;
    }

    /// <summary>
    /// 取得怪物数据
    /// </summary>
    public ActorObjectPojo_bw GetMonsterPo_bw(int id)
    {
        if (id > 0)
        {
            // Keeps one pool list per monster id and reuses the first entry whose Valid flag is
            // false.
            if (_allEnemyList == null) _allEnemyList = new Dictionary<int, List<ActorObjectPojo_bw>>();

            if (!_allEnemyList.ContainsKey(id)) _allEnemyList.Add(id, new List<ActorObjectPojo_bw>());
            List<ActorObjectPojo_bw> list = _allEnemyList[id];

            if (list != null && list.Count > 0)
            {
                foreach (ActorObjectPojo_bw aop in list)
                {
                    if (aop != null)
                    {
                        if (!aop.Valid)
                        {
                            // A reused monster has its movement effects stopped and its speed
                            // restored before it is returned.
                            if (aop._moveMgr != null)
                            {
                                aop._moveMgr.StopMoveEffect_bw();
                                aop._moveMgr.ResumeMoveSpeed_bw();
                            }
                            return aop;
                        }
                    }
                }
            }

            // 没有空闲怪物则新建
            ActorObjectPojo_bw aop1 = CreateMonsterPo_bw(id);
            // A null result from CreateMonsterPo_bw is still added and returned, and the null
            // check above skips it later.
            list.Add(aop1);

            return aop1;
        }

        return null;
    }

    /// <summary>
    /// 取得掉落金钱的数量
    /// </summary>
    private int GetDropMoneyNum_bw()
    {
        // Random.Range with integers excludes the upper bound, so ran falls in 0 to 10000. A
        // _moneyDropProbability of 2500 passes about 25% of the time.
        int ran = Random.Range(0, 10001);
        if (ran <= _moneyDropProbability && _moneyDropPerOrderNum > 0)
        {
            // The amount is the base plus or minus 30%, truncated: a base of 25 draws from 17.5 to
            // 32.5. It is capped at what remains, and the remainder shrinks by it.
            int rvalue = (int)Random.Range(_moneyDropCurrentNum - _moneyDropCurrentNum * 0.3f, _moneyDropCurrentNum + _moneyDropCurrentNum * 0.3f);
            if (rvalue > _moneyDropPerOrderNum) rvalue = _moneyDropPerOrderNum; // 如果比最大剩余值大，则取最大剩余值
            _moneyDropPerOrderNum -= rvalue;

            return rvalue;
        }

        return 0;
    }

    /// <summary>
    /// 创建怪物数据
    /// </summary>
    private ActorObjectPojo_bw CreateMonsterPo_bw(int id)
    {
        if (id > 0)
        {
            // Monster stats come from the same player pojo lookup, with session id 0.
            PlayerPojo_bw pPo = GetPlayerPo_bw(id);
            if (pPo != null)
            {
                GameObject pObj = GetPrefab_bw("PrefabN/" + pPo.B_Prefab);
                if (pObj != null)
                {
                    Transform tf = pObj.transform;
                    GameObject go = (GameObject)Instantiate(pObj, tf.position, tf.rotation);
                    go.transform.parent = _playersPanel.transform;
                    ActorObjectPojo_bw aop = new ActorObjectPojo_bw();
                    aop.SessionId = 0;
                    aop._gameObject = go;
                    // Model_Body is overwritten with Before, and After is passed as the body
                    // string with an empty weapon.
                    pPo.Model_Body = pPo.Before;
                    aop.Init_bw(pPo, pPo.After, string.Empty);
                    aop._moveMgr.CheckRange = true;

                    // The AI component is fetched from the prefab instance only when Init_bw left
                    // it unset.
                    if (aop._monsterAiMgr == null) aop._monsterAiMgr = go.GetComponent<MonsterAIMgr_bw>();

                    aop._monsterAiMgr.BattleMgr = this;
                    aop._monsterAiMgr.LoadMonsterAIConfig_bw(pPo.B_AI);
                    aop._monsterAiMgr.Data = pPo;
                    // B_Talk feeds both the speech config and the skill-speech config.
                    aop._monsterAiMgr.LoadMonsterAISpeakPo_bw(pPo.B_Talk);
                    aop._monsterAiMgr.LoadMonsterAISkillSpeak_bw(pPo.B_Talk);

                    if (aop._actionMgr != null)
                    {
                        aop._actionMgr.InitActionSpecialEffect_bw(1);
                    }
                    // New monsters start invalid, so the pool treats them as idle until a caller
                    // activates them.
                    aop.Valid = false;

                    return aop;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 关卡多人模式怪物AI更新
    /// </summary>
    public void BattleMultiplayerMainAi_bw(int main, int order)
    {
        // Only main == 1 makes this client the AI host. The flag is stored globally and decides
        // which branches start the scene immediately.
        bool isMain = false;
        if (main == 1) isMain = true;
        Game.CurSceneAttrInfo.IfPveDuorenServer = isMain;

        if (_enemyList != null)
        {
            // Every enemy with a MonsterAIMgr_bw gets the same host flag.
            foreach (ActorObjectPojo_bw aop in _enemyList.Values)
            {
                if (aop != null)
                {
                    MonsterAIMgr_bw moMgr = aop._gameObject.GetComponent<MonsterAIMgr_bw>();
                    if (moMgr != null)
                    {
                        moMgr.MainAi = isMain;
                    }
                }
            }
        }

        // 当前任务怪物批次出现
        if (order == _currentBattleSceneOrder)
        {
            // Spawning starts only when the server's order matches the local segment order.
            _sceneStart = true;
        }

        // Refreshes the battle scene, then restarts the monster-add timer, stops preloading and
        // marks the game as begun.
        RefeshBattleScene_bw();

        _currentAddMonsterCheckTime = Game.GainServerTimeInMills_bw();
        _needBeforeLoad = false;
        _gameBegin = true;
    }

    /// <summary>
    /// 取得商品信息
    /// </summary>
    public GoodsPojo_bw GetGoodsPo_bw(int id)
    {
        // Goods use the same lazy cache. A missing row is not cached and returns null.
        if (id > 0)
        {
            if(_goodsPOList != null && _goodsPOList.ContainsKey(id)) return _goodsPOList[id];

            if (id > 0 && ExlDataMgr.Cargo != null)
            {
                ExlRow_bw rowInfo = ExlDataMgr.Cargo.GetRowByIndex(id);
                if (rowInfo != null)
                {
                    GoodsPojo_bw po = new GoodsPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.Cargo, rowInfo);
                    if (_goodsPOList == null) _goodsPOList = new Dictionary<int, GoodsPojo_bw>();
                    _goodsPOList.Add(id, po);

                    return po;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 刷新战场出场
    /// </summary>
    public void RefreshSceneAdd_bw()
    {
        // PVE战斗场景推进
        if (_battleSceneMonsterPojo != null)
        {
            // Dispatches on MonStyle: "Cargo" adds goods and "trap" adds a trap while the boss
            // lives. A trap with MonAppear 3 refreshes the layout instead. Any other style, and
            // cargo or traps after the boss dies, adds a monster.
            if (_battleSceneMonsterPojo.MonStyle == "Cargo" && !BossDead)
            {
                AddBattleSceneGoods_bw();
            }
            else if (_battleSceneMonsterPojo.MonStyle == "trap" && !BossDead)
            {
                if (_battleSceneMonsterPojo.MonAppear != 3)
                {
                    AddBattleTrap_bw(_currentAttackBattleSceneOrder, _battleSceneMonsterPojo, _battleMapGridWidth, _battleMapGridHeight);
                }
                else
                {
                    CurrentBattleScenePoUpdate_bw();
                }
            }
            else
            {
                AddBattleMonster_bw();
            }
        }
    }
    #endregion
    // ------------------------------------- 战斗管理 end ------------------------------------
}
