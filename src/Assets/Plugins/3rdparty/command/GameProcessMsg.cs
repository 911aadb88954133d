/*
 * Dispatches server messages by id to private handlers and applies each payload to client game
 * state. GameMessageProcess looks up a handler for the message id, calls it, and then drops the
 * message body. Most handlers deserialize the body into a socket_struct type with
 * DeSerializeProtocol and write the fields onto Game, its singleton instance, or one of its
 * managers. Many handlers write state before calling a Game notification, so listeners read the
 * new values. The login handlers chain requests: a session id leads to a server-time request and
 * authentication, and role creation sends the enter-game request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class GameProcessMsg : IGameProcess_bw
{
	 /// <summary>
	 /// Entry point through the IGameProcess_bw interface. A null message or an id with no handler
	 /// is logged and otherwise ignored, so an unhandled id has no other effect.
	 /// </summary>
	 void IGameProcess_bw.GameMessageProcess(Message_bw msg)
		{
        	if(null != msg)
        	{
        		// GetMessageHandler maps MessageId to one of the handler methods in this class; a
        		// null result means no handler is registered for that id.
        		GameProcessHandler handler = GetMessageHandler(msg.MessageId);
        		if(null != handler)
        		{
        			// The handler runs synchronously and must read the body inside this call,
        			// because the body is cleared right after it returns.
        			handler(msg);
	        		// Clearing MessageBody drops the payload from the message object once it has
	        		// been handled.
	        		msg.MessageBody = null;
        			msg = null;
        		}
        		else
        		{
        			Debug.Log("process msg  handler is null .... " + msg.MessageId);
        		}
        	}
        	else
        	{
        		Debug.Log("process msg is null ....");
        	}
		}


		private void S2CGardenFreeLand_bw(Message_bw message)
		{
			socket_struct.StructInt data = message.DeSerializeProtocol<socket_struct.StructInt>();
			
			// The tidy count is written to the singleton before the Game notification so the
			// notified code reads the updated count.
			Singleton<Game>.Instance.CurGardenTidiCount = data.value;
			
			Game.S2CGardenFreeLand_bw();
		}

		
		
		/// <summary>
		/// 更新精力值  
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CSpirit_bw(Message_bw message)
		{
			socket_struct.StructInt data = message.DeSerializeProtocol<socket_struct.StructInt>();
			
			// The spirit value on the role info is overwritten with the server value rather than
			// adjusted by a difference, and only then is the update notification raised.
			Game.ClientRoleInfo.spirit = data.value;
			
			Game.S2cSpiritUpdate_bw();
		}

		/// <summary>
		///获取公会商城的下次刷新时间
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CMallTradeunionNextTime(Message_bw message)
		{
			socket_struct.StructInt data = message.DeSerializeProtocol<socket_struct.StructInt>();
			// Stores the next guild-mall refresh time with no notification; code that shows it
			// reads the field later.
			Game.MallFriendMgr.NextRefreshTradeunionTime = data.value;
		}

		/// <summary>
		/// 获取可领体力奖励
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CTiMingRewardList(Message_bw message)
		{
			socket_struct.S2CStructTimingList data = message.DeSerializeProtocol<socket_struct.S2CStructTimingList>();
			
			// The reward list replaces the previous list outright, and the notification that
			// follows reads it from the singleton.
			Singleton<Game>.Instance.EnergyRewardList = data.timing;
			
			Game.TiMingRewardList_bw();
		}

		/// <summary>
		/// 领取体力奖励返回
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CTiMingRewardListReward(Message_bw message)
		{
			socket_struct.S2CStructTimingReward data = message.DeSerializeProtocol<socket_struct.S2CStructTimingReward>();
			
			// The claimed reward's id, type and reward list go straight to Game without being
			// stored here.
			Game.TiMingRewardListReward_bw(data.timing_id,data.timing_type,data.rewards);
		}

		/// <summary>
		/// gm 命令 活动副本添加关卡   s2CActivityGMCopy
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CActivityGMCopy(Message_bw message)
		{
			socket_struct.S2CStructGmActivityCopy data = message.DeSerializeProtocol<socket_struct.S2CStructGmActivityCopy>();
			
			Game.BattleSysMgr.GMCopyActivity(data.check, data.items);
		}

		
		/// <summary>
		/// 图纸抽出物品返回   s2CGetMakeItem
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CGetMakeItem(Message_bw message)
		{
			// 图纸抽出的物品
			socket_struct.S2CStructItemMake data = message.DeSerializeProtocol<socket_struct.S2CStructItemMake>();
			
			// An empty button text and the main panel found by name are passed to the reward box
			// together with the item list.
			string strButtonText = string.Empty;
			
			// GameObject.Find searches active objects by name, so parentPanel is null if no active
			// object named MainUIPanel exists.
			GameObject parentPanel = GameObject.Find("MainUIPanel");// 因为此消息始终在主界面内
			
			// 获得物品列表
			string title = ExlDataMgr.GetText(4200) + " ";
			
			RewardList.CreatMessageBox(strButtonText, title, parentPanel, data.rewards, -500);
		}


		/// <summary>
		/// s2CCopyActivityOufline
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CCopyActivityOufline(Message_bw message)
		{
			// Reads no body; receiving this message id is enough to trigger the activity-copy
			// handling.
			Game.MagicalActivityMgr.ActivityCopyOufLine();
		}

		/// <summary>
		/// s2CCopyActivityRewardRefersh
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CCopyActivityRewardRefersh(Message_bw message)
		{
			socket_struct.S2CStructCopyActivityReward data = message.DeSerializeProtocol<socket_struct.S2CStructCopyActivityReward>();
			
			Game.MagicalActivityMgr.CopyActivityRewardRefresh(data);
		}

		/// <summary>
		/// s2CCopyActivityRanking
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CCopyActivityRanking(Message_bw message)
		{
			socket_struct.S2CStructCopyActivityRanking data = message.DeSerializeProtocol<socket_struct.S2CStructCopyActivityRanking>();
			
			Game.MagicalActivityMgr.ActivityCopyRanking(data);
		}

		/// <summary>
		/// 社交奖励返回
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CSnsRewardSuccess(Message_bw message)
		{
			socket_struct.S2CStructSnsReward data = message.DeSerializeProtocol<socket_struct.S2CStructSnsReward>();	
			
			Game.GetSnsRewardSucc_bw(data);
		}
		
		/// <summary>
		/// 社交奖励
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CSnsReward(Message_bw message)
		{
			socket_struct.S2CStructSnsRewardList data = message.DeSerializeProtocol<socket_struct.S2CStructSnsRewardList>();
			
			// The social reward list is replaced in full before GetSnsReward_bw is raised.
			Singleton<Game>.Instance.SnsRewardList = data.snsReward;
			
			Game.GetSnsReward_bw();
		}
		
		
		/// <summary>
		/// 获取副本活动积分
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CBattleActyScore(Message_bw message)
		{
			socket_struct.StructCopyActivityScore data = message.DeSerializeProtocol<socket_struct.StructCopyActivityScore>();	
			
			// Score and ranking are both stored before the notification so that it reads a
			// matching pair.
			Game.MagicalActivityMgr.BattleActyScore = data.score;
			
			Game.MagicalActivityMgr.BattleActivityRoleRank = data.ranking;
			
			Game.GetBattleActyScore_bw();
		}
		
		/// <summary>
		/// 获取副本活动奖励
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CBattleActyReward(Message_bw message)
		{
			socket_struct.StructCopyActivityReward data = message.DeSerializeProtocol<socket_struct.StructCopyActivityReward>();
			
			Game.GetBattleActyReward_bw(data);
		}
		
		/// <summary>
		/// 去攻打副本活动boss 的 返回
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CcopyBattleActivity(Message_bw message)
		{
			// The marker is added before the payload is deserialized and whether or not
			// pass_copy_info is present.
			Game.BattleSysMgr.AddActivityCopy(2000); // 手动加一个活动boss 的标识点
			
			socket_struct.S2CStructCopyActivity data = message.DeSerializeProtocol<socket_struct.S2CStructCopyActivity>();	
			
			// Passed-copy info is optional; without it the battle init step is skipped and the
			// rest still runs.
			if(data.pass_copy_info != null)
			{
				Game.BattleSysMgr.ActivityBattleInit(data.pass_copy_info);
			}
			
			// With no ranking in the reply, score and rank are set to 0 so earlier values do not
			// remain on the activity manager.
			if(data.myRanking == null)
			{
				Game.MagicalActivityMgr.BattleActyScore = 0;
				
				Game.MagicalActivityMgr.BattleActivityRoleRank = 0;
			}
			else
			{
				Game.MagicalActivityMgr.BattleActyScore = data.myRanking.score;
				Game.MagicalActivityMgr.BattleActivityRoleRank = data.myRanking.ranking;
			}
			
			// The activity data is handed over last, after copy info and score are in place.
			Game.MagicalActivityMgr.ActivityCopyBattle(data.activity);
		}

		
		private void S2CAchieveReward(Message_bw message)
		{
			socket_struct.S2CStructAchieveReward data = message.DeSerializeProtocol<socket_struct.S2CStructAchieveReward>();

			Game.AchievementMgr.ShowAchieveReward(data.reward);

		}

		private void S2CAchievePoint(Message_bw message)
		{
			socket_struct.StructLong data = message.DeSerializeProtocol<socket_struct.StructLong>();
			
			// The long value is cast to int both for storage and for the label refresh.
			Game.ClientRoleInfo.achieve_point = (int)data.value;

			Game.AchievementMgr.RefreshAPLabel((int)data.value);
		}



		void S2CcompemSate(Message_bw message)
		{
			socket_struct.S2CStructCompensateList data = message.DeSerializeProtocol<socket_struct.S2CStructCompensateList>();
			// The compensation list replaces the previous one before CompenSateList_bw is raised.
			Singleton<Game>.Instance.CompenSatelist = data.compensates;
			Game.CompenSateList_bw();
			
		}
		void S2CcompemSateReward (Message_bw message)
		{
			socket_struct.S2CStructCopmensateRewards data = message.DeSerializeProtocol<socket_struct.S2CStructCopmensateRewards>();
			
			// The compensation id and its rewards are forwarded without touching stored state.
			Game.CompenSateReward_bw(data.compensate_id,data.rewards);
		}

		/// <summary>
		/// 魔法值
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CMagicPoint(Message_bw message)
		{
			socket_struct.StructLong data = message.DeSerializeProtocol<socket_struct.StructLong>();
			
			// The magic point is stored as int from a long and then MagicPoint_bw is raised.
			Game.ClientRoleInfo.magic_point = (int)data.value;
			
			Game.MagicPoint_bw ();
		}
		/// <summary>
		///获取ping
		/// </summary>
		/// <param name="message">Message.</param>
		private void S2CSocketPing(Message_bw message)
		{
			// Has no body to read; the arrival of the message alone drives the ping handling.
			Global.Instance.SocketPing();
		}
	/// <summary>
	/// 领取成功后，获取蛋信息返回
	/// </summary>
	/// <param name="message">Message.</param>
	private void S2CEnterEgg_bw(Message_bw message)
	{
		socket_struct.S2CStructEnterEgg data = message.DeSerializeProtocol<socket_struct.S2CStructEnterEgg>();	
		// The whole deserialized struct becomes the egg manager's info before the enter-egg
		// notification.
		Singleton<Game>.Instance.EggMgr._eggInfo = data;
		
		Game.ActyEnterEggBattle_bw();
	}
	/// <summary>
	/// 请求副本进度可领取蛋奖励返回  s2CShowEgg
	/// </summary>
	/// <param name="message">Message.</param>
	private void S2CShowEgg_bw(Message_bw message)
	{
		socket_struct.StructStringMap data = message.DeSerializeProtocol<socket_struct.StructStringMap>();	
		
		// Only the entry collection of the string map is passed on.
		Game.ActyEggBattle_bw(data.entry);
	}

	/// <summary>
	/// 活动副本返回
	/// </summary>
	/// <param name="message">Message.</param>
	private void S2CActivityBattleEgg_bw(Message_bw message)
	{
		socket_struct.StructEggActivity data = message.DeSerializeProtocol<socket_struct.StructEggActivity>();	
		Game.MagicalActivityMgr.ActivityEggBattle(data);
	}
	private void S2CFriendMallNextRefreshTime(Message_bw message)
	{
		socket_struct.StructKeyValue data = message.DeSerializeProtocol<socket_struct.StructKeyValue>();
		// The pair carries two fields: key becomes the next refresh time and value the mall
		// refresh field, both cast from long to int.
		Game.MallFriendMgr.NextRefreshTime = (int)data.key;
		Game.MallFriendMgr.RefreshMall = (int)data.value;
		// RefreshBol is reset to false before RefresMalls_bw runs, so the notified code sees the
		// flag cleared.
		Game.MallFriendMgr.RefreshBol = false;
		Game.RefresMalls_bw();
	}
	
	private void S2CFriendMallItem(Message_bw message)
	{
		socket_struct.StructItemCountStr data = message.DeSerializeProtocol<socket_struct.StructItemCountStr>();
		// A single item update goes to RefreshItem, while the full list arrives through
		// S2CFriendMallList.
		Game.MallFriendMgr.RefreshItem(data);
	}
	
	private void S2CFriendMallList(Message_bw message)
	{
		socket_struct.StructItemCountStrList data = message.DeSerializeProtocol<socket_struct.StructItemCountStrList>();
		// The whole list struct replaces dataArray with no notification.
		Game.MallFriendMgr.dataArray = data;
	}
	
	private void S2CFriendUpdateSign (Message_bw message)
	{
		socket_struct.StructStringKeyValue data = message.DeSerializeProtocol<socket_struct.StructStringKeyValue>();
		
		// The friend id travels as a string key; int.Parse throws FormatException for a
		// non-numeric key and OverflowException for one outside the int range, and in either case
		// OnFriendSign is not called.
		int guid = int.Parse(data.key);
		Singleton<Game>.Instance._FriendMgr.OnFriendSign(guid,data.value);
		
	}


	/// <summary>
	/// 朋友返回战斗布局信息
	/// </summary>
	/// <param name="message">Message.</param>
	void S2CFriendSendBattleRole (Message_bw message)
	{
		socket_struct.StructStringKeyValue data = message.DeSerializeProtocol<socket_struct.StructStringKeyValue>();
		
		
		// The key holds the friend's battle role string and the value holds the profession as a
		// numeric string.
		Singleton<Game>.Instance._FriendMgr.friendBattleRole = data.key;
		
		// int.Parse throws on a non-numeric value, and then the profession and global message
		// steps below do not run.
		int profession = int.Parse(data.value);
		
		Singleton<Game>.Instance._FriendMgr.friendProfession = profession;
		
		// A global message is queued only when a battle role string arrived; an empty one leaves
		// just the stored fields.
		if(!string.IsNullOrEmpty(Singleton<Game>.Instance._FriendMgr.friendBattleRole))
		{
			string roleJason = Singleton<Game>.Instance._FriendMgr.friendBattleRole;
			Game.GuideMgr.AddGlobalMessage(roleJason,GlobalMessageType.AddFriendBattle);
		}
	}

		/// <summary>
		/// 成就列表  
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CAchieveList(Message_bw message)
		{

			socket_struct.S2CStructAchieveList data = message.DeSerializeProtocol<socket_struct.S2CStructAchieveList>();
			

			// The list struct and the single-achievement struct below both go to UpdateData.
			Game.AchievementMgr.UpdateData(data);
		}

		/// <summary>
		/// 单个成就信息  
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CAchieveInfo(Message_bw message)
		{
			
			socket_struct.S2CStructAchieveInfo data = message.DeSerializeProtocol<socket_struct.S2CStructAchieveInfo>();

			// The achievement data is updated before OnAchieveGot so that the notification sees
			// the new state.
			Game.AchievementMgr.UpdateData(data);

			Game.OnAchieveGot(data);
		}

		/// <summary>
		/// 赠送体力消息 返回
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CSendEnergyResp(Message_bw message)
		{
			socket_struct.StructKeyValue data = message.DeSerializeProtocol<socket_struct.StructKeyValue>();
			
			// The key and value of the pair are both passed through; this handler does not read
			// their meaning.
			Singleton<Game>.Instance._FriendMgr.OnFriendsSendEnergy_bw(data.key,data.value);
		}


		/// <summary>
		/// 领取体力消息 返回
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CGotEnergyResp(Message_bw message)
		{
			socket_struct.StructKeyValue data = message.DeSerializeProtocol<socket_struct.StructKeyValue>();
			Singleton<Game>.Instance._FriendMgr.OnFriendsGotEnergy_bw(data.key,data.value);
		}


		/// <summary>
		/// 朋友赠送送体力 提示领取
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CSendEnergyNotice(Message_bw message)
		{
			socket_struct.StructLong data = message.DeSerializeProtocol<socket_struct.StructLong>();
			
			// The long value is handed to the friend manager unchanged.
			Singleton<Game>.Instance._FriendMgr.OnFriendSendEnergyNotice_bw(data.value);
		}

		void S2CFriendSignLabSucc (Message_bw message)
		{
			socket_struct.StructString data = message.DeSerializeProtocol<socket_struct.StructString>();
			Game.FriendSignLabSucc_bw(data.value);
		}
		void S2CFriendShipLab (Message_bw message)
		{
			socket_struct.StructInt data = message.DeSerializeProtocol<socket_struct.StructInt>();
			// The friendship value is stored first and then passed to both the label update and
			// the friend-goods purchase handling.
			Game.ClientRoleInfo.friendship = data.value;
			Game.FriendShip_bw(data.value);
			Game.BuyFriendGoods(data.value);
		
		}
		
		void S2CFriendInviteReward (Message_bw message)
		{
			
			socket_struct.StructRewardList data = message.DeSerializeProtocol<socket_struct.StructRewardList>();
			Game.FriendInviteReward_bw(data.rewards);
		}
		
		void S2CFriendsInvierRewardResp (Message_bw message)
		{
			socket_struct.StructArg3List data = message.DeSerializeProtocol<socket_struct.StructArg3List>();
			
			// The list of three-argument entries is handed to the friends reward manager to build
			// its entries.
			Game.FriendsRewardManager.CreatFriendsRewardArg3(data.args);
		}
		
		void S2CClickFriendsRewardResp (Message_bw message)
		{
			socket_struct.S2CStructGotFundReward data = message.DeSerializeProtocol<socket_struct.S2CStructGotFundReward>();
			// Uses the same struct type as the growth fund reward reply and passes it whole to
			// ClickFriendsReward_bw.
			Game.ClickFriendsReward_bw(data);
		}

		
		/// <summary>
		/// 领取成长基金奖励成功
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CGotFundReward(Message_bw message)
		{
			// The claimed level is added to _FundLevel before counting, so the count that follows
			// leaves it out.
			socket_struct.S2CStructGotFundReward data = message.DeSerializeProtocol<socket_struct.S2CStructGotFundReward>();
			
			// add
			Singleton<Game>.Instance._FundLevel.Add(data.level);
			
			// 减少基金标记符计数
			int tmpCount = 0;
			// Counts fund rows whose level is reached but not yet claimed. Example: rows with
			// levels 10, 20, 30, role level 25, claimed {10}: 10 is claimed, 20 counts, 30 is
			// above the role level, so CurFundCount becomes 1.
			for (int i=0; i < ExlDataMgr.Fund.GetRowCount(); i++)
			{
				int _level = (int)ExlDataMgr.Fund.GetFieldByRowAndNum(i, ExlField_Fund.Id);
				
				if (! Singleton<Game>.Instance._FundLevel.Contains(_level)
				    && Game.ClientRoleInfo.role_level >= _level)
				{
					tmpCount++;
				}
			}
			// The count feeds the badge through ActivityBadgeChange at the end of the method.
			Singleton<Game>.Instance.CurFundCount = tmpCount;

			// The loading overlay is closed before the fund panel buttons refresh and the reward
			// display.
			LittleLoading.Close();
			GameObject tmpObj = GameObject.Find("JiJinPanel(Clone)");
			// The panel is found by its instantiated name with the (Clone) suffix that Unity adds
			// to instantiated objects.
			tmpObj.GetComponent<JiJinButtonManager>().RefreshButtons();
			Game.FundReward_bw(data.rewards);
			Game.ActivityBadgeChange();
		}
		
		/// <summary>
		/// 购买成长基金成功
		/// </summary>
		/// <param name="message">Message.</param>
		void S2CBuyGrowFund(Message_bw message)
		{
			// The purchase reply has no body to read; the state it changes is redrawn from data
			// already on the client.
			LittleLoading.Close();

			GameObject  tmpObj = GameObject.Find("JiJinPanel(Clone)");
			// The panel refresh runs only if the fund panel is open; the badge count below is
			// updated either way.
			if(tmpObj != null)
			{
				tmpObj.GetComponent<JiJinButtonManager>().RefreshButtons();
				tmpObj.GetComponent<JiJinButtonManager>().SetTextTipInfo_bw();
			}
			
			// 更新基金标记符
			int tmpCount = 0;
			// Same counting as in S2CGotFundReward: fund rows at or below the role level that are
			// not in _FundLevel.
			for (int i=0; i < ExlDataMgr.Fund.GetRowCount(); i++)
			{
				int level = (int)ExlDataMgr.Fund.GetFieldByRowAndNum(i, ExlField_Fund.Id);
				if (!Singleton<Game>.Instance._FundLevel.Contains(level) && Game.ClientRoleInfo.role_level >= level)
				{
					tmpCount++;
				}
			}
			Singleton<Game>.Instance.CurFundCount = tmpCount;
			Game.ActivityBadgeChange();
		}
		
		
		
		private void HandleTest0Resp(Message_bw message)
		{
		}
		
		private void GodLampResetProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructResetGodLamp tepmData = message.DeSerializeProtocol<socket_struct.S2CStructResetGodLamp>();
			// A reset carries the full lamp state, so money, cooldown and exp are all reapplied,
			// and then the friend manager gets the listed role ids.
			Game.Lamp.DoAchieveMoney((int)tepmData.lamp_info.money);
			Game.Lamp.DoLampLeftTime(tepmData.lamp_info.cdTime);
			Game.Lamp.DoUpdateLampExp(tepmData.lamp_info.exp);
			Singleton<Game>.Instance._FriendMgr.OnFriendResetLamp(tepmData.role_ids.ids);
		}
		
		private void S2cNoticeServerConnId(Message_bw message)
		{
			socket_struct.StructString tempData = message.DeSerializeProtocol<socket_struct.StructString>();
			// The connection id is kept on Game as a string.
			Game._ServerConnId = tempData.value;
		}

		private void GodLampGetBlessedProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructString tmpObj = message.DeSerializeProtocol<socket_struct.StructString>();
			Game.Lamp.DoUpdateLampExp(tmpObj.value);
		}
		
		private void GodLampInfoProcessMsg_bw(Message_bw message)
		{
			// Money is cast from long to int and then applied together with the cooldown and exp,
			// in the same order as the reset handler.
			socket_struct.S2CStructGodLampInfo tmpObj = message.DeSerializeProtocol<socket_struct.S2CStructGodLampInfo>();
			Game.Lamp.DoAchieveMoney((int)tmpObj.money);
			Game.Lamp.DoLampLeftTime(tmpObj.cdTime);
			Game.Lamp.DoUpdateLampExp(tmpObj.exp);
		}

		private void GodLampCDTimeProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructInt tmpObj = message.DeSerializeProtocol<socket_struct.StructInt>();
			Game.Lamp.DoLampLeftTime(tmpObj.value);
		}
		private void GodLampGainMoneyProcessMsg_bw(Message_bw message)
		{
			// Reads no body and passes 0 to the money update.
			Game.Lamp.DoAchieveMoney(0);
		}
		private void GodLampBlessOtherProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructString tmpObj = message.DeSerializeProtocol<socket_struct.StructString>();
			// The friend manager gets the string value, and then the fixed system text is shown.
			Singleton<Game>.Instance._FriendMgr.OnSetGodLampState(tmpObj.value);

			Game.ShowSystemText(GCGameText_bw.GC_Text_9200);

		}

		private void GodLampGainRewardsProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructGodLampRewards tmpObj = message.DeSerializeProtocol<socket_struct.S2CStructGodLampRewards>();
			Game.Lamp.OnGetLampAward(tmpObj.rewards);
		}
		
		private void GodLampAskBlessProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructString tmpObj = message.DeSerializeProtocol<socket_struct.StructString>();
			Game.Lamp.RecGodLampBlessReq(tmpObj.value);
		}
		




		private void AssistantAllInfoProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructAssistantAttr tmpObj = message.DeSerializeProtocol<socket_struct.StructAssistantAttr>();
			// Liveness, the assistant list and the rewards come together and initialize the
			// manager in one call.
			Game.AssistantMgr.InitData(tmpObj.liveness,tmpObj.assistants,tmpObj.rewards);
		}

		
		private void AssistantSingleInfoProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructAssistant tmpObj = message.DeSerializeProtocol<socket_struct.StructAssistant>();
			// A single assistant entry is merged into the list that InitData set up.
			Game.AssistantMgr.UpdataAssistantList(tmpObj);
		}
		
		private void AssistantRewardInfoProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructAssistantReward tmpObj = message.DeSerializeProtocol<socket_struct.S2CStructAssistantReward>();
			Game.AssistantMgr.UpdateAwardList(tmpObj);
		}
		
		private void OnlineHangBeginProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong tmpObj = message.DeSerializeProtocol<socket_struct.StructLong>();
			// The three online-hang messages and the reward message each carry one long and
			// forward it to the matching Game monitor.
			Game.MonitorOnlineHangBegin_bw(tmpObj.value);
		}
		
		private void GainOnlineHangExpProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong tmpObj = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.MonitorOnlineHangGetExp_bw(tmpObj.value);

		}
		
		private void CancelOnlineHangProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong tmpObj = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.MonitorCancelOnlineHang_bw(tmpObj.value);
		}


		private void GainOnlineHangRewardProcessMsg(Message_bw message)
		{
			socket_struct.StructLong tmpObj = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.MonitorGainOnlineHangReward(tmpObj.value);
		}

		private void CreateTradeUnionProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructCreateTradeUnionResp resp = message.DeSerializeProtocol<socket_struct.S2CStructCreateTradeUnionResp>();
			// Only the tradeUnion field of the reply is used.
			Game.TradeUnionMgr.DoCreateTradeUnion(resp.tradeUnion);
		}

		/// <summary>
		/// 公会数据初始化
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionInitProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructTradeUnion tradeUnion = message.DeSerializeProtocol<socket_struct.StructTradeUnion>();
			Game.TradeUnionMgr.DoInitTradeUnion(tradeUnion);
		}

		/// <summary>
		/// 公会列表
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionListProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionList resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionList>();
			Game.TradeUnionMgr.DoUpdateTradeUnionList(resp.tradeUnions);
		}

		/// <summary>
		/// 解散公会
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionDismissProcessMsg_bw(Message_bw message)
		{
			// Dismissal carries no body and reuses the quit path with the local role id, so it is
			// handled as the local player leaving.
			Game.TradeUnionMgr.DoTradeUnionQuitSuccess(Game.ClientRoleInfo.role_id);
		}

		/// <summary>
		/// 申请加入公会成功
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionApplySuccessProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionApplySuccess resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionApplySuccess>();
			// The guild id and the flag from the reply are forwarded together.
			Game.TradeUnionMgr.DoApplyTradeUnionSuccess(resp.tradeId,resp.flag);
		}

		/// <summary>
		/// 拒绝入会
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionRefuseApplyProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionDelApplyResp resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionDelApplyResp>();
			Game.TradeUnionMgr.DoTradeUnionRefuseApply(resp.roleId);
		}

		/// <summary>
		/// 退出公会
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionQuitProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructQuitTradeUnion resp = message.DeSerializeProtocol<socket_struct.S2CStructQuitTradeUnion>();
			// The quitting role id comes from the message, so it can refer to another member as
			// well as the local player.
			Game.TradeUnionMgr.DoTradeUnionQuitSuccess(resp.roleId);
		}

		/// <summary>
		/// 公会邀请
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionInviteProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructInviteTradeUnion resp = message.DeSerializeProtocol<socket_struct.S2CStructInviteTradeUnion>();
			// The inviter name, guild id and guild name are passed for the invitation prompt.
			Game.TradeUnionMgr.DoTradeUnionInvite(resp.roleName,resp.tradeId,resp.tradeName);
		}

		/// <summary>
		/// 公会拒绝邀请
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionRefuseInviteProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionRefuseInvite resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionRefuseInvite>();
		}

		/// <summary>
		/// 公会贡献度
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionContributionProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.TradeUnionMgr.DoTradeUnionContributionUpdate(resp.value);
		}

		/// <summary>
		/// 邀请加入公会成功
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionInviteSuccessProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionExamineResp resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionExamineResp>();
			Game.TradeUnionMgr.DoTradeUnionInviteSuccess(resp.member);
		}

		/// <summary>
		/// 踢出公会
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionKickOutProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionKickRole resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionKickRole>();
			// Both the role that kicked and the kicked role are passed, so the manager can tell
			// who acted on whom.
			Game.TradeUnionMgr.DoTradeUnionKickSuccess(resp.roleId,resp.kickedRoleId);
		}

		/// <summary>
		/// 更新公告
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionNoticeProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionUpdateNotice resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionUpdateNotice>();
			// The notice text and the name of the role that changed it are passed together.
			Game.TradeUnionMgr.DoTradeUnionUpdateNotice(resp.notice,resp.roleName);
		}

		/// <summary>
		/// 成员贡献度
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionMemberContributionUpdateProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.TradeUnionMgr.DoTradeUnionMemberContributionUpdate(resp.value);
		}
		
		/// <summary>
		/// 每日成员剩下贡献度
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionMemberLeftContributionProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.TradeUnionMgr.DoTradeUnionMemberLeftContributionUpdate(resp.value);
		}

		/// <summary>
		/// 添加公会成员
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionAffirmApplyProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionExamineResp resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionExamineResp>();
			Game.TradeUnionMgr.DoTradeUnionAffirmApply(resp.member);
		}

		/// <summary>
		/// 申请列表
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionApplyListProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CStructTradeUnionApplyList resp = message.DeSerializeProtocol<socket_struct.S2CStructTradeUnionApplyList>();
			Game.TradeUnionMgr.DoTradeUnionApplyList(resp.applies);
		}

		/// <summary>
		/// 禁止公会开进度buff
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionPunishBuffProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructInt limitTime = message.DeSerializeProtocol<socket_struct.StructInt>();
			// The limit time is passed as an int.
			Game.TradeUnionMgr.DoTradeUnionBuffLimit(limitTime.value);
		}

		/// <summary>
		/// 一次神谕上交奖励
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionDivineRewardProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructRewardList resp = message.DeSerializeProtocol<socket_struct.StructRewardList>();
			Game.TradeUnionMgr.DoTradeUnionDivineRewardUpdate(resp.rewards);
		}

		/// <summary>
		/// 神谕上交的物品信息
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionDivineInfoProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLongs resp = message.DeSerializeProtocol<socket_struct.StructLongs>();
			// The ids of the submitted items are passed as longs.
			Game.TradeUnionMgr.DoTradeUnionDivineInfoUpdate(resp.ids);
		}
		
		/// <summary>
		/// 神谕记录
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionDivineLogProcessMsg_bw(Message_bw message)
		{
			socket_struct.S2CDivineLogList resp = message.DeSerializeProtocol<socket_struct.S2CDivineLogList>();
			Game.TradeUnionMgr.DoTradeUnionDivineLogUpdate(resp.logs);
		}

		private void TradeUnionMallListProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructItemCountList resp = message.DeSerializeProtocol<socket_struct.StructItemCountList>();
			Game.TradeUnionMgr.DoTradeUnionMallListUpdate(resp.itemList);
		}

		private void TradeUnionMallItemProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructItemCount resp = message.DeSerializeProtocol<socket_struct.StructItemCount>();
			Game.TradeUnionMgr.DoTradeUnionMallItemUpdate(resp);
		}

		/// <summary>
		/// 公会技能列表
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionSkillListProcessMsg_bw(Message_bw message)
		{
			// Skill ids arrive as longs and are copied into a new int list in the same order
			// before the update call.
			socket_struct.StructLongs resp = message.DeSerializeProtocol<socket_struct.StructLongs>();
			List<int> idList = new List<int>();
			foreach (long id in resp.ids)
			{
				idList.Add((int)id);
			}
			Game.TradeUnionMgr.DoTradeUnionSkillListUpdate(idList);
		}

		/// <summary>
		/// 公会成员Duty修改
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionChangeDutyProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructKeyValue resp = message.DeSerializeProtocol<socket_struct.StructKeyValue>();
			// The key is passed as is and the value is cast to int for the new duty.
			Game.TradeUnionMgr.DoTradeUnionChangeDutySuccess(resp.key, (int)resp.value);
		}

		/// <summary>
		/// 公会更新经验
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionUpdateExpProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
			Game.TradeUnionMgr.DoTradeUnionUpdateExp(resp.value);
		}
		
		/// <summary>
		/// 公会更新等级
		/// </summary>
		/// <param name="message"></param>
		private void TradeUnionUpdateLevelProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
			// The level is cast from long to int.
			Game.TradeUnionMgr.DoTradeUnionUpdateLevel((int)resp.value);
		}

		/// <summary>
		/// 创建角色返回的SessionID
		/// </summary>
		/// <param name="message"></param>
		private void CreateSessionSuccessProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
			// A session value of zero or below stops here, so no server-time request or
			// authentication is sent.
			if(resp.value <= 0) return;
			// The session is stored before the server-time request and the auth message so that
			// both can use it.
			Singleton<Game>.Instance.CInfo.Session = resp.value;
			Singleton<Game>.Instance.CInfo.ServerTime.TransmitGetServerTime_bw();

			GameSendMsg.TransmitAuth_bw();
		}

		private void AccountPassportProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong tmpObj = message.DeSerializeProtocol<socket_struct.StructLong>();
			// Authentication is sent again; the deserialized value is not used.
			GameSendMsg.TransmitAuth_bw();
		}

		private void GainLoginServerAddressProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructString tmpObj = message.DeSerializeProtocol<socket_struct.StructString>();
			// An empty or null address string stops here, and the login IP and port stay as they
			// were.
			if(string.IsNullOrEmpty(tmpObj.value)) return;
			int tmpType = GameDataLoaderConfig_bw.GetLoginServer;
			// Expected shape: hosts joined by '|' before a single ':' and the port after it.
			// Example: "hostA|hostB:9000" gives "hostA|hostB" and "9000"; with GetLoginServer 0
			// the IP is hostA, otherwise hostB, and the port is 9000.
			string[] addressInfoArr = tmpObj.value.Split(':');
			if(null != addressInfoArr && addressInfoArr.Length == 2)
			{
				string[] tmpAddressArr = addressInfoArr[0].Split('|');
				// With fewer than two '|'-separated hosts the IP is left as it was, but the port
				// is still set.
				if(null != tmpAddressArr && tmpAddressArr.Length >= 2)
				{
					if(GameDataLoaderConfig_bw.GetLoginServer == 0)
					{
						GameIpConfig_bw.LoginServerIp = tmpAddressArr[0];
					}
					else
					{
						GameIpConfig_bw.LoginServerIp = tmpAddressArr[1];
					}
				}
				// Convert.ToUInt16 throws on non-numeric text or a value above 65535, and then
				// MonitorGetLoginIp_bw is not raised.
				GameIpConfig_bw.LoginServerPort = Convert.ToUInt16(addressInfoArr[1]);
				Game.MonitorGetLoginIp_bw();
			}
		}
		
		private void LoginGameProcessMsg_bw(Message_bw message)
		{
			// The machine name is sent before the login reply is read.
			GameSendMsg.SendMachineName();
			socket_struct.S2CStructLogined logined = message.DeSerializeProtocol<socket_struct.S2CStructLogined>();
			// The login-elsewhere flag is cleared and the secret key and access token are stored
			// before the gate list is handed to the monitor.
			Game._IsLoginOtherPlace = false;
			Game._SecretKey = logined.secret_key;
			Game._AccessToken = logined.access_token;
			Game.MonitorGainGateList_bw(logined.userId,logined.token,logined.otherId,logined.gates);
			// Plugin application data is initialized only when the configured Platform value is 2.
			int iPlatform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
			if(iPlatform == 2)
			{
				Singleton<PluginMgr>.Instance.InitApplicationData();
			}
		}
		
		private void GetServerListResp(Message_bw message)
		{
			socket_struct.S2CStructGates gates = message.DeSerializeProtocol<socket_struct.S2CStructGates>();
			Game.MonitorGetServerList(gates.gates);
		}
		
		private void CreateRoleDataProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructRoleSchema roleSchema = message.DeSerializeProtocol<socket_struct.StructRoleSchema>();
			// The new role is appended to the role list before the per-server role count is
			// raised.
			Game.RoleDataList.Add(roleSchema);

			// PlayerPrefs.GetInt returns 0 when CurrServerId has never been stored, so then only
			// gates with id 0 can match.
			int curServerId = PlayerPrefs.GetInt("CurrServerId");
			for(int i = 0; i < Singleton<Game>.Instance._GateInfoList.Count; i++)
			{
				if(Singleton<Game>.Instance._GateInfoList[i].gate_id == curServerId)
				{
					for(int j = 0; j < Singleton<Game>.Instance._GateInfoList[i].servers.Count; j++)
					{
						// server_ip is split at ':' with empty parts removed, and only a host:port
						// pair is used. Example: "host:7000" gives "host", which is compared with
						// the current logic server IP.
						string[] tmpIpPort = Singleton<Game>.Instance._GateInfoList[i].servers[j].server_ip.Split(new char[]{':'},StringSplitOptions.RemoveEmptyEntries);
						if(null != tmpIpPort && tmpIpPort.Length == 2)
						{
							string tmpStr = tmpIpPort[0];
							if(tmpStr == GameIpConfig_bw.LogicServerIP)
							{
								// Adds 1 to the role count of the first matching server in that
								// gate; break ends only the inner loop, so another gate with the
								// same id is still searched.
								Singleton<Game>.Instance._GateInfoList[i].servers[j].roles += 1;
								break;
							}
						}
					}
				}
			}
			// The new role id is stored as an int under lastRoleId, and then the enter-game
			// request is sent for it.
			PlayerPrefs.SetInt("lastRoleId",(int)roleSchema.role_id);
			GameSendMsg.TransmitEnterGame_bw(roleSchema.role_id);
			// The loading overlay opens after the enter-game request has been sent.
			LittleLoading.Open(25f, true);
		}
		
		private void DeleteRoleDataProcessMsg_bw(Message_bw message)
		{
			socket_struct.StructLong roleInfo = message.DeSerializeProtocol<socket_struct.StructLong>();
			// Removes only the first role whose id matches; if none matches the list is unchanged,
			// but the update and the count decrement still run.
			for(int i = 0; i < Game.RoleDataList.Count; i++)
			{
				socket_struct.StructRoleSchema roleSchema = Game.RoleDataList[i];
				if(roleSchema.role_id == roleInfo.value)
				{
					Game.RoleDataList.RemoveAt(i);
					break;
				}
			}
			// The role list view is refreshed before the server counts are adjusted.
			Game.MonitorUpdateRoleList_bw(false);

			int curServerId = PlayerPrefs.GetInt("CurrServerId");
			for(int i = 0; i < Singleton<Game>.Instance._GateInfoList.Count; i++)
			{
				if(Singleton<Game>.Instance._GateInfoList[i].gate_id == curServerId)
				{
					for(int j = 0; j < Singleton<Game>.Instance._GateInfoList[i].servers.Count; j++)
					{
						string[] tmpIpPort = Singleton<Game>.Instance._GateInfoList[i].servers[j].server_ip.Split(new char[]{':'},StringSplitOptions.RemoveEmptyEntries);
						if(null != tmpIpPort && tmpIpPort.Length == 2)
						{
							string tmpStr = tmpIpPort[0];
							if(tmpStr == GameIpConfig_bw.LogicServerIP)
							{
								// Takes 1 off the first matching server's role count, and return
								// ends the whole method, so at most one server is decremented,
								// unlike creation, where break allows a match in another gate too.
								Singleton<Game>.Instance._GateInfoList[i].servers[j].roles -= 1;
								return;
							}
						}
					}
				}
			}
		}
}
