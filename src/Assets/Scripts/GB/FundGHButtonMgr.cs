/*
 * Shows the fund button's effect while the fund is unbought or any reached reward level is still
 * unclaimed, and hides it otherwise.
 */
using UnityEngine;
using System;

public class FundGHButtonMgr : MonoBehaviour
{
    public GameObject Gbeffect;

    void OnEnable()
    {
        RefreshFundButton();
    }

    public void RefreshFundButton()
    {
        var fundFlag = Convert.ToBoolean(Game.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Buy_Fund_State));
        if (fundFlag == true)
        {
            // Reward levels step by 5 from 20, so at role level 33 it checks 20, 25 and 30.
            for (var i = 20; i <= Game.ClientRoleInfo.role_level; i += 5)
            {
                if (!Game.Instance._FundLevel.Contains(i))
                {

                    Gbeffect.SetActive(true);
                    return;
                }
            }
            Gbeffect.SetActive(false);

        }
        else
        {
            Gbeffect.SetActive(true);
        }
    }
}
