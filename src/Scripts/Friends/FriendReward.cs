/*
 * Shows one friend-invite reward entry, built from a FriendInvite table row, together with its
 * claim state kept in FriendsRewardManager.FriendsRewardArg3, where arg1 is the reward id.
 * CreatFriendReward fills the entry, ClickRewardBtn sends the claim, and LingQuRewards marks the
 * entry claimed and opens the reward box.
 */
using UnityEngine;
using System.Collections.Generic;
public class FriendReward : MonoBehaviour
{
	public ItemPlus_bw Itemplus;
	
	public UILabel RewardName;
	
	public UILabel InfoNum;
	
	public UIImageButton ClickBtn;
	
	public UILabel ImageBtnLab;
	
	public UITexture Uitexture;
	
	public FriendsTipreward fridTip;
	
	public int FriendRewardId;
	private int NeedNum;
	
	private int NeedLevel;
	
	private int itemId;
	
	private bool bol;

	void Start () 
	{
		
	}
	
	public void LingQuRewards(int rewardId, List<socket_struct.StructReward> fdReward, GameObject obj)
	{
		foreach (socket_struct.StructArg3 item in Game.FriendsRewardManager.FriendsRewardArg3)
		{
			if (item.arg1 == rewardId)
			{
				// Marks the shared entry as claimed so that a later CreatFriendReward shows the
				// disabled state; every entry with this id is updated.
				item.arg3 = 1;
				
				ClickBtn.gameObject.SetActive(true);
			
				ImageBtnLab.text = Game.GetText(3404).ToString();		
	
				ClickBtn.enable = false;
				
				InfoNum.text = NeedNum + "/" + NeedNum;
				
				string fName = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9636).ToString();
	
				RewardList.CreatMessageBox(fName, obj, fdReward, -500);
	
			}
		}
	}
	
	public void CreatFriendReward(ExlRow_bw Inviteline, int i)
	{
		fridTip._DailyId = i;
		
		// This id is what ClickRewardBtn sends, and the tip receives the same value.
		FriendRewardId = i;
		
		NeedNum = (int)Inviteline.GetRowField(ExlField_FriendInvite.NeedNum);
		
		NeedLevel = (int)Inviteline.GetRowField(ExlField_FriendInvite.NeedLevel);
		
		string itmeId = Inviteline.GetRowField(ExlField_FriendInvite.Win_1_1).ToString();
		
		string pic = "Icon_Pack_05";

        Uitexture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(pic, Uitexture, false);
		
		UITexture uiText = Uitexture.gameObject.GetComponent<UITexture>();
		
		uiText.depth = 1;
		
		// The title format takes NeedNum as {0} and NeedLevel as {1}.
		RewardName.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9611), NeedNum, NeedLevel);

		foreach (socket_struct.StructArg3 item in Game.FriendsRewardManager.FriendsRewardArg3)
		{
			if (item.arg1 == i)
			{
				// arg3 selects the state: 0 shows an enabled button and 1 a disabled one, both
				// with a full count, while any other value hides the button and shows progress, so
				// arg2 3 with NeedNum 5 shows 3/5. If no entry matches, the labels stay as they
				// were.
				if (item.arg3 == 0)
				{		
					ClickBtn.gameObject.SetActive(true);
					
					ImageBtnLab.text = Game.GetText(9424).ToString();
					
					ClickBtn.enable = true;
					
					InfoNum.text = NeedNum + "/" + NeedNum;
					
				}
				else if (item.arg3 == 1)
				{
					ClickBtn.gameObject.SetActive(true);
			
					ImageBtnLab.text = Game.GetText(3404).ToString();		
		
					ClickBtn.enable = false;
					
					InfoNum.text = NeedNum + "/" + NeedNum;
				}
				else
				{
					ClickBtn.gameObject.SetActive(false);

					InfoNum.text = item.arg2 + "/" + NeedNum;
								
				}
			}				
		}		
	}
	
	private void CreatItem(int ItemId)
	{
		ExlRow_bw itemRow = ExlDataMgr.Item.GetRowByIndex(ItemId);
		
		if (itemRow != null)
		{
			ClientItem item = new ClientItem();			

            item.InitData_bw(ItemId);

            Itemplus.SetItem_bw(item);
		}
	}
	
	private void ClickRewardBtn()
	{
		GameSendMsg.ClickFriendReward_bw(FriendRewardId);
	}
}
