/*
 * Shows the player's own Afk value and the HangHint row for the next VIP level above the player's,
 * each with a bar of cells switched on to match. It also ties a checkbox to
 * Game.ShowOnlineHangInfo. Start turns off every cell of the first two bars before calling
 * InitData, which then turns some on; calling InitData first would have its cells hidden again.
 * OnActivate takes the box's new state and writes its opposite to the game flag.
 */
using UnityEngine;

public class OnlineHangInfoUI : MonoBehaviour 
{

    public UILabel curLabel;

    public UILabel curInfoLabel;

    public UILabel VIPLabel;

    public UILabel VIPInfoLabel;

    public UILabel extendLabel;

    public UILabel extendInfoLabel;

    public UILabel centerTipsLabel;

    public UILabel bottomTipsLabel;

    public UICheckbox cbox;

    // 每20分钟一个格子
    public GameObject[] ProcessLine1;

    // 进度条2
    public GameObject[] ProcessLine2;

    // 进度条3
    public GameObject[] ProcessLine3;

    // 是否选中
    private bool isSelect = false;

	// Use this for initialization
	void Start () 
    {
        foreach (GameObject obj in ProcessLine1)
        {
            obj.SetActive(false);
        }

        foreach (GameObject obj in ProcessLine2)
        {
            obj.SetActive(false);
        }

        // The check mark follows isSelect, which starts false, so the box always opens unchecked
        // whatever Game.ShowOnlineHangInfo holds.
        cbox.checkSprite.gameObject.SetActiveRecursively(isSelect);
        InitData();
        // InitData never fills the extend labels, so they are hidden after it.
        extendLabel.gameObject.SetActive(false);
        extendInfoLabel.gameObject.SetActive(false);

        // InitData never lights any cell of the third bar, so all of it stays off.
        foreach (GameObject obj in ProcessLine3)
        {
            obj.SetActive(false);
        }

	}
	
    // 初始化数据
    private void InitData()
    {
        int playerVIP = Game.VipMgr.Vip.Level;

        // Integer division: each cell stands for two units of Afk and an odd remainder is dropped,
        // so Afk 5 lights cells 0 and 1.
        int emptyCount = Game.VipMgr.Vip.Afk / 2;

        for (int i=0;i<emptyCount;i++)
        {
            GameObject line = ProcessLine1[i];
            line.SetActive(true); 
        }

        this.curLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3801);
        // Text 3802 is a format string; the raw Afk number fills its {0}.
        this.curInfoLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3802), Game.VipMgr.Vip.Afk.ToString());

        bool needSetData = false;

        int vipLevel = 0;
        string time = string.Empty;
        int vipEmptyCount = 0;
        string tipsText = string.Empty;

        // Rows are read in table order and the first whose HupVip is above the player's level
        // wins, so with rows in rising order this is the next VIP level up.
        for (int i = 0; i < ExlDataMgr.HangHint.GetRowCount(); i++)
        {
            // int.Parse throws if a cell does not hold a whole number.
            vipLevel = int.Parse(ExlDataMgr.HangHint.GetFieldByRowAndNum(i, ExlField_HangHint.HupVip).ToString());
            time = ExlDataMgr.HangHint.GetFieldByRowAndNum(i, ExlField_HangHint.HangTime).ToString();
            vipEmptyCount = int.Parse(ExlDataMgr.HangHint.GetFieldByRowAndNum(i, ExlField_HangHint.Show).ToString());
            tipsText = ExlDataMgr.HangHint.GetFieldByRowAndNum(i, ExlField_HangHint.Text_2).ToString();

            if (vipLevel > playerVIP)
            {
                VIPLabel.text = string.Format("VIP{0}", vipLevel.ToString());
                VIPInfoLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3802), time);
                this.centerTipsLabel.text = tipsText;
                // The row's Show column gives how many cells of the second bar to light.
                for (int j = 0; j < vipEmptyCount; j++)
                {
                    GameObject line = ProcessLine2[j];
                    line.SetActive(true);
                }
                needSetData = true;
                break;
            }
        }
        
        // With no row above the player, the loop variables still hold the last row read, so the
        // panel shows the table's last row. An empty table leaves VIP0, an empty time and no
        // cells.
        if (!needSetData)
        {
            VIPLabel.text = string.Format("VIP{0}", vipLevel.ToString());
            VIPInfoLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3802), time);
            this.centerTipsLabel.text = tipsText;

            for (int j = 0; j < vipEmptyCount; j++)
            {
                GameObject line = ProcessLine2[j];
                line.SetActive(true);
            }
        }
    }

	void OnActivate (bool changeAll) 
    {	
        // A repeat of the current state changes nothing.
        if (isSelect == changeAll)
        {
            return;
        }

        // The flag is the inverse of the box: a checked box sets ShowOnlineHangInfo to false.
        Game.ShowOnlineHangInfo = !changeAll;

        isSelect = changeAll;

        cbox.checkSprite.gameObject.SetActiveRecursively(isSelect);
	}
}
