/*
 * Builds the growth-fund panel. Each enable subscribes to the fund-reward event and rebuilds one
 * button per Fund table row: Ids 30, 45 and 60 become long buttons, and the rest fill a
 * three-column grid. Each button learns whether the fund is bought and whether its level is in the
 * claimed list. Claim and buy requests go to the server, and the server's reward reply is shown in
 * a message box.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using socket_struct;


//成长基金界面管理
public class JiJinButtonManager : MonoBehaviour
{

	/// <summary>
	/// 短按钮
	/// </summary>
	public GameObject shortButtonPrefab;
	/// <summary>
	/// 长按钮
	/// </summary>
	public GameObject longButtonPrefab;
    /// <summary>
    /// 父容器
    /// </summary>
    public GameObject ParentPanel;
    /// <summary>
    /// 显示文本提示的容器
    /// </summary>
	public GameObject TipBox;
    /// <summary>
    /// 按钮列表
    /// </summary>
	private List<GameObject> buttonList;
	
	void Start()
	{
	}

	
	void OnEnable()
	{
		// RefreshButtons destroys whatever this list holds before rebuilding; the list starts
		// empty on every enable.
		buttonList = new List<GameObject>();
        // Paired with the removal in OnDisable, so reward replies only reach the panel while it is
        // enabled.
        Game.Instance.FundReward += GetFundReward;
        
		RefreshButtons();           //刷新按钮
	}

	void OnDisable()
	{
        Game.Instance.FundReward -= GetFundReward;
	}
    void GetFundReward(List<StructReward> pbawards)
    {
        // Format slot 0 gets an empty string and slot 1 the reward text built from the list.
        string str = string.Format(ExlDataMgr.GetText(9440), string.Empty, RewardList.BuildStrByPBAward(pbawards));
        string str2 = ExlDataMgr.GetText(9618);
        GameObject gowindow = gameObject;
        AutoMessageBox autoMessageBox = new AutoMessageBox();
        autoMessageBox.Show(str, str2, gowindow, gowindow, -500);
    }
	public void SetTextTipInfo_bw()
	{
		TextTip.Add("PrefabN/UI/TextTip", TipBox, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0f, 20f, 0f));
	}
	/// <summary>
	/// 成长基金界面的按钮刷新函数
	/// </summary>
	public void RefreshButtons()
	{
		var tableTemp = ExlDataMgr.Fund;
		// A nonzero fund-state counter means bought, which hides the object named BuyButton found
		// anywhere in the scene.
		var countBuyed = Convert.ToBoolean(Game.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Buy_Fund_State));
		if (countBuyed)
		{
			var buyButton = GameObject.Find("BuyButton");
			if (buyButton)
			{
				buyButton.SetActive(false);
			}
		}
		foreach (var button in buttonList)
		{
			UnityEngine.Object.Destroy(button);
		}
		
		for (int i = 0; i < tableTemp.GetRowCount(); i++)
		{
			// The row Id is both the level shown in the title and the level sent when claiming.
			int button = (int)tableTemp.GetFieldByRowAndNum(i, ExlField_Fund.Id);
			var rewardDesc = tableTemp.GetFieldByRowAndNum(i, ExlField_Fund.Text).ToString();
			GameObject buttonObj = null;
			if (button == 30 || button == 45 || button == 60)
			{
				buttonObj = NGUITools.AddChild(ParentPanel, longButtonPrefab);
				// Long buttons keep x 199 and take the row of their index, e.g. i 4 gives y 20 -
				// 110 = -90.
				Vector3 temp = new Vector3(199, 20 - 110 * (i / 3), -1);
				var temp1 = buttonObj.transform.localPosition;
				temp1 = temp;
				buttonObj.transform.localPosition = temp1;
			}
			else
			{
				buttonObj = NGUITools.AddChild(ParentPanel, shortButtonPrefab);
				// Columns are x -300, -100 and 100; i 4 gives x 200 - 300 = -100 and y -90.
				Vector3 temp = new Vector3((i % 3) * 200 - 300, 20 - 110 * (i / 3), -1);
				var temp1 = buttonObj.transform.localPosition;
				temp1 = temp;
				buttonObj.transform.localPosition = temp1;
			}
			var fundButton = buttonObj.GetComponent<JiJinButtonCtrl>();
			var titlename = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9705), button); 
			// Levels already in _FundLevel are passed as claimed.
			if (Game.Instance._FundLevel.Contains(button))
			{
				
				fundButton.RefreshButton(countBuyed, true, rewardDesc, titlename, button, this.gameObject);
			}
			else
			{
				fundButton.RefreshButton(countBuyed, false, rewardDesc, titlename, button, this.gameObject);
			}
			buttonList.Add(buttonObj);
		}
	}
	public void GetFundReward(int level)
	{
		GameSendMsg.GetFundReward(level);
	}

	/// <summary>
	/// 要求开服基金信息有变化是，自动刷新界面
	/// </summary>
	/// <param name="dataInfo"></param>
	private void CheckFundListener(GCPlayerCount_bw dataInfo)
	{
		if (dataInfo == GCPlayerCount_bw.GC_Buy_Fund_State)
		{
			int level = Game.Instance.GainDataCountByID_bw(dataInfo);
			if (level == 1)
			{
				var buyButton = GameObject.Find("BuyButton");
				UILabel labelButton = buyButton.GetComponent<UILabel>();
				labelButton.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9703).ToString();
			}
		}
	}

	public void BuyGrowFund()
	{
		MessageBox mdWindow = new MessageBox();
		// Only runs when the panel clone is found by name. The confirm callback alone sends the
		// buy request and opens a 5-second loading cover; the cancel callback does nothing.
		GameObject gowindow = GameObject.Find("JiJinPanel(Clone)");
        if (gowindow != null)
        {
            string msg = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9746), 200);
            mdWindow.Show(msg, gowindow,
                () =>
                {
                    JiJinMsgSender.BuyGrowFund();
                    LittleLoading.Open(5f, true);
                },
                () =>
                {
                }, -99999);
        }
	}
}
