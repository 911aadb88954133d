/*
 * Handles server-to-client game messages: each private handler deserializes a typed protocol
 * struct from a Message_bw, writes its fields into shared state on the Game singleton or its
 * managers, and then calls a Game notification method so listeners can refresh. GameMessageProcess
 * is the entry point. It looks up a handler by message id through GetMessageHandler, which indexes
 * the _MsgHandles array, calls it, and clears the message body afterwards. Handlers that touch
 * combat fetch BattleMgr_bw.Instance through GetBattleMgr and treat null as being outside a
 * battle. Several handlers update state before they notify, so listeners read the new values.
 */
using System;
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

public partial class GameProcessMsg : IGameProcess_bw
{
	//handles for every msg	
	
    /// <summary>
    /// 7028
    /// 多人活动登陆下发
    /// </summary>
    private void LimitActivityLogin(Message_bw message)
    {
        // The payload is a list of 64-bit ids, and each one is cast to int before it is stored in
        // LimitActivityList.
        StructLongs recvEvent = message.DeSerializeProtocol<StructLongs>();
        // A null id list means there is nothing to merge, so the activity list is left unchanged.
        if (null == recvEvent.ids)
        {
            return;
        }
        // Each id is added only if it is not already present, so a repeated login message or
        // duplicate ids in one payload still leave a single entry per activity.
        for (int i = 0; i < recvEvent.ids.Count; i++)
        {
            // The null check on LimitActivityList runs on every iteration; when the list is null,
            // the loop runs but adds nothing.
            if (null != Singleton<Game>.Instance.LimitActivityList && !Singleton<Game>.Instance.LimitActivityList.Contains((int)recvEvent.ids[i]))
            {
                Singleton<Game>.Instance.LimitActivityList.Add((int)recvEvent.ids[i]);
            }
        }
    }

    /// <summary>
    /// 7029登陆条件未达成，活动开启
    /// </summary>
    private void LimitActivityStart(Message_bw message)
    {
        // The payload is a single activity id, which is added to the active list if it is missing.
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        if (null != Singleton<Game>.Instance.LimitActivityList && !Singleton<Game>.Instance.LimitActivityList.Contains(recvEvent.value))
        {
            Singleton<Game>.Instance.LimitActivityList.Add(recvEvent.value);
        }
		
        // The start notification with status 1 is raised even when LimitActivityList is null and
        // nothing was added.
        Game.MonitorActivityStatus(recvEvent.value, 1);
    }

    /// <summary>
    /// 7030登陆达成，活动结束
    /// </summary>
    private void LimitActivityEnd(Message_bw message)
    {
        // This mirrors LimitActivityStart: the id is removed from the active list, and the
        // notification then uses status 0.
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        if (null != Singleton<Game>.Instance.LimitActivityList && Singleton<Game>.Instance.LimitActivityList.Contains(recvEvent.value))
        {
            // The Contains check makes removing an id that was never added a no-op instead of a
            // changed list.
            Singleton<Game>.Instance.LimitActivityList.Remove(recvEvent.value);
        }
		
        // Listeners are told the activity ended whether or not the id was in the list.
        Game.MonitorActivityStatus(recvEvent.value, 0);
    }
	
