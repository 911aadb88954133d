/*
 * Drives the first-charge entry button in the main scene and the reward summary shown when the
 * reward arrives. RefreshBtn shows or hides the button and its effect and picks its sprite from
 * Game.OnlineCurActType and Game.OnlineCurActReward; it runs on enable and on each
 * UserFirstChargeEvt. On UserFirstChargeRewardEvt, GetReward builds one text line from the five
 * rewards of the current FirstChargeReward row, shows it in an AutoMessageBox and hides the
 * button. Reward ids are picked with the same profession filter that FirstChargeMgr uses.
 */
using UnityEngine;

public class FirstChargeBtn : MonoBehaviour
{	

	public GameObject Gbeffect;
	public GameObject FirstChargeObj;
	/// <summary>
	/// Sprite whose name RefreshBtn swaps to match the activity type and reward state.
	/// </summary>
	public UISlicedSprite LabelTex;

	/// <summary>
	/// Refreshes at once so the button matches the current state before any event arrives, then
	/// subscribes; OnDisable removes both handlers.
	/// </summary>
	void OnEnable()
	{
		RefreshBtn();
		Singleton<Game>.Instance.UserFirstChargeEvt += RefreshBtn;
		Singleton<Game>.Instance.UserFirstChargeRewardEvt += GetReward;
	}
	void OnDisable()
	{
		Singleton<Game>.Instance.UserFirstChargeEvt -= RefreshBtn;
		Singleton<Game>.Instance.UserFirstChargeRewardEvt -= GetReward;
	}
	/// <summary>
	/// Types 10, 20 and 30 each show the button with their own sprite while the reward flag is 0,
	/// and with the shared "lingqu_1" sprite otherwise. Type -1 hides the button and its effect.
	/// </summary>
	void RefreshBtn()
	{
		switch(Game.OnlineCurActType)
		{
		case -1:
			FirstChargeObj.SetActive(false);
			Gbeffect.SetActive(false);
			break;
		case 10:
			if(Game.OnlineCurActReward == 0)
			{
				FirstChargeObj.SetActive(true);
				Gbeffect.SetActive(true);
				LabelTex.spriteName = "shouchong_1";
			}else{
				FirstChargeObj.SetActive(true);
				Gbeffect.SetActive(true);
				LabelTex.spriteName = "lingqu_1";
			}
			break;
		case 20:
			if(Game.OnlineCurActReward == 0)
			{
				FirstChargeObj.SetActive(true);
				Gbeffect.SetActive(true);
				LabelTex.spriteName = "qiyuan_1";
			}else{
				FirstChargeObj.SetActive(true);
				Gbeffect.SetActive(true);
				LabelTex.spriteName = "lingqu_1";
			}
			break;
		case 30:
			if(Game.OnlineCurActReward == 0)
			{
				FirstChargeObj.SetActive(true);
				Gbeffect.SetActive(true);
				LabelTex.spriteName = "huanshou_1";
			}else{
				FirstChargeObj.SetActive(true);
				Gbeffect.SetActive(true);
				LabelTex.spriteName = "lingqu_1";	
			}
			break;
		// Any other type leaves the button exactly as it was.
		default:
			break;
		}
	}

	/// <summary>
	/// The award box is built before the button is hidden; ShowAwardBox reads the row for the
	/// current OnlineCurActType.
	/// </summary>
	void GetReward()
	{
		ShowAwardBox();
		FirstChargeObj.SetActive(false);
		Gbeffect.SetActive(false);
	}

