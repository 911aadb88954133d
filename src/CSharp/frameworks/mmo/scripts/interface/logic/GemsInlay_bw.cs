/*
 * Fills the gem inlay page's item slots with bag items found by LookUpItemByFunction_bw(2, 507).
 * While enabled, it also listens to the game's item tooltip event.
 */
using System.Collections;
using UnityEngine;


public class GemsInlay_bw : MonoBehaviour
{
	/// <summary>
	/// The tooltip path constant is public, but nothing in this class reads it.
	/// </summary>
	public const string _ToolTipsPrefab = "PrefabN/UI/Tips/InfoTipsPanel_bw";
	public int _Index;//在宝石镶嵌界面的下标
	
	public GameObject _Parent;

	/// <summary>
	/// The slots are collected once in Start from _Parent's children and filled in that order.
	/// Until then the list is null and InitPage_bw does nothing.
	/// </summary>
	private GemItemPlus_bw[] _GemItemList = null;			//宝石镶嵌背包顺序转换
	private GameObject _ToolTips = null;					//tips预置
	public string _ClickMsgStr = "RefreshGemEquip";

	
	private void InitPage_bw()
	{
		if (_GemItemList == null) { return; }
		// Items are assigned by their position in the returned list. Slots after the last item
		// keep whatever they held before.
		ArrayList ar = Game.StockTake.LookUpItemByFunction_bw(2, 507);
		if (ar != null)
		{
			int index = 0;
			foreach(ClientItem item in ar)
			{
				_GemItemList[index].SetItem_bw(item);
				index++;
			}
		}
	}



	//tips制作与显示
	void ItemTipsDelegate(GameObject parent, ClientItemSeed item, Vector3 postion, float offset)
	{
		// While _ToolTips is null, tooltip events are ignored.
		if (_ToolTips == null) { return; }
		if (_ToolTips != null)
		{
			// 恢复之前失活的物品栏道具tips状态
			_ToolTips.SetActiveRecursively(true);
			// AddInstanceChild's result replaces _ToolTips, so a later call copies this instance
			// and not the earlier object.
			_ToolTips = NGUITools.AddInstanceChild(parent, _ToolTips);

			ToolTipsMgr_bw tips = _ToolTips.GetComponent<ToolTipsMgr_bw>();
			tips.InitData_bw();//tips属性初始化
			tips.OnInitItemToolTips_bw(item, postion, offset);
			this.gameObject.SendMessage(_ClickMsgStr, SendMessageOptions.DontRequireReceiver);
			OnlyDestroyWhenTouchSelf_bw destory = _ToolTips.GetComponent<OnlyDestroyWhenTouchSelf_bw>();
			destory.InitData_bw(this.transform);
		}
	}

	private void InitData_bw()
	{
		_GemItemList = _Parent.GetComponentsInChildren<GemItemPlus_bw>();
	}

	void OnDisable()
	{
		 Singleton<Game>.Instance.ItemTipsEvt -= ItemTipsDelegate;
	}

	/// <summary>
	/// On first activation OnEnable runs before Start, so this InitPage_bw call finds no slot list.
	/// Start fills the page, and later enables refresh it.
	/// </summary>
	void OnEnable()
	{
        Singleton<Game>.Instance.ItemTipsEvt += ItemTipsDelegate;
		InitPage_bw();
	}

	void Start()
	{
		InitData_bw();
		InitPage_bw();
	}

}
