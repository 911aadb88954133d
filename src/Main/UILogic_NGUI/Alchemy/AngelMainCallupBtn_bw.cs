/*
 * Offers a confirmation box whose OK answer sends an activation request, and keeps the button
 * visible only while the VIP manager's CanBuyVocation returns true.
 */
using System;
using UnityEngine;

public class AngelMainCallupBtn_bw : MonoBehaviour
{
    void OnEnable()
    {
        RefreshInfo_bw();
    }
	void OnClick()
    {
        String txt = Game.GetText(5425);
        txt = String.Format(txt,100);
        MessageBox mb = new MessageBox();
        mb.Show(txt, this.gameObject.transform.parent.gameObject, this.gameObject,-100);
	}
    void OnMessageBoxClickOK()
    {
        GameSendMsg.AlchemyNpcActive_bw();
    }

    /// <summary>
    /// Checks activeSelf first, so SetActive is only called when visibility actually changes.
    /// </summary>
    public void RefreshInfo_bw()
    {
        int iLevel = Game.VipMgr.Vip.Vocation;
        if (Game.VipMgr.CanBuyVocation())
        {
            if (!this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
