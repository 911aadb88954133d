/*
 * Runs the gem compose page: choosing a gem fills up to three material slots and previews the gem
 * it composes into, and the compose button asks the server to merge them. Slot contents live in
 * Game.JewelMgr rather than in this component, so OnEnable redraws them, and every slot change
 * also updates the matching GemItemPlus_bw widget. In the Stone table, a row whose FatherId equals
 * a gem's ID names that gem's next level. MergeJewelEvt triggers OnMergeGem_bw, which clears the
 * slots and plays the effect.
 */
using UnityEngine;


public class ComposePageMgr_bw : MonoBehaviour
{
	public GemItemPlus_bw _GemItemPlus1;

	public GemItemPlus_bw _GemItemPlus2;

	public GemItemPlus_bw _GemItemPlus3;

	public GemItemPlus_bw _ComposeGemItem;

	private Color INOFCOLOR = new Color(0.90588236f, 0.74509805f, 0.57254905f, 1f);

	/// <summary>
	/// Instantiates the effect from Resources under the result slot's parent, at the slot's local
	/// position and unit scale, so it plays over the result icon.
	/// </summary>
	public void PlayEffectAnimation_bw()
	{
		GameObject effectPrefab = (GameObject)Resources.Load("PrefabN/UI/StrongUI/StrongEffect_bw", typeof(GameObject));
		Transform prefabTransform = effectPrefab.transform;
		GameObject effect = (GameObject)GameObject.Instantiate(effectPrefab, prefabTransform.position, prefabTransform.rotation);
		effect.transform.parent = this._ComposeGemItem.gameObject.transform.parent;
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.transform.localPosition = this._ComposeGemItem.transform.localPosition;
	}

	/// <summary>
	/// The material slots are filled before the result is looked up, and the result widget is
	/// updated even when there is no result, in which case it receives null.
	/// </summary>
	public void GemCompose_bw(ClientItem item)
	{
		this.SetCompseMaterialItem(item);
		Game.JewelMgr.ComposeItem = this.GetComposeGemItem_bw(item);
		if (Game.JewelMgr.ComposeItem != null)
		{
			Game.JewelMgr.ComposeItem.GemMutable.ToolTipType = Enum_Jewel_ToolTip.Enum_JewelTT_FormJewel;
		}
		this._ComposeGemItem.SetItemProtoInfo_bw(Game.JewelMgr.ComposeItem);
		this.SetComposeGemInfo_bw(Game.JewelMgr.ComposeItem);
	}

	/// <summary>
	/// Returns a new item for the first Stone row whose FatherId equals the gem's ID, or null if no
	/// row matches. Example: a row with FatherId 101 and ID 102 turns gem 101 into item 102.
	/// </summary>
	public ClientItem GetComposeGemItem_bw(ClientItem item)
	{
		ClientItem composeItem = null;
		for (int i = 0; i < ExlDataMgr.Stone.GetRowCount(); i++)
		{
			ExlRow_bw rowByNum = ExlDataMgr.Stone.GetRowByNum(i);
			if (rowByNum != null)
			{
				int fatherId = (int)rowByNum.GetRowField(ExlField_Stone.FatherId);
				int stoneId = (int)rowByNum.GetRowField(ExlField_Stone.ID);
				if (fatherId == item.GetItemID_bw())
				{
					composeItem = new ClientItem();
					composeItem.Init(stoneId, 0, 0, string.Empty, true);
					break;
				}
			}
		}
		return composeItem;
	}

	public void OnMergeGem_bw()
	{
		Game.JewelMgr.ComposeItem1 = null;
		Game.JewelMgr.ComposeItem2 = null;
		Game.JewelMgr.ComposeItem3 = null;
		this._GemItemPlus1.SetItemInfo_bw(Game.JewelMgr.ComposeItem1);
		this._GemItemPlus2.SetItemInfo_bw(Game.JewelMgr.ComposeItem2);
		this._GemItemPlus3.SetItemInfo_bw(Game.JewelMgr.ComposeItem3);
		this.PlayEffectAnimation_bw();
	}

