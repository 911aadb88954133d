/*
 * Drives the high-energy instance screen. It merges the open and passed copy ids of
 * Game.HighActiveBattleID and places them three per page on a horizontal page slider. It also
 * keeps the stamina label and the arrow buttons up to date. pageList is created only in Refresh,
 * so Start must call Refresh before reading pageList.Length. The current page is kept in
 * pagSliderIndex: the arrow handlers change it, and OnTurnStop overwrites it when the slider
 * stops. The stamina label is subscribed to UpdateStaminaEvt in Awake and unsubscribed in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 高能副本
/// </summary>
public class HighActive : MonoBehaviour {

    /// <summary>
    /// 体力量
    /// </summary>
    public UILabel mTili;

    /// <summary>
    /// 当前活动名称
    /// </summary>
    public UILabel mName;

    /// <summary>
    /// 购买体力按钮
    /// </summary>
    public GameObject BuyTiliBtn;

    /// <summary>
    /// 活动京都表
    /// </summary>
    public GameObject Grid;

    /// <summary>
    /// 项集
    /// </summary>
    public GameObject ItemPanel;

    /// <summary>
    /// 项
    /// </summary>
    public GameObject ItemPrefab;

    /// <summary>
    /// 向左页按钮
    /// </summary>
    public UIImageButton LeftBtn;

    /// <summary>
    /// 向右页按钮
    /// </summary>
    public UIImageButton RightBtn;

    /// <summary>
    /// 页集
    /// </summary>
    private GameObject[] pageList;

    /// <summary>
    /// Current page index. The arrow handlers keep it between 0 and pageList.Length - 1.
    /// </summary>
    private int pagSliderIndex;

    /// <summary>
    /// 注册事件
    /// </summary>
    void Awake() {
        Game.Instance.UpdateStaminaEvt += TiliUpdateHandler_bw;
    }

    /// <summary>
    /// 左按钮
    /// </summary>
    void ClickJTLift() {
        if (pagSliderIndex > 0) {
            --pagSliderIndex;
        }
        UIPageSliderMgr_bw scroller = Grid.GetComponent<UIPageSliderMgr_bw>();
        // The clamped index is sent even when it did not change; for example, pressing left on
        // page 0 asks the slider for page 0 again.
        scroller.SimulatorOnClickTurnPageWithoutButton(pagSliderIndex);
    }

    /// <summary>
    /// 右按钮
    /// </summary>
    void ClickJTRight() {
        if (pagSliderIndex < pageList.Length - 1) {
            ++pagSliderIndex;
        }
        UIPageSliderMgr_bw scroller = Grid.GetComponent<UIPageSliderMgr_bw>();
        scroller.SimulatorOnClickTurnPageWithoutButton(pagSliderIndex);
    }

    /// <summary>
    /// 当翻页停止
    /// </summary>
    /// <param name="index">当前页在数组中的位置</param>
    public void OnTurnStop(int index) {
        pagSliderIndex = index;
        if (index <= 0) {
            LeftBtn.enable = false;
        }
        else {
            LeftBtn.enable = true;
        }
        // With a single page, both checks disable their buttons, since index 0 is both the first
        // and the last page.
        if (index >= pageList.Length - 1) {
            RightBtn.enable = false;
        }
        else {
            RightBtn.enable = true;
        }
    }

    /// <summary>
    /// 初始化体力 日期 按钮状态
    /// </summary>
    void Start () {
        SetTili_bw();
        // Reset before Refresh builds the pages, so the button states set next match the first
        // page.
        pagSliderIndex = 0;
        Refresh();
        LeftBtn.enable = false;
        if (pageList.Length > 1) {
            RightBtn.enable = true;
        }
        else {
            RightBtn.enable = false;
        }
    }

    /// <summary>
    /// 按ID升序比较
    /// </summary>
    public static int SortById(int a, int b) {
        // Plain ascending comparison, so the open and passed ids are interleaved by value instead
        // of staying in two blocks.
        if (a < b)
            return -1;
        else if (a > b)
            return 1;
        else
            return 0;
    }

    private void Refresh() {
        List<int> openCopyArr = Game.BattleSysMgr.GetBattleOpenCopyList_bw(Game.HighActiveBattleID);
        List<int> passCopyArr = Game.BattleSysMgr.GetBattlePassCopyList_bw(Game.HighActiveBattleID);
        List<int> copyArr = new List<int>();
        // Either list may be null; a null list adds nothing.
        if (null != openCopyArr)
            copyArr.AddRange(openCopyArr);
        if (null != passCopyArr)
            copyArr.AddRange(passCopyArr);
        copyArr.Sort(SortById);
        mName.text = ExlDataMgr.Chapters.GetField(Game.HighActiveBattleID, ExlField_Chapters.ChaptersName).ToString();
        int count = copyArr.Count;
        int pageCount = 0;
        // Page count is the id count divided by three, rounded up. For example, 7 ids give 7 / 3 =
        // 2 with remainder 1, so 3 pages.
        if (count % 3 == 0) {
            pageCount = count / 3;
        }
        else {
            pageCount = count / 3 + 1;
        }

        GameObject[] items = new GameObject[count];
        pageList = new GameObject[pageCount];

        UIPageSliderMgr_bw tps = Grid.GetComponent<UIPageSliderMgr_bw>();
        tps.pages = new GameObject[pageCount];
        for (int j = 0; j < pageCount; j++) {
            GameObject page = NGUITools.AddChild(Grid, ItemPanel);
            // Pages sit 740 units apart on x. The same width and the page count are passed to each
            // page's UIDragXPage.
            page.transform.localPosition = new Vector3(740 * j, 0, 0);
            UIPageSliderMgr_bw UIPage = Grid.GetComponent<UIPageSliderMgr_bw>();
            page.name = "ActPanel" + j;
            pageList[j] = page;
            tps.pages[j] = page;

            UIDragXPage uiDrap = page.GetComponent<UIDragXPage>();
            uiDrap.SetData(Grid.transform, 740, pageCount);
        }

        tps.pageCell0 = pageList[0];
        for (int i = 0; i < count; i++) {
            // Item i goes to page i / 3, in slot i % 3, at x = 250 * slot - 250, so the slots are
            // at -250, 0 and 250. For example, item 4 is on page 1, slot 1, at x 0.
            int tpIndex = i % 3;
            int pageIndex = i / 3;
            GameObject item = NGUITools.AddChild(pageList[pageIndex], ItemPrefab);
            item.name = "activityItem" + i;
            item.transform.localPosition = new Vector3(250 * (tpIndex % 3) - 250, 0, 0);
            items[i] = item;
            HighActiveItem script = item.GetComponent<HighActiveItem>();
            script.Init(copyArr[i]);
        }
    }
    

    /// <summary>
    /// 注销操作
    /// </summary>
    void OnDestroy() {
        Game.Instance.UpdateStaminaEvt -= TiliUpdateHandler_bw;
    }

    /// <summary>
    /// 体力事件
    /// </summary>
    /// <param name="st">体力</param>
    void TiliUpdateHandler_bw(long st) {
        SetTili_bw();
    }

    /// <summary>
    /// 设置体力
    /// </summary>
    void SetTili_bw() { 
        if (Game.ClientRoleInfo != null) {
			mTili.text = string.Format (CityRoleInfo_bw.STAMINA_FOTMAT, Game.ClientRoleInfo.energy);
        }
    }

    /// <summary>
    /// 获取钻石消耗的数量
    /// </summary>
    /// <returns>钻石消耗的数量</returns>
    private int GetDiamondCost_bw() {
        // The purchase about to be made is today's GC_HighInstance count plus one; the count is 0
        // if there is no entry. That number maps to a price: 1–5 cost 20, 6–20 cost 40, 21–45 cost
        // 80, and higher counts cost 200. For example, 5 earlier buys means purchase 6, which
        // costs 40.
        int count = 0;
        int times = 0;
        foreach (StructDayCount item in Game.Instance._DayCountInfoList) {
            if (item.type == (int)GC_PlayerDayCount_bw.GC_HighInstance) {
                times = item.count;
                break;
            }
        }
        times += 1;
        if (times > 0 && times <= 5) {
			return 20;
        }
        else if (times > 5 && times <= 20) {
			return 40;
		} else if (times > 20 && times <= 45) {
			return 80;
		} else if (times > 45 && times <= 80) {
			return 200;
		} else if (times > 80) {
			return 200;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// 购买体力
    /// </summary>
    private void BuyTiliHandler_bw() {
        MessageBox msgBox = new MessageBox();
        // At or above RoleMaxStrength, only an information box is shown and nothing is offered.
        if (Game.ClientRoleInfo.energy >= GamePlayerConfig_bw.RoleMaxStrength) {
			msgBox.ShowSingleBtn (ExlDataMgr.GetText(-25202), this.gameObject);
			return;
		}
        int times = 0;
        foreach (StructDayCount item in Game.Instance._DayCountInfoList) {
            if (item.type == (int)GC_PlayerDayCount_bw.GC_HighInstance) {
                times = item.count;
                break;
            }
        }
        // A purchase is offered only while the VIP Sinew allowance is greater than today's count.
        // The confirmation text shows the price from GetDiamondCost_bw, and the buy request is
        // sent only from its callback.
        if (Game.VipMgr.Vip.Sinew > times) {
            msgBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_313), GetDiamondCost_bw().ToString()),
               this.gameObject, () => {
                   //购买
                   GameSendMsg.StaminaBuy_bw();
               });
        }
        else {
            msgBox.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_49), this.gameObject);
        }
    }

    /// <summary>
    /// 检测是否可以购买体力
    /// </summary>
    private void CheckBuyTiliBtn() {
        if (BuyTiliBtn != null) {
            int times = 0;
            foreach (StructDayCount item in Game.Instance._DayCountInfoList) {
                if (item.type == (int)GC_PlayerDayCount_bw.GC_HighInstance) {
                    times = item.count;
                    break;
                }
            }
            if (Game.VipMgr.Vip.Sinew > times) {
                UIImageButton img = BuyTiliBtn.GetComponent<UIImageButton>();
                img.enabled = true;
            }
            else {
                UIImageButton img = BuyTiliBtn.GetComponent<UIImageButton>();
                img.enabled = true;
            }
        }
    }

    /// <summary>
    /// 返回到活动副本时进行初始化
    /// </summary>
    void OnBackClick() {
        // -1 marks that no high-energy battle is chosen. Refresh reads this id, so it has to be
        // set again before this screen is opened.
        Game.IsFromHighActiveUI = false;
        Game.HighActiveBattleID = -1;
    }
}
