/*
 * Runs the lamp panel. Start hides the effect and requests all lamp data; OnEnable sets texts,
 * disables the wish button and subscribes to lamp events, which OnDisable removes. The exp event
 * enables the wish button when a milestone is claimable. The left-time event starts a countdown
 * that Update ticks down as hh:mm:ss while the call-friend button is hidden.
 */
using UnityEngine;

public class UILampMain : MonoBehaviour {
    public GameObject m_VowBtn;
    public UILabel m_infoTxt;
    public UILampExp m_lampExp;

    public UILabel m_timeData;
    public UILabel m_cdTxt;

    public GameObject m_Effect;

    public GameObject m_callFriend;
    float timeCount = -1;
    float N_TIMES = 60;
    int N_MONEYRATE = 1000;
	// Use this for initialization
	void Start () {
        UISpriteAnimation ani = m_Effect.GetComponentInChildren<UISpriteAnimation>();
        // Cleared before the effect is hidden, so sendVow can reactivate it later.
        ani.m_IsPlayEndDestory = false;
        m_Effect.SetActiveRecursively(false);
        GameSendMsg.SendLampGetAllData();
	}

    void OnEnable() {
        // Any exception while setting texts is swallowed, so the rest of OnEnable still runs.
        try {
            m_infoTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9016);
            m_cdTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9022);
            m_VowBtn.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9018);
            m_callFriend.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9017);
        }
        catch (System.Exception) {

        }
        m_VowBtn.GetComponent<UIImageButton>().enable = false;

        m_cdTxt.gameObject.SetActiveRecursively(false);
        m_timeData.gameObject.SetActiveRecursively(false);

        m_timeData.text = string.Empty;

        Game.Lamp.UpdateLampExp += OnLampExpRefresh;
        Game.Lamp.AchieveMoney += OnRefreshMoney;
        Game.Lamp.LampLeftTime += OnLeftCDTime;
    }

    void OnDisable() {
        Game.Lamp.UpdateLampExp -= OnLampExpRefresh;
        Game.Lamp.AchieveMoney -= OnRefreshMoney;
        Game.Lamp.LampLeftTime -= OnLeftCDTime;
    }
	
	// Update is called once per frame
	void Update () {
        // timeCount starts at -1, so until a left-time event arrives the call-friend button shows
        // and the countdown labels stay hidden.
        if (timeCount <= 0) {
            if (!m_callFriend.activeSelf) {
                m_callFriend.SetActiveRecursively(true);
            }
            m_cdTxt.gameObject.SetActiveRecursively(false);
            m_timeData.gameObject.SetActiveRecursively(false);
        }
        else {
            m_cdTxt.gameObject.SetActiveRecursively(true);
            m_timeData.gameObject.SetActiveRecursively(true);
            timeCount -= Time.deltaTime;
            FormatTime(timeCount);
        }

	}

    void initData() {
        
    }

    //以样式（00:00:00）刷新时间
    void FormatTime(float data) {
        // Rounds up, so 59.2 shows as 00:01:00 and 3725 as 01:02:05.
        int time = Mathf.CeilToInt(data);
        string seconds = (time % 60).ToString();
        seconds = seconds.Length == 2 ? seconds : "0" + seconds;

        string mints = ((time /60) % 60).ToString();
        mints = mints.Length == 2 ? mints : "0" + mints;

        string hour = (time / 3600).ToString();
        hour = hour.Length == 2 ? hour : "0" + hour;

        m_timeData.text =  hour + ":" + mints + ":" + seconds;
    }

    public void sendAchieve() {
        OnRefreshMoney(0);
        GameSendMsg.SendLampAchieveMoney();
    }

    public void sendVow() {
        m_Effect.SetActiveRecursively(true);
        GameSendMsg.SendLampWish();
    }

    public void sendCallFriend() {
        if (m_callFriend != null) {
            GameSendMsg.SendLampCallFriendWish(0);
        }
    }

    //更新许愿
    public void OnLampExpRefresh(string data) {
        // Expects "exp;level:flag,..." pairs that overwrite the default levels 10, 30 and 60. A
        // pair counts when its flag is below 1 and exp has reached its level. For example,
        // "35;10:1,30:0,60:0" counts only 30, so getLampLength is 1 and the wish button is
        // enabled.
        string[] infoSplit = data.Split(';');
        int myLampExp = int.Parse(infoSplit[0]);
        int getLampLength = 0;
        string[] lampListSplit = infoSplit[1].Split(',');
        int[] lampList = {10,30,60};
        int i = 0;
        foreach (string str in lampListSplit) {
            string[] strSplit = str.Split(':');
            lampList[i] = int.Parse(strSplit[0]);
            if (int.Parse(strSplit[1]) < 1 && myLampExp >= lampList[i]) {
                ++getLampLength;
            }
            ++i;
        }

        bool canLottery = getLampLength > 0 ? true : false;

        m_lampExp.RefreshData(lampList, myLampExp, getLampLength);

        m_VowBtn.GetComponent<UIImageButton>().enable = canLottery;
    }
    //更新wish money
    public void OnRefreshMoney(int money) {
    }
    //更新倒计时
    public void OnLeftCDTime(float time) {
        if (time > 0) {
            // A positive time gets 10 extra seconds, while zero or less ends the countdown. A
            // visible call-friend button is hidden and the countdown shown at once, not on the
            // next Update.
            timeCount = time + 10;
        }
        else {
            timeCount = 0;
        }
        if(m_callFriend.activeSelf){
            m_callFriend.SetActiveRecursively(false);
            m_cdTxt.gameObject.SetActiveRecursively(true);
            m_timeData.gameObject.SetActiveRecursively(true);
        }
    }
}
