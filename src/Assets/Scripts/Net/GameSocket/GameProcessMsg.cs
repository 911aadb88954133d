using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 消息处理器
/// </summary>
public partial class GameProcessMsg : IGameProcess_bw
{
    /// <summary>
    /// Handlers indexed by message id. A null slot means that id has no handler.
    /// </summary>
    private GameProcessHandler[] _MsgHandles;

    #region 内部方法
    /// <summary>
    /// / ca结算 添加怪物通知
    /// </summary>
    /// <param name="message"></param>
    void PVERAddMonsterTransmitProcessMsg_bw(Message_bw message)
    {
        // Battle notices are dropped when there is no battle manager. Nothing is queued for later.
        if (GetBattleMgr() == null) return;

        //# NTAD; MID, sc_key, role_id, brush, id, scene, attack_role, pos :  pos = X,Y,Z
        UnSafeAddMonster_bw data = (UnSafeAddMonster_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeAddMonster_bw));
        // Notices with a role id of zero or below are ignored.
        if (data.role_id > 0)
        {
            // The wire position is a separate struct type, so its fields are copied into a Unity
            // Vector3 one by one.
            Vector3 pos = new Vector3();
            pos.x = data.pos.x;
            pos.y = data.pos.y;
            pos.z = data.pos.z;

            GetBattleMgr().AddBattleMonsterMessage_bw(data.brush_index, data.role_id, data.id, data.scene, data.attack_role, pos, data.direction);
        }

    }

    /// <summary>
    /// ca结算 开始战斗通知
    /// </summary>
    /// <param name="message"></param>
    void PVEGoTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        //# NTGO; MID, sc_key, scene
        UnSafeGo_bw data = (UnSafeGo_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeGo_bw));

        GetBattleMgr().SetBattleOrderAndPlayGo_bw(data.scene);
    }
    /// <summary>
    /// ca结算 结算区域面积
    /// </summary>
    /// <param name="message"></param>
    void PVEGameSetLeftTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        //# NTAL; MID, sc_key, role_id, scene
        UnSafeSetArea_bw data = (UnSafeSetArea_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeSetArea_bw));

        GetBattleMgr().SetBattleMapRange_bw(data.role_id, data.scene);
    }

    /// <summary>
    /// ca结算 排序战斗中信息通知
    /// </summary>
    /// <param name="message"></param>
    void PVEGameCopyOrderTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        //# NTOR; MID, sc_key, copy_order : <role_id, level, type> Array
        //# MID; type; pve/1pvp/2
        //# scene; 1多人pve,2多人pvp,3单人pve,4单人pvp
        //# copy_order; 结构参考排序战斗中 role_id,
        S2CStructPveGameCopyOrderStart data = message.DeSerializeProtocol<S2CStructPveGameCopyOrderStart>();
        GetBattleMgr().BattleOrderStart_bw(data.copy_order);
    }

    /// <summary>
    /// ca结算 场景排序结束
    /// </summary>
    /// <param name="message"></param>
    void PVEGameEndProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        UnSafeMultiplePVEEnd_bw data = (UnSafeMultiplePVEEnd_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeMultiplePVEEnd_bw));
        GetBattleMgr().BattleEnvironmentEnd_bw(data.state, data.level, data.use_time,data.monster_num);
    }

    /// <summary>
    /// 玩家位置转发
    /// </summary>
    /// <param name="message"></param>
    void PVEGamePositionTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        UnSafePlayerPos_bw data = (UnSafePlayerPos_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafePlayerPos_bw));
        GetBattleMgr().NoticePlayerPosition_bw(data.player_id, data.scene, new Vector3(data.pos.x, data.pos.y, data.pos.z));
    }

    /// <summary>
    /// 亮星数
    /// </summary>
    /// <param name="message"></param>
    void DragonBallLightProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();

        // The pearl manager is initialised with the lit count before either constellation listener
        // runs.
        Game.DragonPearlMgr.Init(data.value);
        Game.MonitorGetConstellation_bw();
        Game.MonitorOpenStarConstellation_bw(data.value);
    }

    /// <summary>
    /// 精金
    /// </summary>
    /// <param name="message"></param>
    void FineStoneProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        // The (int) cast keeps only the low 32 bits when the value exceeds the int range in an
        // unchecked context. DragonPearlMgr receives the full long.
        Game.ClientRoleInfo.fine_stone = (int)data.value;
        Game.DragonPearlMgr.SetStone(data.value);
        Game.MonitorGetConstellation_bw();

    }

    /// <summary>
    /// 战神宝箱
    /// </summary>
    /// <param name="message"></param>
    void AddLiftStoneBagSizeProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.ClientRoleInfo.lifestone_bag_size = data.value;
        // StockTake receives the value just stored in ClientRoleInfo, so both hold the same size.
        Game.StockTake.SetPlayerGodPowerBagSize_bw(Game.ClientRoleInfo.lifestone_bag_size);
        Game.MonitorChangeGodGoldSize_bw();
    }

    /// <summary>
    /// 通知移动 hook
    /// </summary>
    /// <param name="message"></param>
    void TownMoveNotifyProcessMsg_bw(Message_bw message)
    {
        S2CStructTownMoveNotify data = message.DeSerializeProtocol<S2CStructTownMoveNotify>();

        //# NTOM; MID, role_id, location
        //本地玩家不处理
        if (Game.ClientRoleInfo.role_id == data.role_id)
        {
            return;
        }
        // The cached player info is updated even when no actor for that role is in the scene, so
        // the stored location stays current.
        StructPlayerInfo playerData = Game.GetPlayerInfo_bw(data.role_id);
        if (playerData != null)
        {
            playerData.townLocation = data.location;
        }
        if (data.role_id > 0)
        {
            GameCityMgr_bw gameCity = GameCityMgr_bw.Instance;
            if (gameCity != null)
            {
                ActorObjectPojo_bw gameObj = GameCityMgr_bw.Instance.GetActorObject_bw(data.role_id);
                if (gameObj != null)
                {
                    // The first and third arguments are both the reported location, and the middle
                    // one is zero.
                    gameObj._moveMgr.BeginMoveMessage_bw(new Vector3(data.location.x, data.location.y, data.location.z), Vector3.zero, new Vector3(data.location.x, data.location.y, data.location.z));
                }
            }
        }
    }
    /// <summary>
    /// 通知移动 组队战斗
    /// </summary>
    /// <param name="message"></param>
    void TeamBattleTownMoveNotifyProcessMsg_bw(Message_bw message)
    {
        // Unlike the town handler, this one does not filter out the local player's own role id.
        S2CStructTownMoveNotify data = message.DeSerializeProtocol<S2CStructTownMoveNotify>();
        //# NTOM; MID, role_id, location
        StructPlayerInfo playerData = Game.GetPlayerInfo_bw(data.role_id);
        if (playerData != null)
        {
            playerData.townLocation = data.location;
        }
        if (data.role_id > 0)
        {
            TeamBattleCityMgr gameCity = TeamBattleCityMgr.Instance;
            if (gameCity != null)
            {
                ActorObjectPojo_bw gameObj = TeamBattleCityMgr.Instance.GetActorObject_bw(data.role_id);
                if (gameObj != null)
                {
                    gameObj._moveMgr.BeginMoveMessage_bw(new Vector3(data.location.x, data.location.y, data.location.z), Vector3.zero, new Vector3(data.location.x, data.location.y, data.location.z));
                }
            }
        }
    }

    /// <summary>
    /// 离线经验
    /// </summary>
    /// <param name="message"></param>
    void OffLineExpProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        Game.MonitorOfflineExp_bw(data.value);//# NTOF; MID, value
    }

    //# NTET; 3000; MID, role_id, body, weapon, jewerly
    /// <summary>
    /// 通知装备 hook
    /// </summary>
    /// <param name="message"></param>
    void TownEquipNotifyProcessMsg_bw(Message_bw message)
    {

        // The cached player info keeps the raw body, weapon and fashion ids. Only the models sent
        // to the city view are resolved below.
        StructPlayerInfo data = message.DeSerializeProtocol<StructPlayerInfo>();

        StructPlayerInfo playerData = Game.GetPlayerInfo_bw(data.role_id);
        if (playerData != null)
        {
            playerData.body = data.body;
            playerData.weapon = data.weapon;
            playerData.fashion_id = data.fashion_id;            
        }
        
        //更换装备
        int nBodyModel = data.body;
        int nWeaponModel = data.weapon;

        // A positive fashion id replaces the body model. The weapon comes from the fashion table,
        // falling back to the equipped weapon when the table gives zero or less. For example,
        // fashion 5 with a table weapon of 0 shows body 5 with data.weapon.
        if (data.fashion_id > 0)
        {
            nBodyModel = data.fashion_id;
            nWeaponModel = ExlField_Fashion.GetFashionWeapon(nBodyModel);
            if(nWeaponModel<=0)
            {
                nWeaponModel = data.weapon;
            }
        }

        Game.MonitorGameCityEquip_bw(data.role_id, nBodyModel, nWeaponModel);
    }

    /// <summary>
    /// 城镇玩家列表
    /// </summary>
    /// <param name="message"></param>
    void TownDisplayProcessMsg_bw(Message_bw message)
    {
        S2CStructTownEnter data = message.DeSerializeProtocol<S2CStructTownEnter>();
        
        // The hall list is replaced, not merged. Players missing from this message disappear from
        // it.
        if (Game.NetHallPlayerInfoList.Count > 0)
        {
            Game.NetHallPlayerInfoList.Clear();
        }
        foreach (StructPlayerInfo curPlayerInfo in data.players)
        {
            Game.NetHallPlayerInfoList.Add(curPlayerInfo);
        }
       
        // A fresh player list always arrives unhidden (0). The hide notice below sets 1.
        Game._NetRoleHideStatus = 0;
         Game.MonitorGameCityHideNetPlayer_bw(0);
    }
    /// <summary>
    /// //# NTPH; 3002; MID
    /// 隐藏城镇玩家
    /// </summary>
    /// <param name="message"></param>
    void TownHidenProcessMsg_bw(Message_bw message)
    {       

        Game._NetRoleHideStatus = 1;

        Game.MonitorGameCityHideNetPlayer_bw(1);

    }


    //# NTEN; 16000; MID, value
    void EnergyProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();

        Game.MonitorStamina_bw(data.value);
    }

    /// <summary>
    /// //# NTVIP; 17000; MID, vipLevel, totalAccount
    /// vip体力
    /// </summary>
    /// <param name="message"></param>
    void VIPLevelProcessMsg_bw(Message_bw message)
    {
        S2CStructVip data = message.DeSerializeProtocol<S2CStructVip>();

        // VIP data is rebuilt before listeners hear the new level. CurCost is assigned after the
        // monitor call, so those listeners still see the previous total.
        Game.VipMgr.Clear();
        Game.VipMgr.Init();
        Game.MonitorUpdateVIPLv_bw(data.vipLevel);
        Game.VipMgr.CurCost = data.totalAccount;

    }

    /// <summary>
    /// NTSG; 18000; MID, max_count, money_use_count, exploit_use_count, money, rate
    /// 金币苹果属性改变
    /// </summary>
    /// <param name="message"></param>

    void GoldenApplyMoneyProcessMsg_bw(Message_bw message)
    {
        S2CStructGoldenApple data = message.DeSerializeProtocol<S2CStructGoldenApple>();

        // Both apple handlers read the same struct. This one passes money in the fourth argument,
        // where the exploit handler passes exploit.
        Game.MonitorShakeAppleTree_bw(data.max_count, data.money_use_count, data.exploit_use_count, data.money, data.critInfo, data.left_free_money, data.left_free_exploit);

    }
    /// <summary>
    ///TS : 金币苹果上限 max_count int false false  
    /// TS : 金币摇果已用上限 money_use_count int false false  
    /// TS : 战功苹果摇果已用上限 exploit_use_count int false false  
    ///金币
    /// TS : 战功 exploit int false false  
    /// TS : 暴击信息 rate 暴击信息 MarqueeRate true true  
    /// </summary>
    /// /// NTSE; 18001; MID, max_count, money_use_count, exploit_use_count, exploit
    /// <param name="message"></param>
    void GoldenApplyExploitProcessMsg_bw(Message_bw message)
    {
        S2CStructGoldenApple data = message.DeSerializeProtocol<S2CStructGoldenApple>();
        Game.MonitorShakeAppleTree_bw(data.max_count, data.money_use_count, data.exploit_use_count, data.exploit, data.critInfo, data.left_free_money, data.left_free_exploit);

    }

    /// <summary>
    /// //# NTDR; 19000; MID
    ///领取每日奖励
    /// </summary>
    /// <param name="message"></param>
    void GainDailyAwardProcessMsg_bw(Message_bw message)
    {
        //# ST; reward_type, daily_reward, rewards
        S2CStructDrawDailyReward data= message.DeSerializeProtocol<S2CStructDrawDailyReward>();
        // Button state is updated before the daily reward listeners run.
        Game.GbullMgr.RewardBtnState(data.reward_type, data.daily_reward.reward_type,data.rewards,data.pvai_rank); 

        Game.MonitorDailyRewardNew_bw(data.reward_type, data.daily_reward, data.rewards, data.pvai_rank);


    }

    //# NTADC; 20000; MID, total_count, call_result_count, interval, left_time

    void CopyHangBeginProcessMsg_bw(Message_bw message)
    {
        S2CStructCopyAfk data = message.DeSerializeProtocol<S2CStructCopyAfk>();
        Game.MonitorBeginHang_bw(data.copy_id, data.total_count, data.call_result_count, data.interval, data.left_time, data.rewards, data.monster);
    }


    /// <summary>
    /// //# NTADCa; 20001;MID, total_count, call_result_count, interval, left_time
    /// 关卡挂机取消
    /// </summary>
    /// <param name="message"></param>
    void CopyHangCancelProcessMsg_bw(Message_bw message)
    {
        S2CStructCopyAfk data = message.DeSerializeProtocol<S2CStructCopyAfk>();
        Game.MonitorCancelHang_bw(data.copy_id, data.total_count, data.call_result_count, data.interval, data.left_time, data.rewards, data.monster);
    }

    /// <summary>
    ///  //# NTADCbk; 20002;  MID, total_count, call_result_count, interval, left_time
    /// 关卡挂机结果
    /// </summary>
    /// <param name="message"></param>
    void CopyHangCallResultProcessMsg_bw(Message_bw message)
    {
        S2CStructCopyAfk data = message.DeSerializeProtocol<S2CStructCopyAfk>();
        Game.MonitorHangAction_bw(data.copy_id, data.total_count, data.call_result_count, data.interval, data.left_time, data.rewards, data.monster);
    }
    /// <summary>
    /// //# NTADCaId; 20003;MID, total_count, call_result_count, interval, left_time
    /// 挂机加速
    /// </summary>
    /// <param name="message"></param>
    void CopyHangSpeedUpProcessMsg_bw(Message_bw message)
    {
        S2CStructCopyAfk data = message.DeSerializeProtocol<S2CStructCopyAfk>();
        Game.MonitorHangSpeedUp_bw(data.copy_id, data.total_count, data.call_result_count, data.interval, data.left_time, data.rewards, data.monster);

    }

    /// <summary>
    /// //# NTADCbko; 20004; MID, total_count, call_result_count, interval, left_time
    /// 离线挂机结果
    /// </summary>
    /// <param name="message"></param>
    void CopyHangOfflineResultProcessMsg_bw(Message_bw message)
    {
        S2CStructCopyAfk data = message.DeSerializeProtocol<S2CStructCopyAfk>();
        Game.MonitorHangOfflineAction_bw(data.copy_id, data.total_count, data.call_result_count, data.interval, data.left_time, data.rewards, data.monster);

    }
    /// <summary>
    /// //# NTADClc; 20005; MID, total_count, call_result_count, interval, left_time, rewards, monster
    /// 挂机重新连接时检查
    /// </summary>
    /// <param name="message"></param>
    void CopyHangLastCheckProcessMsg_bw(Message_bw message)
    {

        S2CStructCopyAfk data = message.DeSerializeProtocol<S2CStructCopyAfk>();
        Game.MonitorHangLastCheck_bw(data);
    }

       /// <summary>
    /// # NTFH; 21000; MID, value
    /// 通知主公复活的协议
    /// </summary>
    /// <param name="message"></param>
    void CopyReliveProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        // The loading overlay is closed only when a battle manager exists. Otherwise the method
        // returns before reaching it.
        LittleLoading.Close();

        StructInt data = message.DeSerializeProtocol<StructInt>();
        GetBattleMgr().PlayerRebornMessage_bw(data.value);

    }

    //# NTDRC; 22000; MID, daily_reward, restday_start_time, restday_end_time, day_count
    void DailyDataResetProcessMsg_bw(Message_bw message)
    {

        S2CStructResetDailyData data = message.DeSerializeProtocol<S2CStructResetDailyData>();

        Game.MonitorDailyReward_bw(data.daily_reward);  
        // The day count is nested inside its own struct, hence the double field access.
        Game.MonitorResetDayCount_bw(data.day_count.day_count);
    
    }

    //# NTDC; 23000; MID, data_id, data_value
    //数据信息上下行结构
    void DataCountProcessMsg_bw(Message_bw message)
    {
        StructCount data = message.DeSerializeProtocol<StructCount>();
        Singleton<Game>.Instance.MonitorUpdateDataCount_bw(data);
    }

    /// <summary>
    /// # NTBDT; 24000; MID, role_id, buf1, buf2, buf3
    /// buff转发
    /// </summary>
    /// <param name="message"></param>
    void BuffersTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;

        // Unsafe struct overlay: the same raw-buffer rule as the other unsafe handlers applies.
        UnSafeBuffers_bw data = (UnSafeBuffers_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeBuffers_bw));

        if (data.role_id > 0)
        {
            ActorObjectPojo_bw curGameObj = GetBattleMgr().GetActorObject_bw(data.role_id);
            if (curGameObj != null)
            {
                // One instance is re-parsed for each buff, so buf1, buf2 and buf3 are created in
                // that order from the same object.
                BufferParamsPo_bw curBufferItem = new BufferParamsPo_bw();
                curBufferItem.ParseBufferParam_bw(data.buf1);
                curGameObj._bufferMgr.CreateBuffer_bw(curBufferItem);

                curBufferItem.ParseBufferParam_bw(data.buf2);
                curGameObj._bufferMgr.CreateBuffer_bw(curBufferItem);

                curBufferItem.ParseBufferParam_bw(data.buf3);
                curGameObj._bufferMgr.CreateBuffer_bw(curBufferItem);
            }
        }

    }


    /// <summary>
    /// # NTDAC; 25000;MID, count
    /// 每天完成活动数量
    /// </summary>
    /// <param name="message"></param>
    void DailyCountProcessMsg_bw(Message_bw message)
    {
        StructDayCount data = message.DeSerializeProtocol<StructDayCount>();

        Game.MonitorUpdateDayCount_bw(data);
    }

    //# NTDT; 26000; MID, role_name, type, args1, args2, args3, args4, args5
    void MarqueeProcessMsg_bw(Message_bw message)
    {
        S2CStructMarquee data = message.DeSerializeProtocol<S2CStructMarquee>();
        Game.MonitorSplurge_bw(data.role_name, data.type, data.args);
    }

    /// <summary>
    /// 宝石合成
    /// </summary>
    /// <param name="message"></param>
    void JewelCombineProcessMsg_bw(Message_bw message)
    {
        // All three compose inputs are cleared before listeners are told the merge happened.
        Game.JewelMgr.ComposeItem1 = null;
        Game.JewelMgr.ComposeItem2 = null;
        Game.JewelMgr.ComposeItem3 = null;
        Game.MonitorMergeJewel_bw();
    }
    /// <summary>
    /// # NTGF; 31001; MID, item_id, equip_id, gem_id, gem_hole
    /// 宝石填装
    /// </summary>
    /// <param name="message"></param>
    void JewelFillProcessMsg_bw(Message_bw message)
    {
        S2CStructGemFill data = message.DeSerializeProtocol<S2CStructGemFill>();

        ClientItem orEquip = null;
        // The equipment is looked up by equip_id. If it is not found, the slot update is skipped,
        // but listeners are still notified.
        Game.ItemPublican.LocateItemData_bw(data.equip_id, out orEquip);
        if (orEquip != null)
        {
            // Only the first slot whose id matches gem_hole is changed.
            for (int i = 0; i < orEquip.Mutable.Slots.Length; i++)
            {
                if (orEquip.Mutable.Slots[i]._SlotID == data.gem_hole)
                {
                    orEquip.Mutable.Slots[i]._HasBeOpened = true;
                    orEquip.Mutable.Slots[i]._ItemID = data.gem_id;
                    break;
                }
            }
        }
        Game.MonitorEmbJewel_bw(data.equip_id,data.gem_id,data.gem_hole);
    }

    /// <summary>
    /// //# NTGPO; 31002; MID, item_id, equip_id, gem_id, gem_hole
    /// 宝石卸下
    /// </summary>
    /// <param name="message"></param>
    void JewelUnloadProcessMsg_bw(Message_bw message)
    {
        //# MT_GEM_PUT_OFF
        S2CStructGemPutOff data = message.DeSerializeProtocol<S2CStructGemPutOff>();

        ClientItem orEquip = null;
        Game.ItemPublican.LocateItemData_bw(data.equip_id, out orEquip);
        if (orEquip != null)
        {
            for (int i = 0; i < orEquip.Mutable.Slots.Length; i++)
            {
                if (orEquip.Mutable.Slots[i]._SlotID == data.gem_hole)
                {
                    orEquip.Mutable.Slots[i]._HasBeOpened = true;
                    // An unloaded slot stays opened, and item id 0 marks it empty.
                    orEquip.Mutable.Slots[i]._ItemID = 0;
                    break;
                }
            }
        }
        Game.DoGemUnLoad(data.equip_id, data.gem_hole);
    }

    /// <summary>
    /// //# NTGOH; 31003; MID, item_id, equip_id, gem_id, gem_hole
    /// 打孔
    /// </summary>
    /// <param name="message"></param>
    void JewelOpenHoleProcessMsg_bw(Message_bw message)
    {
        S2CStructGemOpenHole data = message.DeSerializeProtocol<S2CStructGemOpenHole>();
        ClientItem orEquip = null;
        // Hole opening looks up the item by item_id, whereas fill and unload use equip_id.
        Game.ItemPublican.LocateItemData_bw(data.item_id, out orEquip);
        if (orEquip != null)
        {
            for (int i = 0; i < orEquip.Mutable.Slots.Length; i++)
            {
                if (orEquip.Mutable.Slots[i]._SlotID == data.gem_hole)
                {
                    // Only the opened flag changes. Any gem id already in the slot is left as is.
                    orEquip.Mutable.Slots[i]._HasBeOpened = true;
                    break;
                }
            }
        }
        Game.MonitorMakeJewelSlot_bw(data.item_id, data.gem_hole);
    }

    // 房间广播：取出内层消息号后再分发
    void BattleRoomBroadcastProcessMsg_bw(Message_bw message)
    {

        byte[] data = new byte[4];
        MemoryStream ms = message.MessageBody;
        // The body is rewound to the start, so the 4-byte inner id is read from offset 0 no matter
        // where earlier reads left the stream.
        ms.Position = 0;
        ms.Read(data, 0, 4);

        // The outer id is only a placeholder for the constructor. It is overwritten at once with
        // the inner id read from the body.
        Message_bw msg = new Message_bw(message.MessageId, null);
        // BitConverter reads the four bytes in host order, so they are swapped from network
        // (big-endian) order. For example, the bytes 00 00 03 E8 become inner message id 1000.
        msg.MessageId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, 0)); // 内层消息号与帧头一样为大端
        // This stream uses the parameterless constructor, so handlers that call GetBuffer on the
        // re-dispatched body can reach its backing array.
        MemoryStream ms_content = new MemoryStream();
        // The payload is everything after the 4-byte id. For example, a 20-byte body gives a
        // 16-byte payload. A body shorter than 4 bytes makes the array length negative, and the
        // allocation throws.
        data = new byte[ms.Length - 4];
        ms.Read(data, 0, data.Length);
        ms_content.Write(data, 0, data.Length);

        // Inner ids outside the handler table are dropped with no log. Ids inside the table but
        // with no handler are logged before being dropped.
        if (msg.MessageId >= 0 && msg.MessageId < _MsgHandles.Length)
        {
            GameProcessHandler msgProcessor = _MsgHandles[msg.MessageId];
            if (msgProcessor != null)
            {
                // The payload is attached only once a handler is known to exist, then dispatched
                // through the normal message path.
                msg.MessageBody = ms_content;
                GameMessageProcess(msg);
            }
            else
            {
                Debug.Log("This Message not can be processed :" + message.MessageId);
            }
        }


    }

    /// <summary>
    /// //ping心跳
    /// </summary>
    /// <param name="message"></param>
    void PingAliveProcessMsg_bw(Message_bw message)
    {
        GameSendMsg.GameMonterActive_bw();
    }
    /// <summary>
    /// 符石数量
    /// </summary>
    /// <param name="message"></param>
    void GlyphsStoneProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.ClientRoleInfo.glyphs_stone = data.value;
        Game.MonitorUpdateRuneStone_bw();
    }

    /// <summary>
    /// 符石格子数
    /// </summary>
    /// <param name="message"></param>
    void GlyphsOpenSizeProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.ClientRoleInfo.glyphs_open_size = data.value;
        Game.MonitorUpdateRuneOpenSize_bw();
    }

    /// <summary>
    /// 符石填装
    /// </summary>
    /// <param name="message"></param>
    void  GlyphsFillProcessMsg_bw(Message_bw message)
    {
        S2CStructGlyphsHole data = message.DeSerializeProtocol<S2CStructGlyphsHole>();

        // Fill and slot-update notices both pass the whole struct to FlagUp, but only a fill also
        // raises the filled notice.
        Game.RuneMgr.FlagUp(data);

        Game.MonitorUpdateRuneInfoSize_bw();
        Game.MonitorOnGlyFilled_bw();
            
    }

    /// <summary>
    /// 符石卸下
    /// </summary>
    /// <param name="message"></param>
    void GlyphsUnloadProcessMsg_bw(Message_bw message)
    {
        S2CStructGlyphsPutOff data = message.DeSerializeProtocol<S2CStructGlyphsPutOff>();
        Game.RuneMgr.GoFlagup(data.equip_id, data.glyphs_hole);
        Game.MonitorUpdateRuneInfoSize_bw();
       
    }

    /// <summary>
    /// 符石格子数量
    /// </summary>
    /// <param name="message"></param>
    void GlyphsSlotUpdateProcessMsg_bw(Message_bw message)
    {
        S2CStructGlyphsHole data = message.DeSerializeProtocol<S2CStructGlyphsHole>();

        Game.RuneMgr.FlagUp(data);
        Game.MonitorUpdateRuneInfoSize_bw();
    }

    /// <summary>
    /// 技能装上
    /// </summary>
    /// <param name="message"></param>
    void SkillPutOnProcessMsg_bw(Message_bw message)
    {
        StructSkill data = message.DeSerializeProtocol<StructSkill>();

        // Put-on and unload both write the server's skill data, including location. Only the
        // notice sent differs.
        Game.RoleSkillList.SetPlayerSkillData(data.skill_id, data.level, data.location);
        Game.MonitorUpdateSkillData_bw(data.skill_id);
    }

    /// <summary>
    /// 技能卸下
    /// </summary>
    /// <param name="message"></param>
    void SkillUnloadProcessMsg_bw(Message_bw message)
    {
        StructSkill data = message.DeSerializeProtocol<StructSkill>();
        Game.RoleSkillList.SetPlayerSkillData(data.skill_id, data.level, data.location);
        Game.MonitorUnloadSkill_bw(data.skill_id);
    }

    /// <summary>
    /// vip奖励
    /// </summary>
    /// <param name="message"></param>
    void CommonAwardVipProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.MonitorGainVIPAward_bw(data.value);

    }

    /// <summary>
    /// 系统公告
    /// </summary>
    /// <param name="message"></param>
    void ServerWillShutDownProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        //" {" + data.value + " }分钟后停服维护,请下线！"
        Game.MonitorGameMasterNotify_bw(ExlDataMgr.GetText(9406) + data.value.ToString() + ExlDataMgr.GetText(9407),
           S2C_ActionEnumEnum.S2C_NOTICE_RESP);

    }

    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="message"></param>
    void FriendAddProcessMsg_bw(Message_bw message)
    {
        S2CStructFriendApplySuccess data = message.DeSerializeProtocol<S2CStructFriendApplySuccess>();
       
        // Notices about a friend whose name equals the local role name are ignored. The match is
        // by name, not by role id.
        if (data.friend.role_name == Game.ClientRoleInfo.role_name)
        {
            return;
        }
        Singleton<Game>.Instance._FriendMgr.AddFriendApplySuccessDelegate(data);
    }


    void FriendAdd_bw(Message_bw message)
    {
        
    }

    //好友信息
    void FriendListProcessMsg_bw(Message_bw message)
    {
        S2CStructFriendList data = message.DeSerializeProtocol<S2CStructFriendList>();

        Singleton<Game>.Instance._FriendMgr.OnFriendList(data);      
        // The flag is set only after the friend manager has processed the list.
        Game._HasGodFriendList = true;
    }


    // 删除好友
    void FriendDeleteProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();

        Singleton<Game>.Instance._FriendMgr.RemoveFriendDelegate(data.value);
    }

    /// <summary>
    ///  //查询好友信息
    /// </summary>
    /// <param name="message"></param>
    void FriendEquipInfoProcessMsg_bw(Message_bw message)
    {
        S2CStructFriendEquipInfo data = message.DeSerializeProtocol<S2CStructFriendEquipInfo>();

        Singleton<Game>.Instance._FriendMgr.OtherRoleEquipDelegate(data);
    }

    // 好友在线信息
    void FriendOnlineStateProcessMsg_bw(Message_bw message)
    {
        S2CStructFriendOnline data = message.DeSerializeProtocol<S2CStructFriendOnline>();

        Singleton<Game>.Instance._FriendMgr.OnFriendOnline(data);
    }

    // 好友申请
    void FriendApplyProcessMsg_bw(Message_bw message)
    {
        S2CStructFriendApplyList data = message.DeSerializeProtocol<S2CStructFriendApplyList>();
        
        Singleton<Game>.Instance._FriendMgr.OnFriendApply(data);
    }

    /// <summary>
    /// //消费返还
    /// </summary>
    /// <param name="message"></param>
    void TotalChargeProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
    }

    /// <summary>
    //# NTCAR; 40000; MID, copyId, rewards, isOpen
    //# TS : 章节剩余金币奖励 copyId int false false 
    //# TS : 翻牌物品 rewards 物品结构 TableRelation false false 
    //# TS : 是否翻牌 isOpen boolean false false  
    /// </summary>
    /// <param name="message"></param>
    void ChapterRewardProcessMsg_bw(Message_bw message)
    {
        S2CStructChapterReward data = message.DeSerializeProtocol<S2CStructChapterReward>();
        Dictionary<int, int> curChapter = Game.BattleSysMgr.BattleCopyAwardList;
        // Dictionary.Add throws on a duplicate key, so an existing entry is removed first. The net
        // effect is an upsert.
        if (curChapter.ContainsKey(data.chapterId))
        {
            curChapter.Remove(data.chapterId);
        }
        curChapter.Add(data.chapterId, data.hasReward);
        Game.BattleSysMgr.BattleCopyAwardList = curChapter;

        Game.MonitorGetCopyAward_bw(data.chapterReward);
    }

    /// <summary>
    /// //# NTCAN; 40001; MID, copyId
    /// </summary>
    /// <param name="message"></param>
    void ChapterRewardNotifyProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Dictionary<int, int> curChapter = Game.BattleSysMgr.BattleCopyAwardList;

        if (curChapter.ContainsKey(data.value))
        {
            curChapter.Remove(data.value);
        }
        // A plain notice always records the chapter with value 1.
        curChapter.Add(data.value, 1);

        Game.BattleSysMgr.BattleCopyAwardList = curChapter;


    }

    /// <summary>
    /// //# NTGML; 41000; MID, mallList
    /// </summary>
    /// <param name="message"></param>
    void GainMallListProcessMsg_bw(Message_bw message)
    {
        S2CStructMallList data = message.DeSerializeProtocol<S2CStructMallList>();

        // The whole mall list is replaced by this message's list.
        List<StructMall> mallList = data.mallList;
        Singleton<Game>.Instance.Malllist = mallList;

    }
    /// <summary>
    /// //# NTML; 41001; MID,mall_id, success
    /// </summary>
    /// <param name="message"></param>
    void MallResultProcessMsg_bw(Message_bw message)
    {
        S2CStructMallResult data = message.DeSerializeProtocol<S2CStructMallResult>();
        // The list is positional: index 0 is the mall id and index 1 is the count.
        List<int> mallResult = new List<int >();
        mallResult.Add(data.mall_id);
        mallResult.Add(data.mall_count);
        Game.BuyGoods(mallResult);
    }

    //战灵塔
    /// <summary>
    /// # NTGTI; 42000; MID, tower
    /// </summary>
    /// <param name="message"></param>
    void TowerInfoProcessMsg_bw(Message_bw message)
    {
        S2CStructTowerInfo data = message.DeSerializeProtocol<S2CStructTowerInfo>();
        Game.TowerMgr.OnUpdateData(data);
    }


    /// <summary>
    ///  # NTTRET; 42001; MID
    /// // 每日刷新
    /// </summary>
    /// <param name="message"></param>
    void TowerRefreshProcessMsg_bw(Message_bw message)
    {
        //每日刷新
        Game.TowerMgr.OnTowerRefresh();
    }

    /// <summary>
    /// # NTTP; 42002; MID, tower, passCopyId, rewards
    /// 战灵塔通关通知
    /// </summary>
    /// <param name="message"></param>
    void TowerOutCopyProcessMsg_bw(Message_bw message)
    {
        S2CStructTowerPassed data = message.DeSerializeProtocol<S2CStructTowerPassed>();

        //记录塔的结束奖励
        Game.CurSceneAttrInfo.AwardList = data.copyRewards;
        // The reward list and its flag are stored before the guide is told the scene passed.
        Game.CurSceneAttrInfo.IfBattleAward = data.is_rewarded;
        Game.GuideMgr.OnScenePassed(data.last_copy_id, data.copyRewards);
        // When the next chapter differs from the current battle type, fresh tower info is
        // requested instead of leaving the scene here.
        if (data.next_chapter_id != Game.TowerMgr.curBattleType)
        {
            //刷新数据
            GameSendMsg.SendTowerGetInfo();
        }
        else
        {
            Game.TowerMgr.OnTowerOutScene();
        }        
    }


    /// <summary>
    /// # NTTA; 42003;MID
    /// 获得挂机奖励信息
    /// </summary>
    /// <param name="message"></param>
    void TowerHangAwardProcessMsg_bw(Message_bw message)
    {
        Game.TowerMgr.OnTowerHangeEnd();
    }


    //# NTTRE; 42004; MID, tower
    //进入战灵塔回复
    void TowerEnterCopyProcessMsg_bw(Message_bw message)
    {           
        //进入副本
        Game.CurSceneAttrInfo.ID = Game.TowerMgr.m_currentTowerInfo.battleId;
        // The message body is not read. The target battle comes from the tower info already held
        // locally.
        Game.CurSceneAttrInfo.BattleType = 4;
        // The scene id and type are set before the async load starts.
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.E_CS_Tower);
    }

    //# NTICO; 43000; MID, itemCounts
    void ItemGiftCountProcessMsg_bw(Message_bw message)
    {
        S2CStructItemCount data = message.DeSerializeProtocol<S2CStructItemCount>();

        List<StructItemCount> itemCounts = data.itemCounts;
        // The whole item count list is replaced before listeners are notified.
        Singleton<Game>.Instance.itemCounts = itemCounts;
        Game.MonitorItemCountNum_bw();
    }


    /// <summary>
    /// //# NTACER; 44000; MID, coin, lands, flower, grass
    /// 花园初始数据转发
    /// </summary>
    /// <param name="message"></param>
    void GardenShowProcessMsg_bw(Message_bw message)
    {
        StructGarden data = message.DeSerializeProtocol<StructGarden>();

        // The land list is stored before the seed, flower and grass levels are applied, and the
        // create notice comes last.
        List<StructLand> Lands = data.lands;
        Singleton<Game>.Instance.GardenTypelist = Lands;
        Game.GardenMgr.FlowerSeedNumber(data);

        Game.GardenMgr.FlowerLv(data.flower.quality);

        Game.GardenMgr.GrassLV(data.grass.quality);

        Game.MonitorGardenCreate_bw();

    }

    /// <summary>
    /// 种子等级提升
    /// </summary>
    /// <param name="message"></param>
    void GardenRefreshSeedProcessMsg_bw(Message_bw message)
    {

        StructSeed data = message.DeSerializeProtocol<StructSeed>();

        Game.MonitorGardenLv_bw(data.quality);

    }
    /// <summary>
    /// //# NTACERS; 44002; MID
    /// 满级播放动画
    /// </summary>
    /// <param name="message"></param>
    void GardenRefreshFullProcessMsg_bw(Message_bw message)
    {

        Game.MonitorGardenMaxLv_bw();

    }
    /// <summary>
    /// 解锁土地
    /// </summary>
    /// <param name="message"></param>
    void GardenImproveLandProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();

        Game.MonitorGardenUpGod_bw(data.value);
    }

    /// <summary>
    /// //# NTACEG; 44004; MID, seed_type, land_id
    /// </summary>
    /// <param name="message"></param>
    void GardenGrowProcessMsg_bw(Message_bw message)
    {
        S2CGardenGrow data = message.DeSerializeProtocol<S2CGardenGrow>();

        int seed_type = data.seed_type;
        int land_id = data.land_id;

        Game.MonitorGardenPlantType_bw(seed_type, land_id);
    }

    /// <summary>
    /// # NTACEBS; 44005; MID
    /// 购买种子
    /// </summary>
    /// <param name="message"></param>
    void GardenBuySeedProcessMsg_bw(Message_bw message)
    {
        Game.MonitorGardenBuySeed_bw();

    }

    /// <summary>
    /// //# NTACEH; 44006; MID, seed_type, reward, land_id
    ///收获
    /// </summary>
    /// <param name="message"></param>
    void GardenHarvestProcessMsg_bw(Message_bw message)
    {
        // Seed type, reward and land id are forwarded unchanged.
        S2CGardenHarvest data = message.DeSerializeProtocol<S2CGardenHarvest>();
        Game.MonitorGardenHarvest_bw(data.seed_type, data.reward, data.land_id);


    }

    /// <summary>
    /// 花季获得时间
    /// </summary>
    /// <param name="message"></param>
    void GardenRefreshLandProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();

        Game.MonitorGardenResetLandCDTime_bw(data.value);
    }

    /// <summary>
    /// //# NTA;998;MID, user_id, roles
    /// 请求帐号列表
    /// </summary>
    /// <param name="message"></param>
    void HandleAuthRespProcessMsg_bw(Message_bw message)
    {
        LittleLoading.Close();

        S2CAuth data = message.DeSerializeProtocol<S2CAuth>();

        Game.RoleDataList = data.roles;

        // Only when a live role exists, the list entry matching LastRoleID takes its level from
        // ClientRoleInfo rather than from this message.
        if (Game.ClientRoleInfo != null)
        {
            for (int i = 0; i < Game.RoleDataList.Count; i++)
            {
                if (Singleton<GameClientConfig_bw>.Instance.LastRoleID == Game.RoleDataList[i].role_id)
                {
                    Game.RoleDataList[i].role_level = Game.ClientRoleInfo.role_level;
                }
            }
        }
        
        Singleton<Game>.Instance._UserID = data.user_id;

        // On reconnection, local data is cleared before re-entering with the last role. Both
        // happen before the role list listeners run.
        if (Singleton<Game>.Instance.CurStatus == GameClientStatus_bw.GC_Reconecttion)
        {
            Singleton<Game>.Instance.ClearLocalData_bw();

            GameSendMsg.TransmitEnterGame_bw(Singleton<GameClientConfig_bw>.Instance.LastRoleID);
        }

        Game.MonitorUpdateRoleList_bw(true);

        // The auth-success notice is skipped while a role change is in progress.
        if (!Singleton<Game>.Instance._IsChangeRole)
        {
            //通知界面
            Game.MonitorProcessAuthSuccess_bw();
        }
        int PlatformID = 0;
        PlatformID = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");

        // This plugin call runs only when the stored Platform value is exactly 100.
        if (PlatformID == 100)
        {
            Singleton<PluginMgr>.Instance.SQSelectServer();
        }
    }

    /// <summary>
    ///  //# ST;45000;MID, rewards
    ///  人物激活码信息返回
    /// </summary>
    /// <param name="message"></param>
    void ActivationCodeSuccess_bw(Message_bw message)
    {
        S2CUseSerial data = message.DeSerializeProtocol<S2CUseSerial>();
        Game.UponCodeSuccess(data.rewards);

    }

    /// <summary>
    /// //# NTGPac; 53000; MID, num
    ///總挑戰次数
    /// </summary>
    /// <param name="message"></param>
    void PvAICountProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        // Same narrowing: a count beyond the int range wraps in an unchecked context.
        Game.BattleVSPlayer.DoArenaChangedNumber((int)data.value);
    }


    /// <summary>
    /// TS : 挑战冠军次数 main_total_num int false false  
    /// TS : 排名变化 rank_diff int false false  
    /// TS : 新排名 new_data 排名变动一览 TableRelation false false  
    /// TS : 胜利阵型 battleVO 敌方法阵VO TableRelation false false  
    /// TS : 胜利战报 foePlayerVO 敌方玩家 TableRelation false false  
    ///获得竞技场胜利信息
    /// </summary>
    /// <param name="message"></param>

    void PVPInfoProcessMsg_bw(Message_bw message)
    {
        StructPvpVictoryInfo data = message.DeSerializeProtocol<StructPvpVictoryInfo>();
        Game.BattleVSPlayer.DoRefreshPvpInfo(data);
    }

    /// <summary>
    /// TS : 活动奖励信息 actmsg 活跃动奖励信息 TableRelation false false  
    /// TS : 系统活动 activitys 系统活动通知信息 TableRelation false false  
    /// </summary>
    /// <param name="message"></param>
    void SysActivityResp_bw(Message_bw message)
    {
        S2CActivitys data = message.DeSerializeProtocol<S2CActivitys>();
        // Activity info and rewards are stored in the manager before the new-award notice reads
        // them.
        Game.GbullMgr.GBActivityInfo(data.activitys);
        Game.GbullMgr.GBActivityRewards(data.activityRewards);
        Game.GBAwardNewSuccess(data.activityRewards);
    }

    /// <summary>
    ///  # ST;55001; MID, activityId, rewardId, state
    /// 领取活动奖励
    /// </summary>
    /// <param name="message"></param>
    void GetSysActivityRewad_bw(Message_bw message)
    {
        S2CGetActivityReward data = message.DeSerializeProtocol<S2CGetActivityReward>();
        Game.AwardSuccessGB(data.activityId, data.rewardId, data.state);
    }

    /// <summary>
    /// TS : 获得最新的活动信息 newRewards 活跃动奖励信息 TableRelation false false  
    /// </summary>
    /// <param name="message"></param>
    void GetSysNewActivityRewad_bw(Message_bw message)
    {
        S2CNewActivityReward data = message.DeSerializeProtocol<S2CNewActivityReward>();
        // New rewards are stored before the effect is triggered.
        Game.GbullMgr.GBActivityRewards(data.newRewards);
        Game.GBAwardNewEffect();
    }

    /// <summary>
    /// 获得竞技场排名
    /// </summary>
    /// <param name="message"></param>
    void GetPvaiRoleRank_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.GbullMgr.PvaiRank(data.value);
    }
    #endregion
};