	/// <summary>
	/// Needs all three slots filled with the same item ID and a gem below the top level; otherwise
	/// it shows the matching system text. Only slot 1's _ItemID is sent, with mode 0, and the slots
	/// are cleared without waiting for the reply.
	/// </summary>
	private void OnCompose_bw()
	{
		ClientItem item1 = Game.JewelMgr.ComposeItem1;
		ClientItem item2 = Game.JewelMgr.ComposeItem2;
		ClientItem item3 = Game.JewelMgr.ComposeItem3;
		if (item1 != null && item2 != null && item3 != null)
		{
			if (item1.GetItemID_bw() == item2.GetItemID_bw() && item2.GetItemID_bw() == item3.GetItemID_bw())
			{
				if (this.isMaxGemLevel(item1.GetItemID_bw()))
				{
					Game.ShowSystemText(GCGameText_bw.GC_Text_8021, new object[0]);
				}
				else
				{
					GameSendMsg.GameGemMerge_bw(Game.JewelMgr.ComposeItem1._ItemID, 0);
					Game.JewelMgr.ComposeItem1 = null;
					Game.JewelMgr.ComposeItem2 = null;
					Game.JewelMgr.ComposeItem3 = null;
					this._GemItemPlus1.SetItemProtoInfo_bw(Game.JewelMgr.ComposeItem1);
					this._GemItemPlus2.SetItemProtoInfo_bw(Game.JewelMgr.ComposeItem2);
					this._GemItemPlus3.SetItemProtoInfo_bw(Game.JewelMgr.ComposeItem3);
				}
			}
			else
			{
				Game.ShowSystemText(GCGameText_bw.GC_Text_8022, new object[0]);
			}
		}
		else
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_1104, new object[0]);
		}
	}

	/// <summary>
	/// Sends mode 1 with a zero item; no slot is read or cleared.
	/// </summary>
	private void OnAutoCompose_bw()
	{
		GameSendMsg.GameGemMerge_bw(0L, 1);
	}

	/// <summary>
	/// True when no Stone row names this ID as FatherId, so an empty table also reports the top
	/// level.
	/// </summary>
	private bool isMaxGemLevel(int id)
	{
		bool result = true;
		for (int i = 0; i < ExlDataMgr.Stone.GetRowCount(); i++)
		{
			ExlRow_bw rowByNum = ExlDataMgr.Stone.GetRowByNum(i);
			if (rowByNum != null)
			{
				int fatherId = (int)rowByNum.GetRowField(ExlField_Stone.FatherId);
				if (fatherId == id)
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	public void SetComposeGemInfo_bw(ClientItem item)
	{
		if (item == null)
		{
			return;
		}
		if (item.GemConst != null)
		{
			int buff = (int)item.GemConst.GetExlRowField(ExlField_Stone.Buff[0]);
			int buffParamField = ExlField_Stone.BuffParam[0, 0];
		}
	}

	/// <summary>
	/// Every filled slot holds one shared clone whose _QualityValue is set to 1. If slot 1 holds
	/// the same item ID under a different _ItemID and slots 2 and 3 are empty, the clone fills
	/// slots 2 and 3. Otherwise all slots are cleared and the original _QualityValue sets how many
	/// are refilled: 1 fills slot 1, 2 fills slots 1 and 2, 3 or more fills all three, and below 1
	/// fills none.
	/// </summary>
	public void SetCompseMaterialItem(ClientItem item)
	{
		ClientItem materialItem = item.Clone_bw();
		materialItem._QualityValue = 1;
		materialItem.GemMutable.ToolTipType = Enum_Jewel_ToolTip.Enum_JewelTT_FormJewel;
		if (Game.JewelMgr.ComposeItem1 != null && Game.JewelMgr.ComposeItem2 == null && Game.JewelMgr.ComposeItem3 == null && Game.JewelMgr.ComposeItem1._ItemID != item._ItemID && Game.JewelMgr.ComposeItem1.GetItemID_bw() == item.GetItemID_bw())
		{
			Game.JewelMgr.ComposeItem2 = materialItem;
			this._GemItemPlus2.SetItemProtoInfo_bw(materialItem);
			Game.JewelMgr.ComposeItem3 = materialItem;
			this._GemItemPlus3.SetItemProtoInfo_bw(materialItem);
		}
		else
		{
			this._GemItemPlus1.SetItemInfo_bw(null);
			this._GemItemPlus2.SetItemInfo_bw(null);
			this._GemItemPlus3.SetItemInfo_bw(null);
			Game.JewelMgr.ComposeItem1 = null;
			Game.JewelMgr.ComposeItem2 = null;
			Game.JewelMgr.ComposeItem3 = null;
			if (item._QualityValue == 1)
			{
				Game.JewelMgr.ComposeItem1 = materialItem;
				this._GemItemPlus1.SetItemProtoInfo_bw(materialItem);
			}
			else if (item._QualityValue == 2)
			{
				Game.JewelMgr.ComposeItem1 = materialItem;
				this._GemItemPlus1.SetItemProtoInfo_bw(materialItem);
				Game.JewelMgr.ComposeItem2 = materialItem;
				this._GemItemPlus2.SetItemProtoInfo_bw(materialItem);
			}
			else if (item._QualityValue >= 3)
			{
				this._GemItemPlus1.SetItemProtoInfo_bw(materialItem);
				this._GemItemPlus2.SetItemProtoInfo_bw(materialItem);
				this._GemItemPlus3.SetItemProtoInfo_bw(materialItem);
				Game.JewelMgr.ComposeItem1 = materialItem;
				Game.JewelMgr.ComposeItem2 = materialItem;
				Game.JewelMgr.ComposeItem3 = materialItem;
			}
		}
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.MergeJewelEvt -= this.OnMergeGem_bw;
	}

	/// <summary>
	/// Subscribes to MergeJewelEvt, then redraws all four widgets from Game.JewelMgr so that state
	/// kept while the page was hidden reappears.
	/// </summary>
	private void OnEnable()
	{
		Singleton<Game>.Instance.MergeJewelEvt += this.OnMergeGem_bw;
		this._GemItemPlus1.SetItemInfo_bw(Game.JewelMgr.ComposeItem1);
		this._GemItemPlus2.SetItemInfo_bw(Game.JewelMgr.ComposeItem2);
		this._GemItemPlus3.SetItemInfo_bw(Game.JewelMgr.ComposeItem3);
		this._ComposeGemItem.SetItemInfo_bw(Game.JewelMgr.ComposeItem);
	}
}
