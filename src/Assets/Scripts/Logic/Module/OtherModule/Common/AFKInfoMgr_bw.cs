/*
 * Shows the status of an online idle hang. The status has two parts: a slide-in panel with
 * experience gained, time left and bonus percentage, and a small extended label that shows either
 * the countdown or a reward or limit notice. OnEnable subscribes four Game singleton events and
 * OnDisable removes them, so the begin, update, cancel and reward callbacks reach this component
 * only while it is enabled. Update polls the remaining time every frame while it is positive and
 * rewrites the labels. Start and the event handlers call RefreshExtendInfo to pick the extended
 * label's state. DisplayHangInfo_bw places the panel beside the "GuaJi" toolbar and recomputes the
 * bonus through RefreshAddOn.
 */
using System;
using UnityEngine;

public class AFKInfoMgr_bw : MonoBehaviour
{
    //挂机信息弹出面板
    public UITweenPosition _InfoPanel;
    public UILabel _ExpLabel;
    public UILabel _TimeLabel;
    public UILabel _AddLabel;
    public UILabel _ExpInfo;
    public UILabel _TimeInfo;
    public UILabel _AddInfo;
    public string OnlineHangInfoPrefab;
    public UILabel _ExtendInfoLbl;
    public GameObject _ExtendInfoBG;

    /// <summary>
    /// Flipped at the end of every OnShowInfo_bw call whichever branch ran, so each BeginHang_bw
    /// call that reaches the toggle passes the opposite request to the previous one; Start sets it
    /// to true.
    /// </summary>
    public bool _ShowHangInfo;

    //离线奖励领取
    string OnlineHangRewardPrefab = "PrefabN/UI/AFKAwardPrefab";

    /// <summary>
    /// The same id is used for two lookups in RefreshAddOn: the role's trade-union skill level and
    /// the SkPass table row with the buff values.
    /// </summary>
    private int _TradeSkillId = 25200;

