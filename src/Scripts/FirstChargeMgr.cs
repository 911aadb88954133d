/*
 * Fills a first-charge reward panel from the FirstChargeReward table row that
 * Game.OnlineCurActType selects: five reward item slots, one of three activity panels with its
 * title, the level limit and the claim button's label. While enabled it listens to two Game
 * events: UserFirstChargeEvt redraws the panel through InitData, and UserFirstChargeRewardEvt
 * closes it through the UI root's UICommonCtrl. ClickGetBtn then starts a payment, asks the server
 * for the reward or follows the row's Button_1 link. It reads info_line and limitLv, which only
 * InitData sets, so InitData must first have run with a valid activity type.
 */
using socket_struct;
using UnityEngine;


public class FirstChargeMgr : MonoBehaviour
{
	
	public GameObject FirstRewardNew;
	public GameObject ActivityPanel01;
	public GameObject ActivityPanel02;
	public GameObject ActivityPanel03;
	public UILabel FirstName;
	public UIButtonText GetBtn;
	public UIRadioButton[] RadioBtnList;
	public GameObject[] ItemInfoList;
	public PayControl  PayControl;
	/// <summary>
	/// Row of the FirstChargeReward table for the current activity type, cached by InitData for
	/// ClickGetBtn.
	/// </summary>
	private ExlRow_bw info_line;
	/// <summary>
	/// Minimum role level from the row's Lv column; a value of 0 or less turns off the level check
	/// in ClickGetBtn.
	/// </summary>
	private int limitLv;
	
	/// <summary>
	/// Unity runs OnEnable before Start, so the event handlers are attached before this first fill.
	/// </summary>
	void Start ()
	{	InitData();
	}

	void OnEnable()
	{
		// Both handlers are removed again in OnDisable, so a disabled panel is neither redrawn nor
		// closed by these events.
		Singleton<Game>.Instance.UserFirstChargeEvt += InitData;
		Singleton<Game>.Instance.UserFirstChargeRewardEvt += GetReward;
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.UserFirstChargeEvt -= InitData;
		Singleton<Game>.Instance.UserFirstChargeRewardEvt -= GetReward;
	}

	/// <summary>
	/// Closes this panel through the UICommonCtrl found under the "UI Root (2D)" object once the
	/// reward has been received.
	/// </summary>
	void GetReward()
	{
	   
		GameObject obj = GameObject.Find("UI Root (2D)");
		UICommonCtrl umctrl = obj.GetComponentInChildren<UICommonCtrl>();
		umctrl.RemoveOpenedPanel_bw(FirstRewardNew);
	}
	
