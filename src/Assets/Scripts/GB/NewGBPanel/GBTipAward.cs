/*
 * On click, clears the award-tip container and adds a new GBTipLabel at this object's position.
 * The list comes from the parent bulletin's Id: -1 uses the daily online list, -2 the daily login
 * list, and any other Id the general activity list.
 */
using UnityEngine;
public class GBTipAward : MonoBehaviour
{
    public GameObject AwardTipPrefab;
    public GameObject GbawardTip;
    GBTipLabel tiplab;
    Camera _UICamera;
    void Start()
    {
        // Without an assigned container, it searches the scene for an object named AwardTips.
        if (GbawardTip == null)
        {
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
        tempLocalPosition.z = -1;
        instance.transform.localPosition = tempLocalPosition;
        var GbActivity = transform.parent.gameObject.GetComponent<GB_GameBulletin>();
        if (GbActivity.Id == -1)
        {
            instance.GetComponent<GBTipLabel>().Fill(Game.GbNewActivity.GBDayOnlineAcyList, GbActivity.AwardId);
        }
        else if (GbActivity.Id == -2)
        {
            instance.GetComponent<GBTipLabel>().Fill(Game.GbNewActivity.GBDayLoginList, GbActivity.AwardId);
        }
        else
        {
            instance.GetComponent<GBTipLabel>().Fill(Game.GbullMgr.GBActivityListsz, GbActivity.AwardId);
        }
    }
}
