/*
 * Handles role messages. Entering the game stores the role info and sizes the three bags, and
 * later messages update single fields of that role info and raise Monitor events for the UI. Skill
 * lists, battle attributes, system cooldowns, server time, dungeon entry and chat records are also
 * filled here. Currency handlers compare the old and new values to raise an add or subtract event
 * before the general change event.
 */
using System.Collections;
using socket_struct;

/// <summary>
/// 消息处理器: 进入游戏, 角色属性, 技能, 冷却, 服务器时间, 进入副本, 聊天
/// </summary>
public partial class GameProcessMsg : IGameProcess_bw
{
    /// <summary>
    /// 进入游戏: 当前角色信息
    /// </summary>
    void EnterCityHallProcessMsg_bw(Message_bw message)
    {
        StructRoleInfo data = message.DeSerializeProtocol<StructRoleInfo>();
        // Most later role handlers write into this object without a null check, so this message is
        // expected to arrive before them.
        Game.ClientRoleInfo = data;
        Singleton<GameClientConfig_bw>.Instance.LastRoleID = data.role_id;
        Game.RoleSkillList.Init(data.profession);
        Game.StockTake.SetPlayerBagSize_bw(data.main_bag_size);
        Game.StockTake.SetPlayerJewelBagSize_bw(data.gem_bag_size);
        Game.StockTake.SetPlayerGodPowerBagSize_bw(data.lifestone_bag_size);
        LittleLoading.Close();
        Game.QuestMgr.Init(new System.Collections.Generic.List<StructMissionRequire>(), new System.Collections.Generic.List<StructMissionState>());
        // The loading overlay is closed and quests are reset before the enter and login events are
        // raised. The guide manager is initialised last, after listeners have seen login success.
        Game.MonitorEnterProcess_bw();
        Game.MonitorLoginGameSuccess_bw();
        Game.GuideMgr.InitData_bw();
    }