	/// <summary>
	/// Reads the current row and fills the display. Each of the five rewards goes through the same
	/// pick, build and show steps against ItemInfoList[0] to [4], so that array needs at least five
	/// entries, each with an ItemPlus_bw child.
	/// </summary>
	void InitData()
	{
		// With no activity (-1) the panel keeps whatever it showed before, and info_line stays
		// unchanged.
		if(Game.OnlineCurActType == -1)
		{
			return;
		}
		info_line = ExlDataMgr.FirstChargeReward.GetRowByIndex(Game.OnlineCurActType);
		string reward1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_1_1).ToString();
		int reward1Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_1_2).ToString());
		// Reward_1_1 may list several comma-separated item ids; the first one the player's
		// profession can use is taken.
		string[] reward1Arr = reward1.Split(',');
		int reward1Id = 0;
		foreach (var reward in reward1Arr) {
			int rewardValue = 0;
			if (int.TryParse (reward, out rewardValue)) {
				int useRole = (int)ExlDataMgr.Item.GetField(rewardValue, ExlField_Item.UseRole_1);
				// UseRole_1 is either -1 for any profession or a single bit for one profession.
				// With profession 2, 1<<2 is 4, so an id whose UseRole_1 is 4 is chosen.
				// Non-numeric entries are skipped, and if nothing matches the id stays 0.
				if(useRole ==-1 || useRole == (1<<(Game.ClientRoleInfo.profession)) ){
					reward1Id = rewardValue;
					break;
				}
			}
		}
		ClientItem item1 = new ClientItem ();
		item1.Init (reward1Id, 0, 0, string.Empty, true);
		item1._SellMallType = 1;
		ItemPlus_bw itemComp1 = ItemInfoList[0].GetComponentInChildren<ItemPlus_bw>();
		itemComp1.SetItem_bw (item1);
		// The count comes from the separate Reward_1_2 column; int.Parse throws if that cell is
		// not an integer.
		itemComp1.SetItemCountNum_bw (reward1Count);
		
		string reward2 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_2_1).ToString();
		int reward2Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_2_2).ToString());
		string[] reward2Arr = reward2.Split(',');
		int reward2Id = 0;
		foreach (var reward in reward2Arr) {
			int rewardValue = 0;
			if (int.TryParse (reward, out rewardValue)) {
				int useRole = (int)ExlDataMgr.Item.GetField(rewardValue, ExlField_Item.UseRole_1);
				if(useRole ==-1 || useRole == (1<<(Game.ClientRoleInfo.profession)) ){
					reward2Id = rewardValue;
					break;
				}
			}
		}
		ClientItem item2 = new ClientItem ();
		item2.Init (reward2Id, 0, 0, string.Empty, true);
		item2._SellMallType = 1;
		ItemPlus_bw itemComp2 = ItemInfoList[1].GetComponentInChildren<ItemPlus_bw>();
		itemComp2.SetItem_bw (item2);
		itemComp2.SetItemCountNum_bw (reward2Count);
		
		string reward3 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_3_1).ToString();
		int reward3Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_3_2).ToString());
		string[] reward3Arr = reward3.Split(',');
		int reward3Id = 0;
		foreach (var reward in reward3Arr) {
			int rewardValue = 0;
			if (int.TryParse (reward, out rewardValue)) {
				int useRole = (int)ExlDataMgr.Item.GetField(rewardValue, ExlField_Item.UseRole_1);
				if(useRole ==-1 || useRole == (1<<(Game.ClientRoleInfo.profession)) ){
					reward3Id = rewardValue;
					break;
				}
			}
		}
		ClientItem item3 = new ClientItem ();
		item3.Init (reward3Id, 0, 0, string.Empty, true);
		item3._SellMallType = 1;
		ItemPlus_bw itemComp3 = ItemInfoList[2].GetComponentInChildren<ItemPlus_bw>();
		itemComp3.SetItem_bw (item3);
		itemComp3.SetItemCountNum_bw (reward3Count);
		
		string reward4 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_4_1).ToString();
		int reward4Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_4_2).ToString());
		string[] reward4Arr = reward4.Split(',');
		int reward4Id = 0;
		foreach (var reward in reward4Arr) {
			int rewardValue = 0;
			if (int.TryParse (reward, out rewardValue)) {
				int useRole = (int)ExlDataMgr.Item.GetField(rewardValue, ExlField_Item.UseRole_1);
				if(useRole ==-1 || useRole == (1<<(Game.ClientRoleInfo.profession)) ){
					reward4Id = rewardValue;
					break;
				}
			}
		}
		ClientItem item4 = new ClientItem ();
		item4.Init (reward4Id, 0, 0, string.Empty, true);
		item4._SellMallType = 1;
		ItemPlus_bw itemComp4 = ItemInfoList[3].GetComponentInChildren<ItemPlus_bw>();
		itemComp4.SetItem_bw (item4);
		itemComp4.SetItemCountNum_bw (reward4Count);
		
		string reward5 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_5_1).ToString();
		int reward5Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_5_2).ToString());
		string[] reward5Arr = reward5.Split(',');
		int reward5Id = 0;
		foreach (var reward in reward5Arr) {
			int rewardValue = 0;
			if (int.TryParse (reward, out rewardValue)) {
				int useRole = (int)ExlDataMgr.Item.GetField(rewardValue, ExlField_Item.UseRole_1);
				if(useRole ==-1 || useRole == (1<<(Game.ClientRoleInfo.profession)) ){
					reward5Id = rewardValue;
					break;
				}
			}
		}
		ClientItem item5 = new ClientItem ();
		item5.Init (reward5Id, 0, 0, string.Empty, true);
		item5._SellMallType = 1;
		ItemPlus_bw itemComp5 = ItemInfoList[4].GetComponentInChildren<ItemPlus_bw>();
		itemComp5.SetItem_bw (item5);
		itemComp5.SetItemCountNum_bw (reward5Count);
		
		// Stored for the level check in ClickGetBtn.
		limitLv = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Lv).ToString());
		
		// The Makeup column picks which activity panel and title ShowLinkTexture shows.
		int actId = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Makeup).ToString());
		ShowLinkTexture(actId);
		
		// The generic text GC_Text_3612 is used unless the reward flag is 0, in which case the
		// row's own Button text replaces it.
		string btnText = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3612);
		if(Game.OnlineCurActReward == 0)
		{
			btnText = info_line.GetRowField(ExlField_FirstChargeReward.Button).ToString();
		}
		GetBtn.SetText(btnText);
	}
	
	
	/// <summary>
	/// Hides all three activity panels first so that at most one is visible. Types outside 1 to 3
	/// leave all three hidden and keep FirstName's previous text.
	/// </summary>
	void ShowLinkTexture(int type)
	{
		ActivityPanel01.SetActive(false);
		ActivityPanel02.SetActive(false);
		ActivityPanel03.SetActive(false);
	
		switch(type)
		{
		case 1:
			ActivityPanel01.SetActive(true);
			FirstName.text = ExlDataMgr.GetText( GCGameText_bw.GC_Text_9716).ToString();
			break;
		case 2:
			ActivityPanel02.SetActive(true);
			FirstName.text = ExlDataMgr.GetText( GCGameText_bw.GC_Text_9717).ToString();
			break;
		case 3:
			ActivityPanel03.SetActive(true);
			FirstName.text = ExlDataMgr.GetText( GCGameText_bw.GC_Text_9718).ToString();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// For activity type 10 only OnlineCurActReward decides: 0 opens payment and anything else
	/// requests the reward. Other types request the reward only when the flag is 1; otherwise the
	/// row's Button_1 link is followed.
	/// </summary>
	void ClickGetBtn()
	{ 
			if(Game.OnlineCurActType == 10)
			{
				if(Game.OnlineCurActReward == 0)
				{
					PayControl.OnPayBtnClick();
				}
				else
				{
					GameSendMsg.SendGetFirstChargeReward(Game.OnlineCurActType);
				}
			}
			else if(Game.OnlineCurActReward == 1)
			{
				GameSendMsg.SendGetFirstChargeReward(Game.OnlineCurActType);
			}
			else
			{
				// Example: with limitLv 20 and role level 15, GC_Text_8000 is shown formatted with
				// 20, and the method returns before any link is opened.
				if(limitLv > 0 && Game.ClientRoleInfo.role_level < limitLv)
				{
					MessageBox BuyMsg = new MessageBox ();
					BuyMsg.ShowSingleBtn (string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_8000),limitLv), gameObject);
					return ;
				}
				string ButtonStr = info_line.GetRowField(ExlField_FirstChargeReward.Button_1).ToString();
				// Both prefixes "Panel:" and "Scene:" are six characters long, which Substring(6)
				// drops. "Panel:Shop,Tab2" opens panel "Shop" and then selects tab "Tab2"; empty
				// entries are removed before indexing.
				if(ButtonStr.Contains("Panel:"))
				{
					string openInfo = ButtonStr.Substring(6);
					string[] openPartInfo = openInfo.Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
					string panelName = openPartInfo[0];
					GameObject obj = GameObject.Find("UI Root (2D)");
					UICommonCtrl umctrl = obj.GetComponentInChildren<UICommonCtrl>();
					umctrl.OpenNewPanelPrefab_bw(panelName);
					if(openPartInfo.Length > 1)
					{
						string tabStr = openPartInfo[1];
						umctrl.SelectTabBtnInCurPanel(tabStr);
					}
				}
				else if(ButtonStr.Contains("Scene:"))
				{
					// Everything after the prefix is passed as the scene to load, with
					// E_CS_FeatureSystem as the client status. A Button_1 with neither prefix does
					// nothing.
					string levelInfo = ButtonStr.Substring(6);
					Singleton<Game>.Instance.LoadSceneLevelAsync_bw(levelInfo,GameClientStatus_bw.E_CS_FeatureSystem);
				}
			}
		
		
			
	} 

}