    void Start()
    {
        _ShowHangInfo = true;
        _ExpLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3300);
        _TimeLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3301);
        _AddLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3302);
        _ExpInfo.text = "0";
        _TimeInfo.text = "00:00:00";
        _AddInfo.text = "100%";
        //初始化挂机信息为隐藏的状态
        _InfoPanel.gameObject.SetActiveRecursively(false);

        // Start runs once, so this is the first extended-label update; OnEnable has already
        // cleared the label and hidden its background on the same activation.
        RefreshExtendInfo();
    }

    void OnEnable()
    {
        _ExtendInfoLbl.text = string.Empty;
        _ExtendInfoBG.SetActive(false);
        Singleton<Game>.Instance.OnlineHangBeginEvt += OnBeginHang_bw;
        Singleton<Game>.Instance.OnlineHangUpdateExpEvt += OnUpdateExp_bw;
        Singleton<Game>.Instance.CancelOnlineHangEvt += OnCancelHang_bw;
        Singleton<Game>.Instance.GainOnlineHangRewardEvt += OnGainReward;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnlineHangBeginEvt -= OnBeginHang_bw;
        Singleton<Game>.Instance.OnlineHangUpdateExpEvt -= OnUpdateExp_bw;
        Singleton<Game>.Instance.CancelOnlineHangEvt -= OnCancelHang_bw;
        Singleton<Game>.Instance.GainOnlineHangRewardEvt -= OnGainReward;
    }

    /// <summary>
    /// Picks one of three states in priority order. A hang with time left shows the countdown.
    /// Otherwise a claimable reward shows text 3305. Otherwise a daily claim count above 4 shows
    /// text 3306. Anything else clears the label and hides its background. Example: no time left,
    /// no reward, and 5 claims today gives text 3306.
    /// </summary>
    void RefreshExtendInfo()
    {
        if (Singleton<Game>.Instance._OnlineHangLastTime > 0)
        {
            _ExtendInfoLbl.text = GetLeftTime_bw();
            _ExtendInfoBG.SetActive(true);
        }
        else if (Game.CanGainOnlineHangReward)
        {
            _ExtendInfoLbl.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3305);
            _ExtendInfoBG.SetActive(true);
        }
        else
        {
            int count = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_GainOnlineHangReward);
            if (count > 4)
            {
                _ExtendInfoLbl.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3306);
                _ExtendInfoBG.SetActive(true);
            }
            else
            {
                _ExtendInfoLbl.text = string.Empty;
                _ExtendInfoBG.SetActive(false);
            }
        }
    }

    void Update()
    {
        // Only runs while time remains. When the time reaches zero the labels keep their last
        // values until a begin, cancel or reward handler resets them.
        if (Singleton<Game>.Instance._OnlineHangLastTime > 0)
        {
            _TimeInfo.text = GetLeftTime_bw();
            _ExpInfo.text = Singleton<Game>.Instance._OnlineHangGetExp.ToString();

            _ExtendInfoLbl.text = GetLeftTime_bw();
            _ExtendInfoBG.SetActive(true);
        }
    }

    /// <summary>
    /// Rounds the remaining seconds up, then splits them into hours, minutes and seconds. Example:
    /// 3725.2 becomes 3726, which gives 1 h, 2 min, 6 s and prints "01:02:06". PadLeft only sets a
    /// minimum width, so 100 hours or more prints three hour digits.
    /// </summary>
    private string GetLeftTime_bw()
    {
        int time = (int)Math.Ceiling(Singleton<Game>.Instance._OnlineHangLastTime);
        int hour = time / (60 * 60);
        int min = (time % (60 * 60)) / 60;
        int sec = (time % (60 * 60)) % 60;
        string strTime = string.Empty;
        strTime = hour.ToString().PadLeft(2, '0') + ":" + min.ToString().PadLeft(2, '0') + ":" + sec.ToString().PadLeft(2, '0');
        return strTime;
    }

    private void DisplayHangInfo_bw()
    {
        GameObject toolbar = GameObject.Find("GuaJi");
        // Without the toolbar object the method returns, so the panel stays hidden and the bonus
        // label is not recomputed.
        if (toolbar == null)
        {
            return;
        }
        // Only the toolbar's y is reused; x and z are fixed, so this object lines up vertically
        // with the toolbar at a constant horizontal offset.
        float y = toolbar.transform.localPosition.y;
        //新的坐标
        this.gameObject.transform.localPosition = new Vector3(-120, y, 1);
        //让信息面板初始化位置
        Vector3 pos = _InfoPanel.gameObject.transform.localPosition;
        // x is reset to 500 before EnterScene every time, so each display starts its tween from
        // the same offset whatever position a previous tween left.
        pos.x = 500;
        _InfoPanel.gameObject.transform.localPosition = pos;
        //挂机信息弹出面板
        _InfoPanel.gameObject.SetActiveRecursively(true);
        _InfoPanel.EnterScene();

        RefreshAddOn();
    }

    /// <summary>
    /// 有奖励送达，提示玩家并且隐藏挂机信息面板
    /// </summary>
    void OnGainReward(long getExp)
    {
        //显示送达的消息提醒
        GameObject hall_ui = GameObject.Find("GameHallUI(Clone)");
        // Without the hall UI no message is shown and the panel and extended label are left
        // unchanged, because the return happens before the hide and refresh below.
        if (hall_ui == null)
        {
            return;
        }
        int count_3300 = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_GainOnlineHangReward);
        // The second format argument is the number of claims left, 5 minus today's claim count.
        // Example: 3 claims gives 2. It works with the "count > 4" check in RefreshExtendInfo,
        // which shows the limit text once 5 are used.
        string strMsg = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3309), getExp, 5 - count_3300);
        AutoMessageBox box = new AutoMessageBox();
        box.Show(strMsg, ExlDataMgr.GetText(GCGameText_bw.GC_Text_3307), hall_ui, hall_ui, -500);
        //隐藏挂机信息面板
        _InfoPanel.gameObject.SetActiveRecursively(false);
        RefreshExtendInfo();
    }
    

    /// <summary>
    /// 点击屏幕上的离线挂机面板
    /// 当当前为挂机领奖状态时，弹出领奖窗口；否则弹出挂机信息面板
    /// </summary>
    public void OnShowInfo_bw(bool showInfo)
    {
        if (showInfo)
        {
            DisplayHangInfo_bw();
        }//挂机信息弹出面板
        else
        {
            _InfoPanel.gameObject.SetActiveRecursively(false);
        }
        _ShowHangInfo = !_ShowHangInfo;
    }

    /// <summary>
    /// 有渠道奖励可以领取
    /// </summary>
    private void BeginHang_bw()
    {
        //如果没有渠道奖励领取了，就显示挂机信息面板，否则显示渠道奖励领取面板
        if (Game.CanGainOnlineHangReward == false)
        {
            // With no reward pending, the call shows or hides the info panel depending on the
            // current toggle value, and that call flips the toggle.
            OnShowInfo_bw(_ShowHangInfo);
            return;
        }

        // A reward is claimable, so the reward prefab is opened through the UICommonCtrl found
        // under this UI root instead of toggling the panel.
        GameObject uiroot = GameObject.Find("UI Root (2D)");
        UICommonCtrl commonCtrl = uiroot.GetComponentInChildren<UICommonCtrl>();
        commonCtrl.OpenNewPanelPrefab_bw(OnlineHangRewardPrefab);
    }

    /// <summary>
    /// 开始挂机时，让信息面板表现出来
    /// </summary>
    void OnBeginHang_bw()
    {
        _ExpInfo.text = "0";
        // The experience label is zeroed before the panel is shown, so a new hang never displays
        // the previous hang's total.
        DisplayHangInfo_bw();
        RefreshExtendInfo();
    }

    /// <summary>
    /// 加成
    /// </summary>
    void RefreshAddOn()
    {
        // The bonus is added only when the SkPass row exists and the skill level is above zero.
        // For level L it is Buff_1_1 + Buff_1_3 × (L − 1). That sum is divided by 100 with integer
        // division when CheckAdvancePercentType returns true for the Buff_1 type. Example: base
        // 10, step 5, level 3 gives 20, shown as "120%". When divided, 20 / 100 = 0, shown as
        // "100%".
        PlayerSkillData_bw mySkill = Game.RoleSkillList.GetSkillTradeUnionDataById(_TradeSkillId);
        ExlRow_bw exlrow = ExlDataMgr.SkPass.GetRowByIndex(_TradeSkillId);
        int init = 0;
        int shengji = 0;
        if (exlrow != null)
        {
            int incream = (int)exlrow.GetRowField(ExlField_SkPass.Buff_1_3);
            if (mySkill._skillLevel > 0)
            {
                init = (int)exlrow.GetRowField(ExlField_SkPass.Buff_1_1);
                shengji = init + incream * (mySkill._skillLevel - 1);
            }
            if (CheckAdvancePercentType((int)exlrow.GetRowField(ExlField_SkPass.Buff_1)))
            {
                shengji /= 100;
            }
        }
        _AddInfo.text = (100 + shengji).ToString() + "%";
    }

    /// <summary>
    /// Returns false for types 10–999 and 2000–2999 and true for every other value, including
    /// values below 10 and 1000–1999, so only those other types get the divide-by-100 step.
    /// </summary>
    private bool CheckAdvancePercentType(int type)
    {
        if ((type >= 10 && type < 1000) || (type >= 2000 && type < 3000))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 刷新挂机经验值
    /// </summary>
    void OnUpdateExp_bw()
    {
        _ExpInfo.text = Singleton<Game>.Instance._OnlineHangGetExp.ToString();
    }
    /// <summary>
    /// 取消挂机
    /// </summary>
    void OnCancelHang_bw()
    {
        // Does the same cleanup as OnGainReward (zeroed experience, hidden panel) and then
        // recomputes the extended label, which may now show the reward or limit notice.
        _ExpInfo.text = "0";
        //隐藏挂机信息面板
        _InfoPanel.gameObject.SetActiveRecursively(false);
        RefreshExtendInfo();
    }
}