	void ShowAwardBox()
	{

		string Caption = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9142);
		string RewardStr = string.Empty;
		// Each of the five rewards uses three columns: RewardType_N, Reward_N_1 holding
		// comma-separated candidate ids, and Reward_N_2 holding the count.
		ExlRow_bw info_line = ExlDataMgr.FirstChargeReward.GetRowByIndex(Game.OnlineCurActType);
		int rewardType1 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.RewardType_1).ToString());
		string reward1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_1_1).ToString();
		string[] reward1Arr = reward1.Split(',');
		int reward1Id = 0;
		foreach (var reward in reward1Arr) {
			int rewardValue = 0;
			if (int.TryParse (reward, out rewardValue)) {
				int useRole = (int)ExlDataMgr.Item.GetField(rewardValue, ExlField_Item.UseRole_1);
				
				// Keeps the first id whose UseRole_1 is -1 or equals the player's profession bit,
				// for example 8 for profession 3; id 0 is used if none matches.
				if(useRole ==-1 || useRole == (1<<(Game.ClientRoleInfo.profession)) ){
					reward1Id = rewardValue;
					break;
				}
			}
		}
		int reward1Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_1_2).ToString());
		// An empty string from GetAwardStr means nothing is added for this reward.
		string reward1Str = GetAwardStr(rewardType1, reward1Id, reward1Count);
		if(!string.IsNullOrEmpty(reward1Str)){
			RewardStr += reward1Str;
		}
		
		int rewardType2 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.RewardType_2).ToString());
		string reward2 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_2_1).ToString();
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
		int reward2Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_2_2).ToString());
		string reward2Str = GetAwardStr(rewardType2, reward2Id, reward2Count);
		if(!string.IsNullOrEmpty(reward2Str)){
			// Each later non-empty piece is preceded by a comma, so three non-empty pieces give
			// "a,b,c".
			RewardStr += ",";
			RewardStr += reward2Str;
		}
		
		int rewardType3 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.RewardType_3).ToString());
		string reward3 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_3_1).ToString();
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
		int reward3Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_3_2).ToString());
		string reward3Str = GetAwardStr(rewardType3, reward3Id, reward3Count);
		if(!string.IsNullOrEmpty(reward3Str)){
			RewardStr += ",";
			RewardStr += reward3Str;
		}
		
		int rewardType4 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.RewardType_4).ToString());
		string reward4 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_4_1).ToString();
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
		int reward4Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_4_2).ToString());
		string reward4Str = GetAwardStr(rewardType4, reward4Id, reward4Count);
		if(!string.IsNullOrEmpty(reward4Str)){
			RewardStr += ",";
			RewardStr += reward4Str;
		}
		
		int rewardType5 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.RewardType_5).ToString());
		string reward5 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_5_1).ToString();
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
		int reward5Count = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_5_2).ToString());
		string reward5Str = GetAwardStr(rewardType5, reward5Id, reward5Count);
		if(!string.IsNullOrEmpty(reward5Str)){
			RewardStr += ",";
			RewardStr += reward5Str;
		}
		
		// The box is shown only when the "GameHallUI(Clone)" object exists, and that object is
		// passed for both object arguments.
		GameObject UIRoot = GameObject.Find("GameHallUI(Clone)");
		if (UIRoot != null) {
			AutoMessageBox Msg = new AutoMessageBox ();
			Msg.Show (RewardStr, Caption, UIRoot, UIRoot, -500);
		}
	} 
	
	/// <summary>
	/// Formats one reward for the summary. Types 1, 2 and 4 to 9 print a text label followed by
	/// parma1 in NGUI colour markup [ffd205]...[-]. For example, type 1 with parma1 500 gives the
	/// GC_Text_3003 text followed by [ffd205]500[-]. For these types parma2 is not shown.
	/// </summary>
	string GetAwardStr(int awardTypeId,int parma1, int parma2)
	{
		string backStr = string.Empty;
		switch (awardTypeId) {
		case 1:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), parma1);
			break;
		case 2:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004), parma1);
			break;
		case 3:
		{		
			// Type 3 treats parma1 as an item id and prints the coloured item name, "*" and the
			// count; an id missing from the Item table gives an empty string.
			ExlRow_bw item_info = ExlDataMgr.Item.GetRowByIndex (parma1);
			if (item_info != null) { 
				ClientItem fitem = new ClientItem ();
				fitem.InitData_bw (parma1); 
				backStr += fitem.GetItemNameDoColored_bw () + "*" + parma2;
			}
		}break;
		case 4:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005), parma1);
			break;
		case 5:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006), parma1);
			break;
		case 6:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_7006), parma1);
			break;
		case 7:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_6005), parma1);
			break;
		case 8:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_43), parma1);
			break;
		case 9:
			backStr = string.Format ("{0}[ffd205]{1:d}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_9169), parma1);
			break;
		// Unknown types give an empty string, which ShowAwardBox skips.
		default:
			break;
		}
		return backStr;
	}
}