    void UpdateRoleExpProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        Game.ClientRoleInfo.experience = data.value;
        // An exp change raises the shared level/exp event with lvUp false, so the level-up effect
        // does not play.
        Game.MonitorChangeRoleLevelExp_bw(false);
    }

    void UpdateRoleLevelProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        // A level-up is detected by comparing with the stored level before overwriting it. Going
        // from 9 to 10 gives true, while an equal or lower value gives false.
        bool lvUp = data.value > Game.ClientRoleInfo.role_level;
        Game.ClientRoleInfo.role_level = data.value;
        Game.MonitorChangeRoleLevelExp_bw(lvUp);
    }

    void UpdateRoleMoneyProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        Game.ClientRoleInfo.gold = data.value;
        Game.MonitorChangeMoney_bw();
    }

    /// <summary>
    /// 元宝
    /// </summary>
    void UpdateRoleDiamondProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        long old = Game.ClientRoleInfo.crystal;
        Game.ClientRoleInfo.crystal = data.value;
        // Add or subtract fires only on a real change, and an unchanged value raises just the
        // general event. For example, 100 to 80 raises subtract and then change.
        if (data.value > old) Game.MonitorAddDiamond_bw();
        else if (data.value < old) Game.MonitorSubDiamond_bw();
        Game.MonitorChangeDiamond_bw();
    }

    /// <summary>
    /// 代金券
    /// </summary>
    void UpdateRoleTicketProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        long old = Game.ClientRoleInfo.ticket;
        Game.ClientRoleInfo.ticket = data.value;
        // Same rule as diamonds: raise increase, decrease or neither, then the general ticket
        // event.
        if (data.value > old) Game.MonitorAddTicket_bw();
        else if (data.value < old) Game.MonitorSubTicket_bw();
        Game.MonitorChangeTicket_bw();
    }

    /// <summary>
    /// 功勋 (技能界面在ChangeHonorEvt里刷新功勋)
    /// </summary>
    void UpdateRoleExploitProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.ClientRoleInfo.exploit = data.value;
        // Exploit is reported through the honor event, while the honor field itself goes to the
        // prestige event below.
        Game.MonitorChangeHonor_bw();
    }

    /// <summary>
    /// 声望
    /// </summary>
    void UpdateRoleHonorProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.ClientRoleInfo.honor = data.value;
        Game.MonitorChangePrestige_bw(data.value);
    }

    /// <summary>
    /// 全部技能
    /// </summary>
    void SkillDataListProcessMsg_bw(Message_bw message)
    {
        S2CStructSkills data = message.DeSerializeProtocol<S2CStructSkills>();
        // The skill list is re-initialised for the profession before the server values are
        // applied. This reset is skipped while role info is still absent.
        if (Game.ClientRoleInfo != null)
            Game.RoleSkillList.Init(Game.ClientRoleInfo.profession);
        foreach (StructSkill skill in data.skills)
            Game.RoleSkillList.SetPlayerSkillData(skill.skill_id, skill.level, skill.location);
        // Events go out in a second pass, so every listener sees the complete skill list rather
        // than a partly applied one.
        foreach (StructSkill skill in data.skills)
            Game.MonitorUpdateSkillData_bw(skill.skill_id);
    }

    /// <summary>
    /// 技能升级
    /// </summary>
    void UpdateSkillDataProcessMsg_bw(Message_bw message)
    {
        StructSkill data = message.DeSerializeProtocol<StructSkill>();
        Game.RoleSkillList.SetPlayerSkillData(data.skill_id, data.level, data.location);
        Game.MonitorUpdateSkillData_bw(data.skill_id);
    }

    /// <summary>
    /// 角色战斗属性
    /// </summary>
    void SetPlayerBattleAttrProcessMsg_bw(Message_bw message)
    {
        Game.RoleBattleData.Battle = message.DeSerializeProtocol<StructFightAttribute>();
        Game.MonitorChangeBattleAttr_bw();
        // When a battle manager exists, the arrival of battle attributes is what starts the
        // battle.
        if (BattleMgr_bw.Instance != null) BattleMgr_bw.Instance.BattleGameStart_bw();
    }

    /// <summary>
    /// 系统冷却: 按';'分段的数据串, 第N段为冷却类型N(1强化, 2技能升级)的数据
    /// </summary>
    void SetSystemCDProcessMsg_bw(Message_bw message)
    {
        StructString data = message.DeSerializeProtocol<StructString>();
        Game.SysCDMgr.Init(data.value);
    }

    void GainServerTimeProcessMsg_bw(Message_bw message)
    {
        S2CStructServerTimeResp data = message.DeSerializeProtocol<S2CStructServerTimeResp>();
        Singleton<Game>.Instance.CInfo.ServerTime.GetServerTimeHandle(data);
    }

    /// <summary>
    /// 进入副本: 副本ID
    /// </summary>
    void CopyEnterProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        LittleLoading.Close();
        Game.CurSceneAttrInfo.ID = data.value;
        Game.CurSceneAttrInfo.Enter();
    }

    /// <summary>
    /// 聊天消息: 存入聊天记录, 通知聊天界面
    /// </summary>
    void ChatContentProcessMsg_bw(Message_bw message)
    {
        S2CStructTalkMessage data = message.DeSerializeProtocol<S2CStructTalkMessage>();
        ArrayList list = Game.ChatContents;
        // The oldest entry is dropped only when the count already exceeds _MaxItemCount, so after
        // the add the list can hold _MaxItemCount + 1. With a max of 50, a list of 50 grows to 51,
        // and a list of 51 drops one and returns to 51.
        if (list.Count > ChatUI_bw._MaxItemCount)
            list.RemoveAt(0);
        list.Add(new ChatCellData(data));
        Game.MonitorChatContentInfo_bw((int)data.msg_type, data.message, 0);
    }
}