	/// <summary>
    /// 5139竞技场玩家死亡信息广播 
    /// </summary>
    /// <param name="message"></param>
    private void PVEPlayerDeadProcessMsg_bw(Message_bw message)
    {
        // The payload carries the dead role's id and a dead_type that selects which branch runs.
        S2CStructPvePlayerDead recvEvent = message.DeSerializeProtocol<S2CStructPvePlayerDead>();
        // With no battle manager, only a death of the local role matters. The client resets the
        // battle type to 0 and loads the multi-player lobby scene instead of reviving into combat.
        if (null == GetBattleMgr() && recvEvent.role_id == Game.ClientRoleInfo.role_id)//此时已经在主城，收到死亡信息直接复活也只能退回主城
        {
            Game.CurSceneAttrInfo.BattleType = 0;
            // NextScene is assigned first and then passed as the scene to load, so it holds the
            // target scene while loading is under way.
            Game.NextScene = "BattleMultipleUI";
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PveMulity);
        }
        else if (recvEvent.dead_type == 2 && null != GetBattleMgr())//死亡类型为2(玩家死亡)玩家退出战场
        {
            // Only dead_type 2 inside an active battle reaches this point. An unknown role id
            // returns null and the death is ignored.
            ActorObjectPojo_bw actorObject = GetBattleMgr().GetActorObject_bw(recvEvent.role_id);
            if (null != actorObject)
            {
                // A common-attack target of 1 marks the actor as an enemy, and any other value as
                // a friend. That choice decides which side's list the actor is removed from before
                // its info panel is closed.
                if (actorObject._commonAttackMgr.Target == 1)//角色死亡时掉敌方应的UI
                {
                    //敌方竞技战场死亡
                    GetBattleMgr().BattleRmEnemy_bw(recvEvent.role_id, true);
                }
                else
                {
                    //我方竞技战场死亡
                    GetBattleMgr().BattleRmFriend_bw(recvEvent.role_id, true);
                }
                //角色死亡时关闭角色UI信息
                GetBattleMgr().RmPlayerInfoUI_bw(recvEvent.role_id, GetBattleMgr()._leftPlayerInfoPanel);
            }
        }
    }
	
	/// <summary>
    /// 429邮件列表1
    /// </summary>
    private void E_mailList(Message_bw message)
    {
        // The full mailbox list replaces what the info manager holds, and the same list drives the
        // mail icon effect.
        S2CMailList mailList = message.DeSerializeProtocol<S2CMailList>();
        Game.InforMgr.InfoerEMail(mailList.mails);
        Game.Email_effect(mailList.mails);//邮件特效
    }
	
	/// <summary>
    /// 431推送邮件列表1
    /// </summary>
    private void E_mailNewList(Message_bw message)
    {
        // A single pushed mail is appended through InfoerNewEMail, and the new-mail effect plays
        // without any argument.
        StructMail mailList = message.DeSerializeProtocol<StructMail>();
        Game.InforMgr.InfoerNewEMail(mailList);
        Game.Email_Neweffect();//邮件特效
    }
	/// <summary>
    /// 23版本更新消息
    /// </summary>
    private void Check_Version(Message_bw message)
    {
        // The whole version response is stored on GbullMgr as it arrives; this handler does not
        // compare versions.
        S2CCheckVersion _Version = message.DeSerializeProtocol<S2CCheckVersion>();
        Game.GbullMgr.CheckVersions = _Version;
    }
	/// <summary>
    /// 5025排行榜列表
    /// </summary>
    /// <param name="message"></param>
    private void ChartsListProcessMsg_bw(Message_bw message)
    {
        // The ranking payload is passed whole to the charts manager, which updates its list from
        // it.
        S2CRankingList _listCharts = message.DeSerializeProtocol<S2CRankingList>();
        Game.ChartsInfoMgr.UpdateChartsInfoList(_listCharts);
    }
    
    /// <summary>
    /// 14007移除限时活动
    /// 
    /// </summary>
    /// <param name="message"></param>
    private void RemoveActivity(Message_bw message)
    {
        // The payload is the id of the limited-time activity to drop from GbullMgr.
        StructInt item = message.DeSerializeProtocol<StructInt>();
        Game.GbullMgr.RemoveActivitys(item.value);
    }
    /// <summary>
    /// 15401 连续在线开启消息列表
    /// </summary>
    /// <param name="message"></param>
    private void DayOnlineActivity(Message_bw message)
    {
        // The activity info for consecutive-online days is handed to the activity manager without
        // being changed.
        StructActivityInfo recvEvent = message.DeSerializeProtocol<StructActivityInfo>();
        Game.GbNewActivity.GBNewActyOnline(recvEvent);
    }
    
    /// <summary>
    /// 15403 连续在线奖励领取情况
    /// </summary>
    /// <param name="message"></param>
    private void DayOnlineReward(Message_bw message)
    {
        // Reward states are stored first, and the panel refresh runs after them.
        S2CDayOnlineRewards recvEvent = message.DeSerializeProtocol<S2CDayOnlineRewards>();
        Game.GbNewActivity.GBNewActyReward(recvEvent.rewards);
        Game.OnlineDayReward_bw();//刷新面板信息
    }
    /// <summary>
    /// 15405 连续在线奖励兑换反馈
    /// </summary>
    /// <param name="message"></param>
    private void DayOnliREward(Message_bw message)
    {
        // Only the exchanged reward's integer value is forwarded to the panel refresh.
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        Game.DayOnlineRewardszx_bw(recvEvent.value);//刷新面板信息
    }
    /// <summary>
    /// 15402 连续在线活动数据上报数值
    /// </summary>
    /// <param name="message"></param>
    private void ContinueLoginActy(Message_bw message)
    {
        // The login-day progress is stored on the activity manager before LoginActivity_bw is
        // raised.
        StructActivityInfo recvEvent = message.DeSerializeProtocol<StructActivityInfo>();
        Game.GbNewActivity.GBNewActyDayLogin(recvEvent);
        Game.LoginActivity_bw();
    }
    /// <summary>
    /// 15407 连续登陆天数的进度奖励
    /// </summary>
    /// <param name="message"></param>
    private void CommonSuccessReward(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // LoginRewardState is set to 1 before the notification, so anything reading it during
        // CommSuccReward_bw sees the claimed state.
        Game.GbNewActivity.LoginRewardState = 1;
        Game.CommSuccReward_bw(recvEvent.value);
        //特效控制
        GameObject ObjAwards = GameObject.Find("Award_New");
        if (null != ObjAwards)
        {
            GBEffect effects = ObjAwards.GetComponent<GBEffect>();
            effects.LoginAwards();
        }
    }
	
	/// <summary>
    /// 7008次数活动
    /// </summary>
    void CopyDailyCount(Message_bw message)
    {
        // The message body is not read; its arrival alone triggers the daily-count refresh.
        Game.CopyDyCount_bw();
    }
	
	/// <summary>
    /// 7006【超能英雄【存粹的折磨】活动购买成功
    /// </summary>
    void HighActiveCopyBuySuccess(Message_bw message)
    {
        // The payload is ignored, and only the purchase-success notification is raised.
        Game.HighActiveCopyBuySuccess_bw();
    }

    /// <summary>
    /// 2005充值类型id返还
    /// </summary>
    /// <param name="message"></param>
    private void S2cNoticeOrderId(Message_bw message)
    {
        // The payload is the server-issued order id that the platform payment SDK call needs.
        StructString recvEvent = message.DeSerializeProtocol<StructString>();
        // A negative _payMoney skips every SDK call, so an order id that arrives with no pending
        // amount is dropped.
        if (Game._payMoney >= 0)
        {
            // The Platform config value selects the payment SDK. The values are distinct, so at
            // most one of the following blocks runs even though they are separate if statements.
            int _platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            if (_platform == 5)
            {
                LittleLoading.Close();
                Singleton<PluginMgr>.Instance.GfanSDKPay(Game._payMoney.ToString(), recvEvent.value);
                // Only this platform's block resets _payMoney to -1. Until a new amount is set,
                // later order-id messages skip the whole block.
                Game._payMoney = -1;
            }
            if (_platform == 100)
            {
                LittleLoading.Close();
                // The current price is multiplied by 100 before it goes to the SDK; for example, 6
                // becomes 600f.
                Singleton<PluginMgr>.Instance.SQSDKPay(Singleton<Game>.Instance.DiamondBuy._currentPayMoney * 100f, recvEvent.value, Singleton<Game>.Instance.DiamondBuy._currentCoinType);
            }
            if (_platform == 110)
            {
                LittleLoading.Close();
                Singleton<PluginMgr>.Instance.GooglePay(recvEvent.value, Singleton<Game>.Instance.DiamondBuy._currentGoodID);
            }
            if (_platform == 17)
            {
                LittleLoading.Close();
                // In the choose UI the order id goes to the SDK. In any other UI type the
                // diamond-buy logic runs On9HPay, and the order id is not used.
                if (Singleton<Game>.Instance.DiamondBuy._uiType == DiamondBuyLogic_bw.UIType.UIType_choose)
                {
                    Singleton<PluginMgr>.Instance.CVSPay(recvEvent.value);
                }
                else
                {
                    Singleton<Game>.Instance.DiamondBuy.On9HPay();
                }
            }
            if (_platform == 18)
            {
                LittleLoading.Close();
                // This follows the same split as platform 17, with a different SDK call for the
                // choose UI.
                if (Singleton<Game>.Instance.DiamondBuy._uiType == DiamondBuyLogic_bw.UIType.UIType_choose)
                {
                    Singleton<PluginMgr>.Instance.DXAimmPay(recvEvent.value);
                }
                else
                {
                    Singleton<Game>.Instance.DiamondBuy.On9HPay();
                }
            }
        }
    }
	/// <summary>
    /// 4027每日铜钱购买次数0点刷新推送
    /// </summary>
    void S2cTowerBuyDailyCout(Message_bw message)
    {
        // The daily purchase count is reset by adding buy count on the VIP manager before the
        // tower-buy listeners are notified.
        Game.VipMgr.AddBuySymbolNum();//购买次数

        Game.MonitorTowerBuyCount();

    }
	/// <summary>
    /// 5009砸蛋消耗钻石
    /// </summary>
    /// <param name="message"></param>
    void SendConsumeToClient(Message_bw message)
    {
        // The cost is converted to a string and reported with the other id through ConfirmPay. The
        // currency literal and the "0" argument are passed as they stand.
        S2CConsumeInfo recvEvent = message.DeSerializeProtocol<S2CConsumeInfo>();
        //google锁上报
        Singleton<PluginMgr>.Instance.ConfirmPay("RMB", recvEvent.otherId, recvEvent.cost.ToString(), "0", string.Empty);
    }
	/// <summary>
    /// 强化大师检查是否第一次推出或是否隔天
    /// </summary>
    void CheckUserFirstChargeInfo(Message_bw message)
    {
    }
    /// <summary>
    /// 16053强化大师
    /// </summary>
    void CheckOnlineCurActReward(Message_bw message)
    {
        // The payload sets the current activity type, and the reward state is reset to 0 before
        // the info notification.
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        Game.OnlineCurActType = recvEvent.value;
        Game.OnlineCurActReward = 0;
        Game.MonitorUserFirstChargeInfo();
    }
    /// <summary>
    /// 16055领取强化大师奖励
    /// </summary>
    void CheckUserGetFirstChargeReward(Message_bw message)
    {
        // A reward value of 2 raises the reward notification. Any other value re-raises the info
        // notification instead.
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        Game.OnlineCurActReward = recvEvent.value;
        if (Game.OnlineCurActReward == 2)
        {
            Game.MonitorUserFirstChargeReward();
        }
        else
        {
            Game.MonitorUserFirstChargeInfo();
        }
    }
	/// <summary>
    /// 
    /// 
    /// 随机奖励
    /// </summary>
    /// <param name="message"></param>
    void S2cGetEggEncourge(Message_bw message)
    {
        // A null message stands for the case described in the original comment, so listeners
        // receive null items and a next-time value of 1.
        if (null == message)//砸蛋前客服端上报的时间已经到了  客户发现时间没到
        {
            Game.MonitorGetEggReward_bw(null, 1);
            return;
        }
        S2CStructKnockEggResp recvEvent = message.DeSerializeProtocol<S2CStructKnockEggResp>();
        // Egg states are refreshed from the item counts before listeners get the same counts and
        // the next-times value.
        Singleton<Game>.Instance.EggMgr.RefreshEggState(recvEvent.itemCounts);
        Game.MonitorGetEggReward_bw(recvEvent.itemCounts, recvEvent.nextTimes);
    }
    /// <summary>
    /// 17003游戏神兽进化进阶
    /// </summary>
    /// <param name="message"></param>
    void S2CGetpetEvolution(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // A value of 1 means the evolution succeeded. The tier rises by one, blessing resets to 0
        // and the state becomes 1; for example, tier 3 with blessing 40 becomes tier 4 with
        // blessing 0.
        if (recvEvent.value == 1)
        {
            Game.PetanimalMgr.petState = 1;
            Game.PetanimalMgr.petJie += 1;
            Game.PetanimalMgr.petBlessing = 0;
            // The role's beast record is rebuilt from the manager fields just updated, so both
            // copies agree.
            Game.ClientRoleInfo.beast = new StructPetInformation();
            Game.ClientRoleInfo.beast.petLevel = Game.PetanimalMgr.petJie;
            Game.ClientRoleInfo.beast.petBlessing = Game.PetanimalMgr.petBlessing;
            Game.ClientRoleInfo.beast.petState = Game.PetanimalMgr.petState;
            Game.ClientRoleInfo.beast.role = Game.ClientRoleInfo.role_id;
        }
        // The evolution notification receives the raw result for every value, including failures.
        Game.PetanimalEvolution_bw(recvEvent.value);
        
    }
    /// <summary>
    /// 17005游戏神兽状态上线
    /// </summary>
    /// <param name="message"></param>
    void S2CGetpetInformation(Message_bw message)
    {
        StructPetInformation recvEvent = message.DeSerializeProtocol<StructPetInformation>();
        // The manager and stamina format are updated only when the pet info belongs to the local
        // role. Other roles' info still reaches the notification below.
        if(recvEvent.role == Game.ClientRoleInfo.role_id)
        {
            // The Beast table row for the pet level provides an Energy bonus that is added to a
            // base of 200. For example, an Energy of 30 makes the format string "{0:d}/230".
            ExlRow_bw _petRow = ExlDataMgr.Beast.GetRowByIndex(recvEvent.petLevel);
            int _changed = (int)_petRow.GetRowField(ExlField_Beast.Energy);
            CityRoleInfo_bw.STAMINA_FOTMAT = "{0:d}/" + (200 + _changed);
            Game.PetanimalMgr.petState = recvEvent.petState;
            Game.PetanimalMgr.petJie = recvEvent.petLevel;
            Game.PetanimalMgr.petBlessing = recvEvent.petBlessing;
        }
        Game.PetUseBlessingOil_bw(recvEvent.role, recvEvent.petLevel, recvEvent.petState);
    }
    /// <summary>
    /// 17007游戏神兽神灵进阶
    /// </summary>
    /// <param name="message"></param>
    void S2CGetpetMaterial(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // The material result is forwarded without any local state change.
        Game.PetanimalMaterial_bw(recvEvent.value);
    }
    /// <summary>
    /// 17009游戏神兽一键进阶
    /// </summary>
    /// <param name="message"></param>
    void S2CGetEvoAutomatuc(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // This uses the same success update as S2CGetpetEvolution: the tier rises by one, blessing
        // is cleared and the role's beast record is rebuilt.
        if (recvEvent.value == 1)
        {
           
            Game.PetanimalMgr.petState = 1;
            Game.PetanimalMgr.petJie += 1;
            Game.PetanimalMgr.petBlessing = 0;
            Game.ClientRoleInfo.beast = new StructPetInformation();
            Game.ClientRoleInfo.beast.petLevel = Game.PetanimalMgr.petJie;
            Game.ClientRoleInfo.beast.petBlessing = Game.PetanimalMgr.petBlessing;
            Game.ClientRoleInfo.beast.petState = Game.PetanimalMgr.petState;
            Game.ClientRoleInfo.beast.role = Game.ClientRoleInfo.role_id;
        }
        Game.PetanimalAutomatuc_bw(recvEvent.value);
    }
    /// <summary>
    /// 协议编号：15527
    /// 描述：刷新砸蛋次数
    /// </summary>
    void S2CRefreshEggTimes(Message_bw message)
    {
        // No payload is read; listeners refresh the egg count themselves.
        Game.MonitorRefreshEggTimes();
    }
    /// <summary>
    /// 协议15557：刷新砸蛋列表
    /// </summary>
    /// <param name="message"></param>
    void S2CRefreshEggSmashedList(Message_bw message)
    {
        // The egg manager's current data is reset before listeners redraw the egg list.
        Singleton<Game>.Instance.EggMgr.InitCurrent();
        Game.MonitorRefreshEggList();
    }
    /// <summary>
    /// 9003	领取任务每日一提美好生活的奖励
    /// </summary>
    /// <param name="message"></param>
    void S2CClickQuestDailyReward(Message_bw message)
    {
        StructRewardList recvEvent = message.DeSerializeProtocol<StructRewardList>();
        // The reward list is forwarded as it stands to the daily-quest reward notification.
        Game.ClickQuestDailyReward_bw(recvEvent.rewards);
    }
    /// <summary>
    /// 9007日常任务放弃刷新信息
    /// </summary>
    /// <param name="message"></param>
    void S2CMissionDailyGiveUp(Message_bw message)
    {
        S2cstructmissionUpStar recvEvent = message.DeSerializeProtocol<S2cstructmissionUpStar>();
        // The given mission is marked finished in the quest manager before the give-up
        // notification refreshes the panel.
        Game.QuestMgr.OnFinishedDailyQuest(recvEvent.missionId);
        Game.MissionDailyGiveUp_bw();
    }

    /// <summary>
    /// 9005日常任务额外领取刷新消息面板
    /// </summary>
    /// <param name="message"></param>
    void S2CMissionDailyGet(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // Each daily-quest key is resolved to its quest, and the one whose ID matches the payload
        // is set to Accepted.
        foreach(var key in Game.QuestMgr.DailyQuests)
        {
            QuestPojo_bw quest = Game.QuestMgr.GetQuest(key);
            if(quest.ID == recvEvent.value)
            {
                quest.Status = QuestStatus_bw.Accepted;
            }
        }
        // The manager's accept hook runs after the status change, and the panel notification
        // follows with the same id.
        Game.QuestMgr.OnAcceptedDailyQuest(recvEvent.value);
        Game.MissionDailyGet_bw(recvEvent.value);
    }
    /// <summary>
    /// 9013日常任务进度提升反馈
    /// </summary>
    /// <param name="message"></param>
    void S2CMissionDailyUp(Message_bw message)
    {
        S2cstructmissionUpStar recvEvent = message.DeSerializeProtocol<S2cstructmissionUpStar>();
        // The mission's level is stored on the quest object before listeners receive the id, level
        // and result.
        QuestPojo_bw _quest = Game.QuestMgr.GetQuest(recvEvent.missionId);
        _quest.Level = recvEvent.level;
        Game.MissionDailyUp_bw(recvEvent.missionId,recvEvent.level,recvEvent.result);
    }
    /// <summary>
    /// 协议编号：14003
    /// 描述：充值奖励点卷推送
    /// </summary>
    void GetFirstChargeTicketReward(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // Zero or negative amounts show nothing.
        if (recvEvent.value > 0)
        {
            // The message box needs the hall UI as its parent, so the notice is skipped while that
            // UI is not in the scene.
            GameObject ui = GameObject.Find("GameHallUI(Clone)");
            if (null != ui)
            {
                string text = string.Empty;
                string head = string.Empty;
                head = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9546);
                // The ticket amount is formatted into the text template; for example, 50 fills the
                // template's {0} placeholder with "50".
                text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3614), recvEvent.value);
                AutoMessageBox _panel = new AutoMessageBox();
                _panel.Show(text, head, ui, ui, -500);
            }
        }
    }

    /// <summary>
    /// 刷新神兵丹数量
    /// </summary>
    /// <param name="message"></param>
    void S2CRefreshChips(Message_bw message)
    {
        StructLong recvEvent = message.DeSerializeProtocol<StructLong>();
        // The 64-bit count is cast to int before it is stored on the role, and the strengthen view
        // is then told to refresh.
        Game.ClientRoleInfo.chip = (int)recvEvent.value;
        //刷新强化信息
        Game.MonitorUpdateGodGoldEquip_bw();
    }
	/// <summary>
    /// 12029 摇钱树活动推送
    /// </summary>
    void GainMallActivity(Message_bw message)
    {
        StructMallActivity recvEvent = message.DeSerializeProtocol<StructMallActivity>();
        // Every field of the money-tree activity is passed through to initialise the mall activity
        // manager.
        Game.MallActivityMgr.DoInitMallActivity(recvEvent.activityId, recvEvent.activityName, recvEvent.beginTime, recvEvent.endTime, recvEvent.longBeginTime, recvEvent.longEndTime, recvEvent.items);
    }
    /// <summary>
    /// 12031 购买摇钱树活动商品
    /// </summary>
    void S2CBuyMallActivityItem(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // Listeners are notified of the purchase before the manager refreshes the item count for
        // the same value.
        Game.BuyActivityMall_bw(recvEvent.value);
        Game.MallActivityMgr.RefreshItemNum(recvEvent.value);
    }

    /// <summary>
    /// 过期下架列表
    /// </summary>
    void ItemDestroyList(Message_bw message)
    {
        StructLongs recvEvent = message.DeSerializeProtocol<StructLongs>();
        // Each expired item id is appended to the destroy list without a duplicate check, so a
        // repeated id gets a second entry.
        foreach (Int64 value in recvEvent.ids)
        {
            Singleton<Game>.Instance.TimeItemMgr._destroyList.Add(value);
        }
    }
    /// <summary>
    /// 限时商城系数大于1时弹出推送12069
    /// </summary>
    /// <param name="message"></param>
    void S2CMallActivityShelves(Message_bw message)
    {
        // No payload is read; the mall manager shows its shelves prompt.
        Game.MallActivityMgr.MallActivityShelves();
    }
    /// <summary>
    /// 8049获取公告文本
    /// </summary>
    void S2CGetBoardNotice(Message_bw message)
    {
        StructString recvEvent = message.DeSerializeProtocol<StructString>();
        // The notice text initialises the billboard manager's data.
        Singleton<Game>.Instance.BillboardMgr.InitData(recvEvent.value);
    }
    /// <summary>
    /// 连续登陆活动16051
    /// </summary>
    void S2CLoginRewards(Message_bw message)
    {
        StructLoginRewards recvEvent = message.DeSerializeProtocol<StructLoginRewards>();
        // The login count and reward state are forwarded to the activity manager.
        Game.GbNewActivity.LoginRewards_bw(recvEvent.LoginNum, recvEvent.RewardState);
    }
    /// <summary>
    /// 80011随机获取游戏名
    /// </summary>
    /// <param name="message"></param>
    void S2CRandomRoleName(Message_bw message)
    {
        StructString recvEvent = message.DeSerializeProtocol<StructString>();
        // The server-chosen name is forwarded to listeners, for example to fill a name field.
        Game.MonitorGetRandomRoleName(recvEvent.value);
    }
    /// <summary>
    /// MSG_SC_DEVICE_PUSH_LIST设备推送
    /// </summary>
    /// <param name="message"></param>
    void S2CDevicePushMsg(Message_bw message)
    {
        S2CStructDevicePushList recvEvent = message.DeSerializeProtocol<S2CStructDevicePushList>();
        // The push list is forwarded as it stands.
        Game.MonitorDevicePushMsg(recvEvent.push);
    }

    /// <summary>
    /// 刷新GM授权功能
    /// </summary>
    /// <param name="message"></param>
    void RefreshGmActivityPVE(Message_bw message)
    {
        S2CStructGmActivityPVE recvEvent = message.DeSerializeProtocol<S2CStructGmActivityPVE>();
        // The energy discount and friendship multiplier from the GM grant are applied through
        // PvemoreCost.
        Game.PvemoreCost(recvEvent.energyDiscount, recvEvent.friendShipMultipl);
    }
    /// <summary>
    /// 5005
    /// </summary>
    /// <param name="message"></param>
    void DropOder(Message_bw message)
    {
        StructString recvEvent = message.DeSerializeProtocol<StructString>();
        // The purchase named by this string is released from the Google billing plugin.
        Singleton<PluginMgr>.Instance.GoogleRemovePurchase(recvEvent.value);//谷歌释放订单
        
    }
    /// <summary>
    /// 13011进站结果
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleEnterLimit(Message_bw message)
    {
        // Entry-limit results raise the same notification as the formation result below.
        Game.MonitorTeamBattleBattleSetPlayerOut();
    }
    /// <summary>
    /// 13013布阵结果
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleSetPlayerOut(Message_bw message)
    {
        Game.MonitorTeamBattleBattleSetPlayerOut();
    }
    /// <summary>
    /// 13065收到皇城战斗记录
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleCityRecord(Message_bw message)
    {
        // The war record is forwarded to the team-battle record listeners.
        S2CUnionWarRecord _team = message.DeSerializeProtocol<S2CUnionWarRecord>();
        Game.MonitorTeamBattleBattleRecord(_team);
    }
    /// <summary>
    /// ///13053还原皇城战出身位置神兵位置
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleCityEnterPosition(Message_bw message)
    {
        StructDimension3 recvEvent = message.DeSerializeProtocol<StructDimension3>();
        // The restored spawn position is cached as a Vector3 on Game for the city scene to read.
        Game._TeamBattleCItyRolePos = new Vector3(recvEvent.x, recvEvent.y, recvEvent.z);
    }
    /// <summary>
    /// 通用奖励消息
    /// </summary>
    /// <param name="message"></param>
    void S2CCommonRewardList(Message_bw message)
    {
        StructRewardList recvEvent = message.DeSerializeProtocol<StructRewardList>();
        // Generic rewards go to listeners unchanged.
        Game.MonitorCommonRewardList(recvEvent);
    }
    /// <summary>
    /// 13081八门神将领取奖励反馈
    /// </summary>
    void TeamBattleLandAward(Message_bw message)
    {
        S2CUnionWarReward unionWar = message.DeSerializeProtocol<S2CUnionWarReward>();
        // The reward is cached on the singleton before the notification, so later readers can use
        // it without the message.
        Singleton<Game>.Instance._TeamBattleLandAwardReceive = unionWar;
        Game.MonitorTeamBattleLandAward(unionWar);
    }
    /// <summary>
    /// Caches the support reward value on the singleton and then notifies listeners with the same
    /// value.
    /// </summary>
    void TeamBattleSuportAward(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        Singleton<Game>.Instance._TeamBattleSuportAwardReceive = recvEvent.value;
        Game.MonitorTeamBattleSuportAward(recvEvent.value);
    }
    /// <summary>
    /// 收到战斗资源加载完成回复战斗开始
    /// </summary>
    /// <param name="message"></param>
    void TeamBattlePVPLoadOver(Message_bw message)
    {
        // A load-over reply that arrives outside a battle is ignored.
        if (null == GetBattleMgr())
        {
            return;
        }
        // The fixed argument 180 is passed to start the PvP fight.
        GetBattleMgr().BattleVSPlayerPlay_bw(180);

    }
    /// <summary>
    /// 战斗结果
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattlePVPResult(Message_bw message)
    {
        StructInt recvEvent = message.DeSerializeProtocol<StructInt>();
        // Result 0 removes any battle UI and returns to the team battle lobby scene. Result 1 asks
        // the server to re-enter the city. Other values do nothing.
        if (recvEvent.value == 0)//战斗失败退回主城
        {
            if (null != GetBattleMgr())
            {
                GetBattleMgr().BattleUIAllDestory_bw();
            }
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("TeamBattleUI", GameClientStatus_bw.GC_TeamBattleUI);
        }
        if (recvEvent.value == 1)//战斗胜利进入幸存玩家立即进入皇城
        {
            GameSendMsg.TeamBattleCityReEnter();
        }
    }
    /// <summary>
    /// 皇城战进站成功
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleCityEnterResp(Message_bw message)//进入佔城场景
    {
        // The battle UI is torn down before the city scene loads, so it is not left over when the
        // scene changes.
        if (null != GetBattleMgr())
        {
            GetBattleMgr().BattleUIAllDestory_bw();
        }
        StructNewLand recvEvent = message.DeSerializeProtocol<StructNewLand>();
        // The land data is cached on the singleton before the async load, so the city scene can
        // read it when it starts.
        Singleton<Game>.Instance._TeamBattleLand = recvEvent;
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("TeamBattleCity", GameClientStatus_bw.GC_TeamBattleCity);
    }
    /// <summary>
    /// 皇城战玩家列表
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleRefreshPlayers(Message_bw message)
    {
        S2CUnionWarPlayers _team = message.DeSerializeProtocol<S2CUnionWarPlayers>();
        // The refreshed player list goes to the players-update listeners.
        Game.MonitorTeamBattlePlayersUpdate(_team.unionWarPlayers);
    }
    /// <summary>
    /// 八门神将竞拍结束或者返回八门神将战斗结果
    /// </summary>
    void S2CTeamBattleTeamBattleOver(Message_bw message)
    {
        S2CUnionWarResult _team = message.DeSerializeProtocol<S2CUnionWarResult>();
        // Both auction end and battle result arrive as one result struct and are forwarded
        // together.
        Game.MonitorTeamBattleBattleOver(_team);
    }
    /// <summary>
    /// 皇城战开始返回PVP开始
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattlePVPBegin(Message_bw message)
    {
        S2CPvpTeam _team = message.DeSerializeProtocol<S2CPvpTeam>();
        // The team id is kept on the singleton, and the two opposing role ids go to listeners.
        Singleton<Game>.Instance._TeamBattlePVPTeamId = _team.teamId;
        Game.MonitorTeamBattlePVPBegin(_team.roleId1, _team.roleId2);
    }
    /// <summary>
    /// 战斗资源加载完成回复开始战斗
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleBattleBegin(Message_bw message)
    {
        StructLong recvEvent = message.DeSerializeProtocol<StructLong>();
        // The long value is forwarded to the battle-begin listeners.
        Game.MonitorTeamBattleBattleBegin(recvEvent.value);
    }
    /// <summary>
    /// 皇城战退出淘汰
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleCityPlayerOut(Message_bw message)
    {
        S2COuterUnionWar _team = message.DeSerializeProtocol<S2COuterUnionWar>();//战斗时仍然在看着战报，退回到主城
        // The removal data is forwarded to the city player-out listeners.
        Game.MonitorTeamBattleCityPlayerOut(_team);
    }
    /// <summary>
    /// 玩家进入皇城
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleCityPlayerEnter(Message_bw message)
    {
        StructUnionWarPlayer _team = message.DeSerializeProtocol<StructUnionWarPlayer>();
        // The entering player's record is forwarded to the city listeners.
        Game.MonitorTeamBattleCityPlayerEnter(_team);
    }
    /// <summary>
    /// 皇城战玩家列表
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleCityPlayers(Message_bw message)
    {
        S2CUnionWarPlayers _team = message.DeSerializeProtocol<S2CUnionWarPlayers>();
        // A null deserialized list skips the notification.
        if (null != _team)
        {
            Game.MonitorTeamBattleCityPlayers(_team.unionWarPlayers);
        }
    }
    /// <summary>
    /// 皇城战占领区域初始化
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleUIInit(Message_bw message)
    {
        S2CNewLands _team = message.DeSerializeProtocol<S2CNewLands>();
        // The initial land list goes to the lands-init listeners.
        Game.MonitorTeamBattleLandsInit(_team.newLands);
    }
    /// <summary>
    /// 皇城战占领区域更新
    /// </summary>
    /// <param name="message"></param>
    void S2CTeamBattleAreaUpdate(Message_bw message)
    {
        StructNewLand _team = message.DeSerializeProtocol<StructNewLand>();
        // Each single land update is forwarded to the land-update listeners.
        Game.MonitorTeamBattleLandUpdate(_team);
    }
    /// <summary>
    /// Instead of raising a Game event, this queues the over-bid data as a global message of type
    /// TeamBattleAuctionOverstep on the guide manager.
    /// </summary>
    void S2CTeamBattleAuctionOverstep(Message_bw message)
    {
        S2CUnionWarBidOver _bw = message.DeSerializeProtocol<S2CUnionWarBidOver>();
        Game.GuideMgr.AddGlobalMessage(_bw, GlobalMessageType.TeamBattleAuctionOverstep);
    }
	
	/// <summary>
	/// Dispatches one received message. A null message or a missing handler only logs, and in that
	/// case the body is left untouched.
	/// </summary>
	void GameMessageProcess(Message_bw msg)
	{	
		if(msg != null)
		{			
			GameProcessHandler handler = GetMessageHandler(msg.MessageId);
			if(handler != null)
			{
				handler(msg);
				// The body is cleared only after the handler returns, so handlers must finish with
				// the payload synchronously.
				msg.MessageBody = null;
				msg = null;
			}
			else
			{
				Debug.Log("process msg  handler is null .... " + msg.MessageId);
			}	
		}
		else
		{
			Debug.Log("process msg is null ....");
		}
	}	

	/// <summary>
	/// Returns the handler slot for an id. It returns null when the table is unset or the id is
	/// past its end; for example, a 20000-entry table returns slot 17003 but null for 80011.
	/// </summary>
	public GameProcessHandler GetMessageHandler(int msgID)
	{
		
		if( _MsgHandles != null && msgID < _MsgHandles.Length)
			return _MsgHandles[msgID];
		else
			return null;
	}
    /// <summary>
    /// Returns the city manager's static instance.
    /// </summary>
    GameCityMgr_bw GetGameCityMgr()
    {
        return GameCityMgr_bw.Instance;
    }

    /// <summary>
    /// Returns the battle manager's static instance, which handlers treat as null when no battle is
    /// running.
    /// </summary>
    BattleMgr_bw GetBattleMgr()
    {
        return BattleMgr_bw.Instance;
    }

}
