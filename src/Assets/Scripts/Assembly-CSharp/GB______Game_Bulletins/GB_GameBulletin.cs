/*
 * Holds one bulletin entry's UI references and reward identifiers, and CSendMsg turns them into
 * one reward request. Id picks which GameSendMsg call is made: -1, -2, 10000, 20000, 30000, 888
 * and 999 are special cases, and any other Id is passed on together with AwardId.
 */
using UnityEngine;
using System.Timers;

public class GB_GameBulletin : MonoBehaviour
{
    public UILabel Label;
    public UILabel ImgBtnLab;
    public UISprite FaGuang;
    public UIImageButton Comm_Bt;
    public int AwardId;
    public string SnsAwardId;
    public int Id;
    public int AwardType;
    // Use this for initialization

    void Start()
    {

    }

    void CSendMsg() {
        if (Id == -1)
        {
            GameSendMsg.DayOnlineActyzxc(AwardId);
        }
        else if (Id == -2)
        {
            GameSendMsg.CommonRewardLogin(AwardId);
        }
        else if (Id == 10000) {
            GameSendMsg.GetCompenSateReward(AwardId);
        }
        else if (Id == 20000) {
            // Only this branch sends SnsAwardId instead of AwardId.
            GameSendMsg.GetSnsReward(SnsAwardId); 
        }
        else if (Id == 30000) {
            GameSendMsg.GetTimingReward(AwardType,AwardId);
        }
        else if (Id == 888)
        {
            // 888 and 999 share one call and differ only in the first argument, 1 or 2.
            GameSendMsg.GetBattleActyReward(1, AwardId);
        }
        else if (Id == 999)
        {
            GameSendMsg.GetBattleActyReward(2,AwardId);
        }
        else {
            GameSendMsg.ActivityRewardzy(Id, AwardId);
        } 
    }
}
