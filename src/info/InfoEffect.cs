/*
 * Shows or hides a mail notice effect. Start counts mails with state 0 in InforMgr.InforListzs and
 * shows the effect if there are any. It then subscribes two handlers: GetEmailEff repeats that
 * count on the list it passes, and GetNewEmailEff simply shows the effect. OnDestroy removes both
 * handlers. EffectTorF sets the effect from 0 (hide) or 1 (show); any other value leaves it
 * unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoEffect :MonoBehaviour{

    public GameObject Gbeffect;

    void Awake () {
        Gbeffect.SetActive(false);
	}

    void Start()
    {
        Gbeffect.SetActive(false);
        MailEffectJudge();
        Game.Instance.GetEmailEff += new Game.GetEmailEffect(MailEffect);
        Game.Instance.GetNewEmailEff += new Game.GetNewEmailEffect(MailNewEffect);
    }

    void OnDestroy() {
        Game.Instance.GetEmailEff -= new Game.GetEmailEffect(MailEffect);
        Game.Instance.GetNewEmailEff -= new Game.GetNewEmailEffect(MailNewEffect);
    }

    //拾取到新邮件
    void MailNewEffect() {
        Gbeffect.SetActive(true);
    }

    //判断邮箱里 邮件是否有未读邮件  有则置为提示可见 无则置为提示不可见
    void MailEffectJudge() {
        int noread = 0;
        foreach (socket_struct.StructMail Mail in Game.InforMgr.InforListzs) {
            if (Mail.state == 0)
                noread += 1;
        }
        if (noread > 0)
            Gbeffect.SetActive(true);
        else
            Gbeffect.SetActive(false);
    }

    //回写邮箱内邮件信息 传入一个List集合 进行判断其中是否有未读邮件
    void MailEffect(List<socket_struct.StructMail> infoMailList) {
        int noread = 0;
        foreach (socket_struct.StructMail Mail in infoMailList) {
            if (Mail.state == 0)
                noread += 1;
        }
        if (noread == 0) {
            Gbeffect.SetActive(false);
        }
        else {
            Gbeffect.SetActive(true);
        }
    }

    void EffectTorF(int index)
    {
        if (index == 0)
        {
            Gbeffect.SetActive(false);
        } 
        else if (index == 1)
        {
            Gbeffect.SetActive(true);
        }
    }
}

// 消息显示个性化
public class LookInfoContentLab : MonoBehaviour
{
    /// <summary>
    /// Holds references and the id and state of one mail. Nothing in this class reads or changes
    /// them.
    /// </summary>
    public UIFilledSprite xinfeng = null;
    public UILabel AnameLab = null;
    public UILabel contentLab = null;
    public UILabel EmNameLab = null;
    public UILabel EmTime1Lab = null;
    public UILabel EmTime2Lab = null;

    public int EmailId;
    public int EmailState;

    void Start()
    {
    }
}
