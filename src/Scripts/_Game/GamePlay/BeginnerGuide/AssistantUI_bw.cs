/*
 * Shows the assistant list and liveness value held by Game.AssistantMgr and sends find and award
 * requests to the server. Start subscribes to the manager's list-refresh and award-success events,
 * then asks for the full list. OnDestroy removes the same two handlers. Each refresh rebuilds the
 * grid with one HelperItemInfo per entry and passes this GameObject to the item as its target.
 */
using UnityEngine;
using socket_struct;

/// <summary>
/// 活跃度助手界面: 打开时向服务器要协助列表, 每项用一个 HelperItemInfo 显示进度; 选一项找回(SendAssistantFind),
/// 领奖按钮领取已达到活跃度的下一档奖励(SendAssistantGetAward), 领到后显示这一档
/// </summary>
public class AssistantUI_bw : MonoBehaviour
{
	public UIGrid _Grid;
	public GameObject _ItemPrefab;
	public UILabel _LivenessLbl;	// 活跃度
	public UILabel _AwardLbl;		// 领到的奖励

	void Start()
	{
		Game.AssistantMgr.RefreshAssistantList += OnRefreshList;
		Game.AssistantMgr.GetAssistantAwardSuccess += OnGetAward;
		// The request goes out after both subscriptions, so the reply's refresh event has a
		// handler when it arrives.
		GameSendMsg.SendAssistantAll();
	}

	void OnDestroy()
	{
		Game.AssistantMgr.RefreshAssistantList -= OnRefreshList;
		Game.AssistantMgr.GetAssistantAwardSuccess -= OnGetAward;
	}

	void OnRefreshList()
	{
		_LivenessLbl.text = Game.AssistantMgr.liveness.ToString();
		// Old rows are removed at once rather than deferred, so the Reposition below lays out only
		// the current entries.
		NGUITools.RemoveChildImmediate(_Grid.transform);
		foreach (StructAssistant assistant in Game.AssistantMgr.assistantList)
		{
			// assistant.type serves both as the Assistant table row index and as the id handed to
			// the item.
			ExlRow_bw row = ExlDataMgr.Assistant.GetRowByIndex(assistant.type);
			GameObject go = NGUITools.AddChild(_Grid.gameObject, _ItemPrefab);
			go.GetComponent<HelperItemInfo>().InitData(assistant.type, row.GetRowField(ExlField_Assistant.Function).ToString(),
				assistant.used, assistant.max, "+" + row.GetRowField(ExlField_Assistant.Assistant), row.GetRowField(ExlField_Assistant.ButtonName).ToString(),
				assistant.can_find, gameObject);
		}
		_Grid.Reposition();
	}

	// 找回一项
	void OnSelectAssistant(int id)
	{
		GameSendMsg.SendAssistantFind(id);
	}

	// 领取已达到活跃度的下一档奖励
	void OnAwardClick()
	{
		// Rewards are checked in list order. The first tier that is unclaimed (is_reward 0) and
		// whose Liveness threshold is met gets claimed, and the return allows one request per
		// click. Example: liveness 45 with tiers 30 claimed, 40 unclaimed and 60 unclaimed sends
		// tier 40's id.
		foreach (StructAssistantReward award in Game.AssistantMgr.assistantAwardList)
		{
			int liveness = (int)ExlDataMgr.AssistantReward.GetField(award.id, ExlField_AssistantReward.Liveness);
			if (award.is_reward == 0 && Game.AssistantMgr.liveness >= liveness)
			{
				GameSendMsg.SendAssistantGetAward(award.id);
				return;
			}
		}
	}

	void OnGetAward(int typeId)
	{
		// typeId is read as an AssistantReward row id, and the label shows that tier's Liveness
		// value followed by a localized text.
		_AwardLbl.text = ExlDataMgr.AssistantReward.GetField(typeId, ExlField_AssistantReward.Liveness) + " " + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029);
	}
}
