/*
 * On click, clears the award-tip container and adds one new tip at this object's world position.
 * The tip is filled with battle-copy score rewards when the parent bulletin's Id is 888, or
 * ranking rewards when it is 999.
 */
using UnityEngine;
using socket_struct;

public class BattleCopyActyReward : MonoBehaviour {
    public GameObject AwardTipPrefab;
    public GameObject GbawardTip;
    GBTipLabel tiplab;
    Camera _UICamera;
    void Start()
    {
        if (GbawardTip == null)
        {
            // Without an assigned container, it searches the scene for an object named AwardTips.
            GbawardTip = GameObject.Find("AwardTips");
        }
    }

    void OnClick()
    {
        var tempTransform = GbawardTip.transform;
        NGUITools.RemoveChildImmediate(tempTransform);
        GameObject instance = NGUITools.AddChild(GbawardTip, AwardTipPrefab);
        instance.transform.position = this.transform.position;
        var tempLocalPosition = instance.transform.localPosition;
        // After the world position is copied, only the local z is forced to -1.
        tempLocalPosition.z = -1;
        instance.transform.localPosition = tempLocalPosition;
        var GbActivity = transform.parent.gameObject.GetComponent<GB_GameBulletin>();
        if (GbActivity.Id == 888)
        {
            instance.GetComponent<BattleCopyActyTip>().Fill(Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards, GbActivity.AwardId);
        }
        else if (GbActivity.Id == 999)
        {
            instance.GetComponent<BattleCopyActyTip>().Fill(Game.MagicalActivityMgr.BattlecopyActivity.rankingRewards, GbActivity.AwardId);
        }
    }
}
