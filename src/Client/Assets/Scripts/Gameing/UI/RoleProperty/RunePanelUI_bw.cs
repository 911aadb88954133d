/*
 * Rune page for the item RuneMgr.CurEqipID. Six RuneLayInItemInfo_bw cells show its glyph holes,
 * cells at or beyond glyphs_open_size get the lock image, and a label shows the rune stone count.
 * While enabled it listens to five Game events. Rune info updates redraw the cells and stone
 * count, XiLianRuneEvt swaps _CurItem and reopens _XiLianPanel, HeritageRuneEvt opens the heritage
 * panel, and GlyFilledEvt closes _XiLianPanel. Unload and embed requests go out through
 * GameSendMsg using CurEqipID.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 符文界面上的实现脚本
/// </summary>
public class RunePanelUI_bw : MonoBehaviour
{
	//符文界面威力条上的文本信息
	public UILabel _RuneStone;

	//武器解锁图片字符串
	private string _UnlockTexStr = "suoa";

	//当前操作的物品
	public ClientItem _CurItem;

	//地点选中框
	public GameObject[] _SelectImgList;

	//武器的占位图片
	public UITexture _Tex;

	//镶嵌服文介入口面板
	public XiLianPanelUI_bw _XiLianPanel;
	//传承界面
	public HeritageUI _HeritagePanel;

	/// <summary>
	/// 曜石6个符文的界面展示信息
	/// </summary>
	public RuneLayInItemInfo_bw[] ItemInfoList;

	void Start()
	{
		RefreshAll_bw();
	}

	#region dealRegister
	/// <summary>
	/// 隐藏符文选中框
	/// </summary>
	public void OnEnable()
	{
		foreach (GameObject obj in _SelectImgList)
		{
			obj.SetActiveRecursively(false);
		}

		// The panel opens together with the page; OnXiLianRune_bw later switches it off and on
		// again.
		_XiLianPanel.gameObject.SetActiveRecursively(true);

		Singleton<Game>.Instance.UpdateRuneInfoSizeEvt += OnUpdateRune_bw;
		Singleton<Game>.Instance.XiLianRuneEvt += OnXiLianRune_bw;
		Singleton<Game>.Instance.HeritageRuneEvt += OnHeritageRune_bw;
		Singleton<Game>.Instance.GlyFilledEvt += OnCloseJInglian;
        Singleton<Game>.Instance.UpdateRuneStoneEvt += RefreshRuneStone_bw;
	}

	/// <summary>
	/// 删除点击事件
	/// </summary>
	public void OnDisable()
	{
		Singleton<Game>.Instance.UpdateRuneInfoSizeEvt -= OnUpdateRune_bw;
        Singleton<Game>.Instance.XiLianRuneEvt -= OnXiLianRune_bw;
        Singleton<Game>.Instance.HeritageRuneEvt -= OnHeritageRune_bw;
		Singleton<Game>.Instance.GlyFilledEvt -= OnCloseJInglian;
		Singleton<Game>.Instance.UpdateRuneStoneEvt -= RefreshRuneStone_bw;

        
	}
	#endregion

	#region OnEvent
	/// <summary>
	/// 更新武器的镶嵌信息
	/// </summary>
	private void OnUpdateRune_bw()
	{
		RefreshWeapon_bw();
        RefreshRuneStone_bw();
	}

	private void OnCloseJInglian()
	{
		_XiLianPanel.gameObject.SetActiveRecursively(false);
	}

	private void OnXiLianRune_bw (ClientItem item,Enum_XiLian_Type type)
	{
		//如果已经激活镶嵌界面需要关闭重新开启
		_XiLianPanel.gameObject.SetActiveRecursively(false);
		_CurItem = item;
		// A null item clears the selection frames and leaves _XiLianPanel closed.
		if (item == null)
		{
			RefreshSelectImg_bw(Enum_XiLian_Type.Enum_XiLian_None);
			return ;
		}
		_XiLianPanel.gameObject.SetActiveRecursively(true);
		RefreshSelectImg_bw(type);
		
		//如果是装备栏的数据，重新刷新一下ItemID 因为从符文背包点出来的时候装备栏的数据ItemID都是-1
		if (type == Enum_XiLian_Type.Enum_XiLian_Equip)
		{
			item._ItemID = Game.RuneMgr.CurEqipID;
		}

		// Only the first hole sets up the slot flags; an item without holes skips this step.
		if (item._RuneSlotList != null && item._RuneSlotList.Count > 0)
		{
			Game.RuneMgr.InitSlitFlag(item._ItemID, item._RuneSlotList[0].hole, type);
		}
		
		//通知锁定的属性条
		Game.MonitorUpdateRuneInfoSize_bw();
		RefreshRuneStone_bw();
	}
	
	/// <summary>
	/// 卸载物品
	/// </summary>
	private void OnUnloadRuneItem_bw()
	{
		// Reached through SendMessage from LayInBtn_bw. _CurItem is whatever the last
		// XiLianRuneEvt set, and nothing is sent when it has no holes.
		if (_CurItem._RuneSlotList.Count > 0)
		{
			GameSendMsg.GlyphsUnEmbed_bw(Game.RuneMgr.CurEqipID, _CurItem._RuneSlotList[0].hole, -1);
		}
	}

	/// <summary>
	/// 镶嵌界面 装配物品
	/// </summary>
	private void OnRuneEmbItem_bw()
	{
		GameSendMsg.GlyphsEmbed_bw(Game.RuneMgr.CurEqipID, _CurItem._ItemID, -1);
		_XiLianPanel.gameObject.SetActiveRecursively(false);
	}


	/// <summary>
	/// 打开传承取属性界面
	/// </summary>
	/// <param name="item"></param>
	private void OnHeritageRune_bw(ClientItem item)
	{
		//如果已经激活镶嵌界面需要关闭重新开启
		if (_HeritagePanel.gameObject.active == false)
		{
			// GlyCarryInit must run before activation. Activation triggers HeritageUI.OnEnable,
			// whose refresh reads RuneMgr's current heritage item and slot. A panel that is
			// already open is left as is.
			item._ItemID = Game.RuneMgr.CurEqipID;
			Game.RuneMgr.GlyCarryInit(item._ItemID,item._RuneSlotList[0].hole);
			_HeritagePanel.gameObject.SetActiveRecursively(true);
		}
	}

	#endregion

    /// <summary>
    /// 设置符文石的数值
    /// </summary>
	private void RefreshRuneStone_bw()
	{ 
		string text = ExlDataMgr.GetText(8008);
		// Text 8008 serves as the format string, with the stone count as its {0}.
		_RuneStone.text = string.Format(text,Game.ClientRoleInfo.glyphs_stone);
	}
	#region dealUI
	/// <summary>
	/// 刷新整体界面
	/// </summary>
	private void RefreshAll_bw()
	{
		RefreshWeapon_bw();
        RefreshRuneStone_bw();
	}

	/// <summary>
	/// 刷新武器 符文界面 武器位置的信息
	/// </summary>
	private void RefreshWeapon_bw()
	{
		// All cells are cleared first so a hole that no longer holds a glyph shows empty.
		for (int i = 0; i < ItemInfoList.Length; i++)
		{
			ItemInfoList[i].SetItemProtoInfo_bw(null);
		}

		//刷新解锁的道具
		RefreshLockHole();

		ClientItem item = null;

		Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurEqipID, out item);
		if (null != item && null != item._RuneSlotList)
		{
			for (int i = 0; i < item._RuneSlotList.Count; i++)
			{
                StructGlyphsHole Runeslot = item._RuneSlotList[i];

                RefreshWeapon_bw(Runeslot);

            }
		}
	}

	/// <summary>
	/// 玩家根据等级会在打开界面的时候强制解开几个孔
	/// </summary>
	private void RefreshLockHole()
	{
		// Counts down from the last cell to glyphs_open_size. With an open size of 3, cells 5, 4
		// and 3 get the lock image; with 6 or more, none do.
		for (int i = 5; i >= Game.ClientRoleInfo.glyphs_open_size; i--)
		{
			ItemInfoList[i].SetImageInfo_bw(_UnlockTexStr);
		}
	}

	/// <summary>
	/// 获取指定插槽的显示格子
	/// </summary>
	/// <param name="slot"></param>
	private RuneLayInItemInfo_bw GetEquipItem(int slot)
	{
		RuneLayInItemInfo_bw info = null;
		// Matches on the cell's _SlotId, not its array position. The first match wins, and null is
		// returned when no cell has that hole.
		for (int i = 0; i < ItemInfoList.Length; i++)
		{
			if (slot == ItemInfoList[i]._SlotId)
			{
				info = ItemInfoList[i];
				break;
			}
		}

		return info;
	}

    /// <summary>
    /// 刷新指定位置显示
    /// </summary>
    /// <param name="Runeslot"></param>
    private void RefreshWeapon_bw(StructGlyphsHole Runeslot)
    {
        if (Runeslot == null)
        {
            return;
        }

        RuneLayInItemInfo_bw eqipInfo = GetEquipItem(Runeslot.hole);
        if (eqipInfo != null)
        {
            // A display-only item that wraps one hole and carries the equip tooltip, so each cell
            // behaves like a standalone rune.
            ClientItem item = new ClientItem();
            item.Init(Runeslot.glyphsId, 0, 0, string.Empty);
            List<StructGlyphsHole> HoleList = new List<StructGlyphsHole>();
            HoleList.Add(Runeslot);
            item._RuneSlotList = HoleList;
            item.MutableRune.TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_Equip;
            item.MutableRune.RuneType = 1;
            eqipInfo.SetItemProtoInfo_bw(item);
        }
    }



	/// <summary>
	/// 刷新图片文字
	/// </summary>
	private void RefreshText_bw()
	{
		ClientItem item = null;

		//修改图片信息
		Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurEqipID, out item);
		
		_Tex.gameObject.SetActiveRecursively(false);

		bool isWeapon_bw = false;
		//除了武器的其他几个品种都隐藏
		if (null != item)
		{
			// Only container 8 and containers 16 through 23 count as weapons here. For any other
			// item, a missing table row, or an icon that fails to load, the texture stays hidden.
			int container = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);
			if (container == 8 ||
				(container >= 16 && container <= 23)
			)
			{
				isWeapon_bw = true;
			}
			if (isWeapon_bw)
			{
				string icon = null;

				int itemID = item.GetItemID_bw();
				ExlRow_bw row = ExlDataMgr.GameEquip.GetRowByIndex(itemID);
				if (null != row)
				{
					icon = (string)row.GetRowField(ExlField_GameEquip.WeaponBigICon);
				}

				Texture tex = Resources.Load(icon) as Texture;
				if (null != tex)
				{
					_Tex.gameObject.SetActiveRecursively(true);
					_Tex.material.mainTexture = tex;
				}
			}
		}
	}



	/// <summary>
	/// 显示选中框
	/// </summary>
	private void RefreshSelectImg_bw(Enum_XiLian_Type type)
	{
		// Each branch only deactivates frames: bag mode hides frame 0, equip mode hides frame 1,
		// and any other type hides both.
		if (type == Enum_XiLian_Type.Enum_XiLian_Bag)
		{
			_SelectImgList[0].SetActiveRecursively(false);
		}
		else if (type == Enum_XiLian_Type.Enum_XiLian_Equip)
		{
			_SelectImgList[1].SetActiveRecursively(false);
		}
		else
		{			
			_SelectImgList[0].SetActiveRecursively(false);
			_SelectImgList[1].SetActiveRecursively(false);
		}
	}

	#endregion


}
