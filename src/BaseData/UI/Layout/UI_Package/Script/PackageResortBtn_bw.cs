/*
 * Sends a resort message for container PackageUIEnum on click, but only while enabled and only
 * when the bag check reports that it needs arranging.
 */
using UnityEngine;

public class PackageResortBtn_bw : MonoBehaviour
{
    private void OnClick()
    {
        if (this.enabled && Game.StockTake.CheckPlayerBagNeedArrange_bw(PackageUIMgr_bw.PackageUIEnum))
        {
            GameSendMsg.BagResort_bw(PackageUIMgr_bw.PackageUIEnum);
        }
    }
}
