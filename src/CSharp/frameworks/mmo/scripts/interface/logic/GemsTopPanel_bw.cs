/*
 * Shows the gem sockets and gem attributes of the equipment whose id is in
 * Game.JewelMgr.CurEqipItemID. RefreshGemData_bw reads that id and rebuilds the display. It runs
 * when the panel is enabled, after a lay-in request, and when a weapon entry sends the message of
 * the same name. SelectGemItem_bw clears every socket and fills them again only for items in
 * certain containers. For each slot, SetGemItem_bw closes the socket, opens it if it was opened,
 * and shows its gem. While enabled, the panel listens to four jewel events: a hole being made
 * opens one socket, a gem being embedded or removed refreshes the sockets, and embedding also
 * plays an effect.
 */
using UnityEngine;

public class GemsTopPanel_bw : MonoBehaviour
{
	public UIPageSliderMgr_bw _WeaponPageMgr;	// 当前选择背包的可用武器
    public GemItemPlus_bw _WeaponItemInfo;		// 当前选择孔装备的信息显示
	public GemsDataInSlot_bw[] _GemItemList;	// 对应AddGems、OpenBag_bw的功能

    public UITexture _Tex;
    public int _TexDepth;
	public UILabel _DescLabel;
	public GameObject _AttrGrid;
	
	public GameObject _InlayStoneAttrPrefab;

	public InlayStoneAttr_bw[] _InlayStoneList;

	public UILabel _RestoreLabel;  // 一键镶嵌文本
	
	/// <summary>
	/// Starts an async load of the ShopMall scene and sets the mall button key to "hot_Bt".
	/// </summary>
	void ClickMallGem(){
		
		Singleton<Game>.Instance.LoadSceneLevelAsync_bw("ShopMall",GameClientStatus_bw.E_CS_FeatureSystem);
        Game.MallActivityMgr.clickMallBtn = "hot_Bt";
		
	}

	public void OnGemLayIn_bw(ClientItem item)
	{

        ClientItem tempItem = null;
        Game.ItemPublican.LocateItemData_bw(Game.JewelMgr.CurEqipItemID, out tempItem);
        if (item != null && tempItem != null)
		{
			// The gem goes into the first opened, empty socket. If no such socket exists, system
			// text 8004 is shown and no request is sent.
			int nIndex = GetEquipOpenSlotNum_bw (tempItem);
			if (nIndex != -1) 
				GameSendMsg.GameGemEmbed_bw(Game.JewelMgr.CurEqipItemID, item._ItemID, nIndex);
            else
               Game.ShowSystemText(GCGameText_bw.GC_Text_8004);
		}
        // Text 8018 is shown when the current equipment cannot be found. The display is refreshed
        // in every case, even when no request was sent.
        if(tempItem == null)
             Game.ShowSystemText(GCGameText_bw.GC_Text_8018);
        RefreshGemData_bw();
	}

	private int GetEquipOpenSlotNum_bw(ClientItem item)
	{
		int nIndex = -1;
		// Slots are checked in array order, and the slot's own _SlotID is returned, not the loop
		// index. For example, with slots {gem 5, opened}, {empty, closed} and {empty, opened,
		// SlotID 2}, the result is 2.
		for (int i = 0; i < item.Mutable.Slots.Length; ++i)
		{
			if((item.Mutable.Slots[i]._ItemID == 0) && (item.Mutable.Slots[i]._HasBeOpened))
			{
				nIndex = item.Mutable.Slots[i]._SlotID;
				break;
			}
		}
		return nIndex;
	}



	/// <summary>
	/// A prototype ClientItem is built from the gem's item id only. AttrIndex picks the attribute
	/// row, which is then activated and filled.
	/// </summary>
	public void SetStoneAttr_bw(int itemId, int AttrIndex)
	{
		ClientItem data = new ClientItem();	
		data.Init(itemId, 0, 0, string.Empty, true);
        _InlayStoneList[AttrIndex].gameObject.SetActiveRecursively(true);
		_InlayStoneList[AttrIndex].SetStoneAttr_bw(data);
	}

