/*
 * Holds lamp state (cooldown left, wishes left, money, experience), passes server updates on to
 * listeners through events, and shows queued bless requests one message box at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class CLamp
{
    private float m_leftCDTime;
    private int m_canWishCount;
    private int m_money;
    /// <summary>
    /// Set while a bless request box is open, so further calls to ShowBlessReqMessageBox do nothing
    /// until that box is answered.
    /// </summary>
    private bool m_bBlessMsgShow = false;
    private int m_lampExp = 0;

    public List<string> _BlessReqList;
    
    public delegate void OnUpdateLampExp(string data);
    public event OnUpdateLampExp UpdateLampExp;

    //获得金币Event
    public delegate void OnAchieveMoney(int moneys);
    public event OnAchieveMoney AchieveMoney;

    //获得倒计时Event
    public delegate void OnLampLeftTime(float time);
    public event OnLampLeftTime LampLeftTime;

    public int Money
    {
        get { return m_money; }
        set { m_money = value; }
    }

    /// <summary>
    /// Money is left as it is; only experience, cooldown and wish count go back to zero.
    /// </summary>
    public void Reset()
    {
        m_lampExp = 0;
        m_leftCDTime = 0f;
        m_canWishCount = 0;
    }
    public int LampExp1
    {
        get { return m_lampExp; }
        set { m_lampExp = value; }
    }

    public float LeftCDTime
    {
        get { return m_leftCDTime; }
        set { m_leftCDTime = value; }
    }

    public int CanWishCount
    {
        get { return m_canWishCount; }
        set { m_canWishCount = value; }
    }

    public void DoUpdateLampExp(string data)
    {
        if (UpdateLampExp != null)
        {
            UpdateLampExp(data);
        }
    }

    public void DoAchieveMoney(int moneys)
    {
        // The new total is stored before listeners run, so handlers that read Money see the new
        // value.
        Money = moneys;
        if (AchieveMoney != null)
        {
            AchieveMoney(moneys);
        }
    }

    public void DoLampLeftTime(float time)
    {
        m_leftCDTime = time;
        if (LampLeftTime != null)
        {
            LampLeftTime(time);
        }
    }

    public void RecGodLampBlessReq(string name)
    {
        Game.GuideMgr.AddGlobalMessage(name, GlobalMessageType.FriendLamp);
    }

    public void ShowBlessReqMessageBox()
    {
        // Needs a non-empty queue and no open box; the name at the front of the queue is the one
        // shown.
        if (_BlessReqList != null && _BlessReqList.Count > 0 && !m_bBlessMsgShow)
        {
            m_bBlessMsgShow = true;

            string curname = _BlessReqList[0];
            MessageBox msgBox = new MessageBox();
            GameObject uiRoot = GameObject.Find("MainUIPanel");
            // If no MainUIPanel object exists, no box appears but the flag stays set, so later
            // calls return early.
            if (uiRoot != null)
            {
                string content = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9201), curname);
                msgBox.Show(content, uiRoot, () =>
                    {
                        // Confirming removes the shown name, sends the blessing to that friend,
                        // clears the flag and recurses to show the next queued name; cancelling
                        // drops the front entry instead and sends nothing.
                        _BlessReqList.Remove(curname);
                        m_bBlessMsgShow = false;

                        GameSendMsg.SendBlessToFriend(curname);

                        ShowBlessReqMessageBox();

                    }, () =>
                    {
                        _BlessReqList.RemoveAt(0);
                        m_bBlessMsgShow = false;
                        ShowBlessReqMessageBox();

                    }, -99999);
            }
        }
    }

    public void OnGetLampAward(List<socket_struct.StructReward> pbawards)
    {
        string str = ExlDataMgr.GetText(9122) + " ";
        str += RewardList.BuildStrByPBAward(pbawards) + "\n";
        GameObject uiRoot = GameObject.Find("MainUIPanel");
        AutoMessageBox msgBox = new AutoMessageBox();
        msgBox.Show(str, string.Empty, uiRoot, uiRoot, -200);
    }
    
}
