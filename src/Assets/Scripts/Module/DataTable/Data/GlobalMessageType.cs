/// <summary>
/// 全局弹出消息的种类 (BeginnerGuideMgr.AddGlobalMessage 依次弹出)
/// </summary>
public enum GlobalMessageType
{
    /// <summary>
    /// Numbered from 0 in declaration order. Inserting a member changes the value of every member
    /// after it.
    /// </summary>
    AddFriend,                  //好友申请
    AddFriendBattle,            //战斗后加好友
    FriendLamp,                 //好友祝福
    TeamBattleAuctionOverstep,  //团战竞拍被超出
    GetAchievement,             //获得成就
}
