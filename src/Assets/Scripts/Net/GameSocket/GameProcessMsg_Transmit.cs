/*
 * Replays other players' battle actions locally. Each handler reads the message body as a
 * fixed-layout struct, finds the acting role in the battle manager by role_id, and forwards the
 * fields to that actor's move, attack, skill or hit manager. Messages are dropped when there is no
 * battle manager, when the id is 0 or below, or when no actor has that id. Struct vectors are
 * copied into Vector3 field by field. Bullet clearing and floating text go to the battle manager
 * itself rather than to an actor.
 */
using UnityEngine;

/// <summary>
/// 消息处理器: 战斗房间内其他玩家的动作转发 (消息体为UnSafe内存结构), 交给战斗管理器里对应的角色
/// </summary>
public partial class GameProcessMsg : IGameProcess_bw
{
    static T ReadTransmit_bw<T>(Message_bw message)
    {
        // The struct is read from offset 0 of the stream's underlying array, ignoring Position.
        // GetBuffer needs a publicly visible buffer, which the receive loop's streams provide.
        return (T)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(T));
    }

    static Vector3 ToVector3_bw(UnSafeVector_bw v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    // 战斗中按角色ID找到角色, 没有战斗或没有该角色时返回null
    ActorObjectPojo_bw GetTransmitActor_bw(long roleId)
    {
        // Role ids of 0 or below are treated as no role and never reach the battle manager.
        if (GetBattleMgr() == null || roleId <= 0) return null;
        return GetBattleMgr().GetActorObject_bw(roleId);
    }

    /// <summary>
    /// 行走
    /// </summary>
    void HandleWalkNotify(Message_bw message)
    {
        UnSafeMove_bw data = ReadTransmit_bw<UnSafeMove_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._moveMgr.BeginMoveMessage_bw(ToVector3_bw(data.dir), ToVector3_bw(data.pos), ToVector3_bw(data.stop));
    }

    /// <summary>
    /// 停止行走
    /// </summary>
    void StopWalkTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeMoveStop_bw data = ReadTransmit_bw<UnSafeMoveStop_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._moveMgr.StopMoveMessage_bw(ToVector3_bw(data.pos), ToVector3_bw(data.dir));
    }

    /// <summary>
    /// 技能位移 (位置即终点)
    /// </summary>
    void SkillWalkTransmitProcessMsg_bw(Message_bw message)
    {
        UnSageSkillMove_bw data = ReadTransmit_bw<UnSageSkillMove_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._moveMgr.BeginSkillMoveMessage_bw(data.move_speed, ToVector3_bw(data.dir), ToVector3_bw(data.pos));
    }

    void SkillWalkStopTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeSkillStopMove_bw data = ReadTransmit_bw<UnSafeSkillStopMove_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._moveMgr.StopSkillMoveMessage_bw(ToVector3_bw(data.pos), ToVector3_bw(data.dir));
    }

    /// <summary>
    /// 过渡移动
    /// </summary>
    void InterimTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeChangeWait_bw data = ReadTransmit_bw<UnSafeChangeWait_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._moveMgr.GapMoveMessage_bw(data.direction, data.move_speed, ToVector3_bw(data.stop));
    }

    /// <summary>
    /// 普通攻击开始
    /// </summary>
    void AttackStartTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeStartAttack_bw data = ReadTransmit_bw<UnSafeStartAttack_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        // The direction is passed as the struct's raw dir value, and the last argument is always
        // 0f for forwarded attacks.
        if (po != null) po._commonAttackMgr.NormalAttackBeginMessage_bw(data.attack_id, ToVector3_bw(data.pos), data.dir, 0f);
    }

    /// <summary>
    /// 普通攻击停止点
    /// </summary>
    void AttackStopPointTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeStopAttack_bw data = ReadTransmit_bw<UnSafeStopAttack_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._commonAttackMgr.NormalAttackStopPointMessage_bw(data.action_state, ToVector3_bw(data.pos), ToVector3_bw(data.stop));
    }

    /// <summary>
    /// 技能开始
    /// </summary>
    void SkillStartTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeStartSkill_bw data = ReadTransmit_bw<UnSafeStartSkill_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._skillMgr.BeginSkillAttackMessage_bw(data.skill_id, ToVector3_bw(data.pos), data.dir, data.isCatch);
    }

    /// <summary>
    /// 受击: role_id 受击者, attack_role 攻击者
    /// </summary>
    void UnderAttackTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeBeAttacked_bw data = ReadTransmit_bw<UnSafeBeAttacked_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        // The actor looked up is the one being hit. The attacker is passed on only as an id.
        if (po != null) po._beAttackMgr.BeAttackedMessage_bw(data.attack_role, data.damage, data.direction, data.effect, data.attackActionMoveDistance, ToVector3_bw(data.pos), data.changeUp);
    }

    void BeAttackedColorTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeBeAttackedColorChage_bw data = ReadTransmit_bw<UnSafeBeAttackedColorChage_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._beAttackMgr.BeAttackedColorChange_bw();
    }

    /// <summary>
    /// 受击位移: change_direction 1 转向, -1 不转向
    /// </summary>
    void BeAttackedMoveTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeBeAttackedMove_bw data = ReadTransmit_bw<UnSafeBeAttackedMove_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        // change_direction becomes a bool by its sign: 1 gives true and -1 gives false, and any
        // positive value counts as turning.
        if (po != null) po._beAttackMgr.BeAttackedMoveMessage_bw(data.direction, data.change_direction > 0, data.move_speed, data.width, ToVector3_bw(data.pos));
    }

    void BeAttackedFlyTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeBeAttackedFly_bw data = ReadTransmit_bw<UnSafeBeAttackedFly_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        // Here only a change_dir of exactly 1 means turning, unlike the sign test above. Any other
        // value, 2 included, gives false.
        if (po != null) po._beAttackMgr.UnderAttackFlyMsg(data.use_time, data.width, data.height, data.dir, data.change_dir == 1, ToVector3_bw(data.stop));
    }

    void BeAttackedFlyMoveTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeBeAttackedFlyMove_bw data = ReadTransmit_bw<UnSafeBeAttackedFlyMove_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        // change_dir is passed through unconverted here.
        if (po != null) po._beAttackMgr.UnderAttackFlyMoveMsg(data.dir, data.speed, ToVector3_bw(data.stopPosition), data.change_dir);
    }

    /// <summary>
    /// 死亡
    /// </summary>
    void DeathTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeDead_bw data = ReadTransmit_bw<UnSafeDead_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po != null) po._beAttackMgr.BeAttackedDeathMessage_bw(data.dead, data.dir, ToVector3_bw(data.stop), data.attack_role);
    }

    /// <summary>
    /// 复活
    /// </summary>
    void RoleReliveTransmitProcessMsg_bw(Message_bw message)
    {
        UnSafeRelive_bw data = ReadTransmit_bw<UnSafeRelive_bw>(message);
        ActorObjectPojo_bw po = GetTransmitActor_bw(data.role_id);
        if (po == null) return;
        // The actor faces left only when direction equals ActionMgr_bw.Left. Any other value gives
        // the right-facing vector.
        Vector3 dir = data.direction == ActionMgr_bw.Left ? po._actionMgr.LeftDirection : po._actionMgr.RightDirection;
        // RelivAddPro is read from the current battle manager, which must exist since the actor
        // lookup needed it.
        po._beAttackMgr.Reborn_bw(GetBattleMgr().RelivAddPro, dir, ToVector3_bw(data.pos));
    }

    /// <summary>
    /// 子弹清除
    /// </summary>
    void BulletClearTransmitProcessMsg_bw(Message_bw message)
    {
        // These two handlers need the manager rather than an actor, so they check for a battle
        // before parsing.
        if (GetBattleMgr() == null) return;
        UnSafeClearBullet_bw data = ReadTransmit_bw<UnSafeClearBullet_bw>(message);
        BulletMgr_bw bullet = GetBattleMgr().GetBulletMgr_bw(data.id);
        // Unknown bullet ids are ignored.
        if (bullet != null) bullet.StopMessage_bw();
    }

    /// <summary>
    /// 飘字特效: 1闪避, 2暴击, 3破击
    /// </summary>
    void DisplayEffectTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null) return;
        UnSafeEffect_bw data = ReadTransmit_bw<UnSafeEffect_bw>(message);
        // Only the x and y of the position are used, and data.id selects the kind of floating
        // text.
        GetBattleMgr().PlayAttackNum_bw(data.id, data.pos.x, data.pos.y);
    }
}