	/// <summary>
	/// 初始化宝石显示list
	/// </summary>
	public void InitGemAttrList_bw()
	{
		foreach(InlayStoneAttr_bw stone in _InlayStoneList)
        {
            stone.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Attribute rows are indexed by position in the array, while sockets are indexed by _SlotID.
	/// Only slots holding a gem fill a row.
	/// </summary>
	public void SetGemItem_bw(SLOT_STR_INFO_OBJ[] slots)
	{
		// 原型
        for (int i = 0; i < slots.Length; ++i)
		{
			SetGemItem_bw(slots[i]);
            if(slots[i]._ItemID > 0)
                SetStoneAttr_bw(slots[i]._ItemID, i);
		}
        //AttrGrid的对象中做了更改而已
        _AttrGrid.GetComponent<UIGrid>().Reposition();
	}

	public  void SetGemItem_bw(SLOT_STR_INFO_OBJ st)
	{
		// Closing first makes any socket that was never opened show the locked image. An opened
		// socket then replaces it with the opened image and, if it holds a gem, with that gem.
		_GemItemList[st._SlotID].Close_bw();
		if (st._HasBeOpened)
		{
			_GemItemList[st._SlotID].Open_bw();
			if (st._ItemID > 0)
			{
				ClientItem item = new ClientItem();
				item.Init(st._ItemID, 0, 0, string.Empty, true);

				// The gem prototype is marked with the FormMat tooltip type before the socket
				// displays it.
				item.GemMutable.ToolTipType = Enum_Jewel_ToolTip.Enum_JewelTT_FormMat;
				_GemItemList[st._SlotID].SetItemProtoInfo_bw(item);
			}
		}
	}

	// 开始播放镶嵌特效
	public void PlayEffectAnimation_bw()
	{
		// The effect is created only if the equipment display has an ItemInfoData_bw child.
		ItemInfoData_bw bw = _WeaponItemInfo.gameObject.GetComponentInChildren<ItemInfoData_bw>();
		if (bw != null)
		{
			GameObject prefab = (GameObject)Resources.Load("PrefabN/UI/StrongUI/StrongEffect_bw",typeof(GameObject));
			Transform t = prefab.transform;
			GameObject obj = (GameObject)GameObject.Instantiate(prefab, t.position, t.rotation);
			obj.transform.parent = bw.gameObject.transform.parent;
			// The effect takes the icon's local x and y and sits 5 units lower on z, under the
			// same parent.
			obj.transform.localPosition = new Vector3(bw.transform.localPosition.x,
			                                          bw.transform.localPosition.y,
			                                          bw.transform.localPosition.z - 5);
		}
	}

	private void OnMakeGemSlot_bw(long itemid, int slot)
	{
		ClientItem temp = null;
		Game.ItemPublican.LocateItemData_bw(Game.JewelMgr.CurEqipItemID, out temp);

		// Only a hole made on the equipment currently shown opens the socket. Events for other
		// equipment are ignored.
		if (temp != null && temp._ItemID == itemid)
		{
			_GemItemList[slot].Open_bw();
		}
	}

	private void OnSelectGem_bw(ClientItem item)
	{
		if (item != null)
		{
			ClientItem tempItem = null;
			// The item is looked up again by its id, so the display uses the bag's current data.
			// If it is not found, null is passed and the sockets are just cleared.
			Game.ItemPublican.LocateItemData_bw(item._ItemID, out tempItem);
			SelectGemItem_bw(tempItem);
		}
	}

	private void SelectGemItem_bw(ClientItem item)
	{
        // Every display is cleared first, so an item that is null or not shown leaves empty
        // sockets.
        _WeaponItemInfo.SetItemProtoInfo_bw(null);
		for (int i = 0; i < _GemItemList.Length; ++i)
		{
			_GemItemList[i].SetItemProtoInfo_bw(null);
		}

		bool bIsEquipshow = false;

		if (item != null)
		{
			int bagIndex = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);
			// Only items in container 8 or containers 16 to 23, as returned by StockTakeRule_bw,
			// get their sockets shown.
			if ((bagIndex == 8 || (bagIndex >= 16 && bagIndex <= 23))) 
			{
				bIsEquipshow = true;
			}

		}

        if (item != null && bIsEquipshow)
		{
            // 原型
            ClientItem temp = item.Clone_bw();
            temp.Mutable.LayInType = Enum_Equipment_Pos.Enum_EquipPos_None;
            _WeaponItemInfo.SetItemProtoInfo_bw(temp);
			
			SetGemItem_bw(item.Mutable.Slots);
		}
	}

	private void OnUnloadGem_bw(long eqipid, int slot)
	{
		RefreshGemSlot_bw(eqipid);
	}
	
	private void OnEmbGem_bw(long eqipid, long itemid, int slot)
	{
		RefreshGemSlot_bw(eqipid);
        PlayEffectAnimation_bw();
	}

	/// <summary>
	/// Attribute rows are hidden before the equipment id is checked. The sockets are rebuilt only
	/// when the event's equipment is the one currently selected.
	/// </summary>
	private void RefreshGemSlot_bw(long eqipid)
	{
		// 刷新属性显示
		InitGemAttrList_bw();

		ClientItem temp = null;
		Game.ItemPublican.LocateItemData_bw(eqipid, out temp);
		if (temp != null && eqipid == Game.JewelMgr.CurEqipItemID)
		{
			SetGemItem_bw(temp.Mutable.Slots);
		}
	}
	

	private void RefreshGemData_bw()
	{		
		InitGemAttrList_bw();
		ClientItem temp = null;
		Game.ItemPublican.LocateItemData_bw(Game.JewelMgr.CurEqipItemID, out temp);

		if (temp != null)
		{
            // The equipment icon is applied only when the current equipment is found.
            // SelectGemItem_bw runs in both cases.
            _Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(temp.GetItemIconStr_bw(),_Tex, false);
            _Tex.depth = _TexDepth;
		}
		SelectGemItem_bw(temp);
	}

	void OnDisable()
	{
        //关闭界面，默认不播放UI音效
        Game.JewelMgr.LayinIndex = 0;
        Singleton<Game>.Instance.SelectJewelEquipEvt -= OnSelectGem_bw;
        Singleton<Game>.Instance.MakeJewelSlotEvt -= OnMakeGemSlot_bw;
        Singleton<Game>.Instance.EmbJewelEvt -= OnEmbGem_bw;
        Singleton<Game>.Instance.UnloadJewelEvt -= OnUnloadGem_bw;
	}

	void OnEnable()
	{
		 // The display is refreshed before the event handlers are added. An event raised during
		 // the refresh does not reach this panel.
		 RefreshGemData_bw();
        _DescLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9402);
        if (_RestoreLabel != null)
            _RestoreLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9029);

		 Singleton<Game>.Instance.SelectJewelEquipEvt += OnSelectGem_bw;
		 Singleton<Game>.Instance.MakeJewelSlotEvt += OnMakeGemSlot_bw;
		 Singleton<Game>.Instance.EmbJewelEvt += OnEmbGem_bw;
         Singleton<Game>.Instance.UnloadJewelEvt += OnUnloadGem_bw;
        //播放打开宝石界面的ui音效
        Game.JewelMgr.LayinIndex = -1;
	}
}
