/*
 * Gathers small client-side data holders and managers for several game features: guide popups and
 * triggers, timed item expiry, alchemy stones, chip exchange slots, training attributes, a
 * billboard, per-channel chat cooldowns, dragon pearls and egg smashing. Most data classes fill
 * their fields from ExlDataMgr table rows, either directly by row number or through
 * GameDataBase_bw's InitExlData and GetExlRowField. Managers are filled from server structures
 * through their Init methods and then queried by UI code. The dragon pearl and alchemy managers
 * must run their table-driven Init before any lookup, because later methods index the lists it
 * builds. Server time from Game.GainServerTimeInMills_bw drives both item expiry and chat
 * throttling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;
using System.Collections;

/// <summary>
/// Trigger entry whose comparison makes a sort put the highest _TriggerPriority first.
/// </summary>
public class GuideTriggerObject : System.IComparable
{
	public ENum_Guide_Trigger _TriggerType;
	public int _TriggerPriority;
	public int _HintId;
	public string _Attr1;
	public string _Attr2;
	public string _Attr3;

	/// <summary>
	/// Reverses the usual order: for priorities 5 and 2, the 5 compares as -1 and sorts ahead;
	/// equal priorities return 0.
	/// </summary>
	int System.IComparable.CompareTo(object obj)
	{
		GuideTriggerObject other = obj as GuideTriggerObject;

		if (this._TriggerPriority > other._TriggerPriority)
		{
			return -1;
		}
		else if (this._TriggerPriority < other._TriggerPriority)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
}

/// <summary>
/// Pairs an untyped payload with its GlobalMessageType so a receiver can check the type before
/// casting data.
/// </summary>
public class GlobalMessageData
{
	public object data;
	public GlobalMessageType type;

	public GlobalMessageData(object data, GlobalMessageType type)
	{
		this.data = data;
		this.type = type;
	}
}

/// <summary>
/// Read-only view of one guide popup row from the InTurn table; only WindowName can be changed
/// after construction.
/// </summary>
public class GuidePopUp_bw
{
	public int OffsetY{ get { return _PopUpOffsetY;} }
	public int OffsetX{ get { return _PopUpOffsetX;} }
	public int OffsetX_1{ get { return _PopUpOffsetX_1;} }
	public int NextPopUp{ get { return _PopUpNext;} }
	public string Text{ get { return _PopUpContent;} }
	public int ShowBlock{ get { return _PopUpShowBlock;} }
	public string WindowName{ get { return _PopUpWndName;} set { _PopUpWndName = value;}}
	public int Param{ get { return _PopUpAttr;} }
	public Enum_GuidePopUp_Type Type{ get { return _PopUpType;} }
	public int ID{ get { return _PopUpId;} }

	private int _PopUpOffsetY;
	private int _PopUpOffsetX;
	private int _PopUpOffsetX_1;
	private int _PopUpNext;
	private string _PopUpContent;
	private int _PopUpShowBlock;
	private string _PopUpWndName;
	private int _PopUpAttr;
	private Enum_GuidePopUp_Type _PopUpType;
	private int _PopUpId;

	/// <summary>
	/// Looks the row up by row number, not by its ID column; when no row exists every field keeps
	/// its default, so ints read 0 and strings null.
	/// </summary>
	public GuidePopUp_bw(int index)
	{
		ExlRow_bw exl_row = ExlDataMgr.InTurn.GetRowByNum(index);

		if (exl_row != null)
		{
			_PopUpId = (int)exl_row.GetRowField(ExlField_InTurn.ID);
			_PopUpType = (Enum_GuidePopUp_Type)(int)exl_row.GetRowField(ExlField_InTurn.InTurn_1);
			_PopUpAttr = (int)exl_row.GetRowField(ExlField_InTurn.InTurn_2);
			_PopUpWndName = (string)exl_row.GetRowField(ExlField_InTurn.InTurn_3);
			_PopUpShowBlock = (int)exl_row.GetRowField(ExlField_InTurn.Block);
			_PopUpContent = (string)exl_row.GetRowField(ExlField_InTurn.TextIn);
			_PopUpOffsetX = (int)exl_row.GetRowField(ExlField_InTurn.Point_X);
			_PopUpOffsetX_1 = (int)exl_row.GetRowField(ExlField_InTurn.Point_X_1);
			_PopUpOffsetY = (int)exl_row.GetRowField(ExlField_InTurn.Point_Y);
			_PopUpNext = (int)exl_row.GetRowField(ExlField_InTurn.Next);
		}
	}
}

#region 装备到期
/// <summary>
/// Tracks items that carry an expiry time, asks the server to destroy expired ones, and later
/// reports them and stops tracking them.
/// </summary>
public class ItemDestroyTimeMgr
{
	/// <summary>
	/// Every timed item being watched; entries leave only through TishiDestoryItem.
	/// </summary>
	public List<ClientItem> _timeItems = new List<ClientItem>();
	/// <summary>
	/// Items sent for destruction by the latest RefreshItemTime pass, kept apart so they are
	/// removed from _timeItems later rather than while that list is being iterated.
	/// </summary>
	public List<ClientItem> _tempItemList;
	/// <summary>
	/// Item ids to name in the expiry notice; TishiDestoryItem does nothing while this is empty.
	/// </summary>
	public List<Int64> _destroyList = new List<Int64>();

	public void AddItem(ClientItem item)
	{
		_timeItems.Add(item);
	}

	/// <summary>
	/// Builds one message listing each id in _destroyList as a bracketed colored item name and
	/// shows it next to obj. It then clears the ids and removes the items gathered by the last
	/// RefreshItemTime from _timeItems.
	/// </summary>
	public void TishiDestoryItem(GameObject obj)
	{
		if (_destroyList.Count > 0)
		{
			string str = string.Empty;

			foreach (Int64 itemid in _destroyList)
			{
				ClientItemInfo item = new ClientItemInfo();

				if (item != null)
				{
					item.InitData_bw((int)itemid);
					str += "[" + item.GetItemNameDoColored_bw() + "]";
				}
			}

			if (str != string.Empty)
			{
				str = string.Format(ExlDataMgr.GetText(9547), str);
				AutoMessageBox box = new AutoMessageBox();
				box.Show(str, string.Empty, obj, obj, -200);
			}

			// The pending removals in _tempItemList are applied only on a call where _destroyList
			// had entries.
			_destroyList.Clear();

			if (_tempItemList != null)
			{
				foreach (ClientItem item in _tempItemList)
				{
					_timeItems.Remove(item);
				}

				_tempItemList = null;
			}
		}
	}

	/// <summary>
	/// Starts a fresh _tempItemList on each pass, so items gathered by an earlier pass and not yet
	/// removed leave that list and are checked again here.
	/// </summary>
	public void RefreshItemTime()
	{
		_tempItemList = new List<ClientItem>();

		foreach (ClientItem item in _timeItems)
		{
			// _RecoverTimeValue is compared in seconds, so server milliseconds are divided by 1000
			// with integer division: 90,500 ms becomes 90 s, and an item with value 89 counts as
			// expired.
			if (item._RecoverTimeValue < Game.GainServerTimeInMills_bw() / 1000)
			{
				// call request for gettime
				Singleton<Game>.Instance.CInfo.ServerTime.TransmitGetServerTime_bw();
				// send message to destroy item 
				GameSendMsg.SendToServerDestroyItem(item._SlotID);
				// vitual delete for prevent repetition
				_tempItemList.Add(item);
			}
		}
	}
}
#endregion

#region alchemy gold
/// <summary>
/// Alchemy stone entry backed by one Gold table row, plus an Active value set from server data.
/// </summary>
public class AlchemyData_bw : GameDataBase_bw
{
	private int mbActive = 0;
	public AlchemyData_bw()
	{
	}
	
	public int Active
	{
		set
		{
			mbActive = value;
		}
		get
		{
			return mbActive;
		}
	}

	/// <summary>
	/// Resets Active to 0 before binding the row, so a reused object does not keep an earlier
	/// state; returns InitExlData's result.
	/// </summary>
	public bool Init(int id)
	{
		mbActive = 0;
		return InitExlData(id, ExlDataMgr.Gold);
	}

	public int GetID()
	{
		return (int)GetExlRowField(ExlField_Gold.ID);
	}

	public string GetItemName_bw()
	{
		return (string)GetExlRowField(ExlField_Gold.GoldName);
	}

	public string GetActiveImage()
	{
		return (string)GetExlRowField(ExlField_Gold.LightIcon);
	}

	public string GetUnActiveImage()
	{
		return (string)GetExlRowField(ExlField_Gold.DarkIcon);
	}

	public int GetMoney()
	{
		return (int)GetExlRowField(ExlField_Gold.CostMoney);
	}
}

/// <summary>
/// Holds the Gold table entries, the stones equipped per group, a preview item list and a fixed
/// color palette looked up by number.
/// </summary>
public class AlchemyManger_bw
{
	static Color Purple = new Color(0.78431372549f, 0.13333333333f, 0.87843137255f, 0.8f);
	static Color Orange = new Color(0.94117647058f, 0.85490196078f, 0.07843137254f, 0.8f);
	static Color Yellow = new Color(1f, 0.59215686274f, 0.21176470588f, 0.8f);
	static Color Green = new Color(0.47450980392f, 0.89803921568f, 0.2235294117f, 0.8f);
	static Color Cyan = new Color(0f, 0.72549019608f, 0.81176470588f, 0.8f);
	static Color Blue = new Color(0.08627450980f, 0.47843137254f, 0.96470588235f, 0.8f);
	static Color Red = new Color(0.81176470588f, 0.16862745098f, 0.01960784313f, 0.8f);
	static Color Waite = new Color(1f, 1f, 1f, 0.8f);
	
	/// <summary>
	/// The add order fixes GetColor's index mapping, so inserting a color shifts every later index.
	/// </summary>
	public AlchemyManger_bw()
	{
		_colorList.Add(Waite);
		_colorList.Add(Red);
		_colorList.Add(Blue);
		_colorList.Add(Cyan);
		_colorList.Add(Green);
		_colorList.Add(Yellow);
		_colorList.Add(Orange);
		_colorList.Add(Purple);
	}
	
	/// <summary>
	/// Returns null for an index outside the list built by InitData_bw, and also when the entry is
	/// not a ClientItemInfo.
	/// </summary>
	public ClientItemInfo GetAlchemyItem_bw(int id)
	{
		if (id >= _alchemyItemList.Count || id < 0)
		{
			return null;
		}
		
		return _alchemyItemList[id] as ClientItemInfo;
	}
	
	/// <summary>
	/// Copies the server activation values onto the Gold entries by position and rebuilds the
	/// preview items from powerList. Init must have filled _alchemyList first, with at least as
	/// many entries as alchemyNpcList.
	/// </summary>
	public void InitData_bw(List<int> alchemyNpcList,List<int> powerList)
	{
		for (int i = 0 ; i < alchemyNpcList.Count ; ++i)
		{
			AlchemyData_bw gold = _alchemyList[i] as AlchemyData_bw;
			if (gold != null)
			{
				gold.Active = alchemyNpcList[i];
			}
		}
		
		_alchemyItemList.Clear();
		
		// Each id in powerList becomes a ClientItemInfo with count 1; the clear above makes
		// repeated calls replace rather than append.
		for (int i = 0 ; i < powerList.Count ; ++i)
		{
			ClientItemInfo info = new ClientItemInfo();
			
			info.Init(powerList[i], 1, 0, string.Empty, true);
			
			_alchemyItemList.Add(info);
		}
	}
	
	/// <summary>
	/// Index 0 is the entry built from Gold row 1, because Init fills _alchemyList from row 1
	/// upward; the bound is the table row count, not the list length.
	/// </summary>
	public AlchemyData_bw GetAlchemy_bw(int id)
	{
		if (id >= ExlDataMgr.Gold.GetRowCount() || id < 0)
		{
			return null;
		}
		return _alchemyList[id] as AlchemyData_bw;
	}
	
	//点石成金 装备
	public void AlchemyOpenSizeChange_bw(List<socket_struct.StructLifeStoneEquipOpenSize> list)
	{
		foreach (socket_struct.StructLifeStoneEquipOpenSize info in list)
		{
			foreach (AlchemyEquipData_bw data in _equipAlchemyList)
			{
				if (data.AlchemyGroup == info.group)
				{
					data.AlchemyOpenSize = info.open_size;
				}
			}
		}
	}
	
	/// <summary>
	/// Appends one AlchemyEquipData_bw per server entry. Each stone becomes a ClientItem set up
	/// with its experience, level, group and position. The method then sets the total power.
	/// </summary>
	public void InitEquipAlchemyData_bw(List<socket_struct.StructLifeStoneEquip> list)
	{
		// Counts stones across all groups, not per group.
		int slot = 0;
		long power = 0;
		foreach (socket_struct.StructLifeStoneEquip info in list)
		{
			AlchemyEquipData_bw data = new AlchemyEquipData_bw();
			
			data.AlchemyOpenSize = info.open_size;
			data.AlchemyGroup = info.group_type;
			
			foreach (socket_struct.StructLifeStoneAttr attr_info in info.lifeStoneAttr)
			{
				ClientItem item = new ClientItem();
				
				item.Init(attr_info.stoneId, 0, 0, string.Empty, true);
				
				// The stone's base exp value is read before InitData_bw so it can be passed in as
				// the power argument.
				long power_temp = item.GodPowerData.GetExpVal_bw();
				
				item.GodGold_Mutable.InitData_bw(attr_info.stoneId, attr_info.experience,
				                                 power_temp, attr_info.level,
				                                 attr_info.group, attr_info.pos, true);
				
				item.GodPowerData.UpdateAttr_bw(attr_info.level);
				
				data.AlchemyList.Add(item);
				slot++;
				power += item.GodGold_Mutable.Exp;
			}
			
			_equipAlchemyList.Add(data);
		}
		
		// Power is the summed stone Exp divided by 10 with integer division: stones of 130 and 75
		// give 205 / 10 = 20.
		_equipAlchemyPower = power / 10;
		
		// A single stone with Exp below 10 would show 0, so it is raised to 1; two stones of 3 and
		// 4 total 7, and 7 / 10 stays 0.
		if (slot == 1 && _equipAlchemyPower == 0)
		{
			_equipAlchemyPower = 1;
		}
	}
	
	/// <summary>
	/// Builds one AlchemyData_bw per Gold row in row order, then applies the server lists; this
	/// must run before GetAlchemy_bw or a standalone InitData_bw call.
	/// </summary>
	public void Init(List<int> alchemyNpcList,List<int> powerList)
	{
		int num = ExlDataMgr.Gold.GetRowCount();
		for (int i = 1 ; i <= num ; ++i)
		{
			AlchemyData_bw gold = new AlchemyData_bw();
			gold.Init(i);
			
			_alchemyList.Add(gold);
		}
		
		InitData_bw(alchemyNpcList, powerList);
	}
	
	/// <summary>
	/// Any id outside the palette range falls back to Waite.
	/// </summary>
	public Color GetColor(int id)
	{
		if (id >= _colorList.Count || id < 0)
		{
			return Waite;
		}
		return (Color)_colorList[id];
	}
	
	public int GetAlchemyGroup()
	{
		return GetAlchemyGroup(_lastPage);
	}
	
	/// <summary>
	/// Only page 0 maps to a group, group 0; every other page gives -1.
	/// </summary>
	public int GetAlchemyGroup(int page)
	{
		int group = -1;
		
		if (page == 0)
		{
			group = 0;
		}
		return group;
	}
	
	public long EquipAlchemyPower {get {return _equipAlchemyPower;}}
	public ArrayList GetEquipAlchemyList_bw()	{return _equipAlchemyList;}
	public int LastPage {set {_lastPage = value;}get {return _lastPage;}}
	
	private long _equipAlchemyPower = 0;
	private int _lastPage = 0;
	
	private ArrayList _colorList = new ArrayList();
	
	//点石成金 主动技能
	private ArrayList _equipAlchemyList = new ArrayList();
	/// <summary>
	/// Preview items from powerList, rebuilt on each InitData_bw call.
	/// </summary>
	private ArrayList _alchemyItemList = new ArrayList();//所有点石成金数据
	/// <summary>
	/// Gold table entries in row order, filled by Init.
	/// </summary>
	private ArrayList _alchemyList = new ArrayList();
}

//装备点石成金
public class AlchemyEquipData_bw
{
	/// <summary>
	/// Stones of this group as ClientItem objects, in server order.
	/// </summary>
	public ArrayList AlchemyList;
	/// <summary>
	/// Set from the server at load and updated by AlchemyOpenSizeChange_bw.
	/// </summary>
	public int AlchemyOpenSize;
	public int AlchemyGroup;

	public AlchemyEquipData_bw()
	{
		AlchemyOpenSize = 0;
		AlchemyGroup = 0;

		AlchemyList = new ArrayList();
	}
}
#endregion

#region shipsplit

/// <summary>
/// One slot of a chip panel: shows an item and a chip count, and sends the matching request when
/// its button is clicked.
/// </summary>
public class ChipAndSplitItem : MonoBehaviour
{
	
	/// <summary>
	/// 0 selects exchange and 1 selects split on click; other values do nothing.
	/// </summary>
	public int _type;

	public ItemInfoEx_bw _item;
	public UILabel _chipNum;
	private ClientItem _itemInfo;
	public UIImageButton _button;

	private int _price;

	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Clears the count and disables the button each time the slot is shown, so it stays inert
	/// until RefreshData(int, int, int) fills it.
	/// </summary>
	void OnEnable()
	{
		_chipNum.text = string.Empty;
		if (_button != null)
		{
			_button.enable = false;
		}
	}

	/// <summary>
	/// _itemInfo must have been set by a RefreshData call before a click, since both handlers read
	/// it.
	/// </summary>
	void OnClickButton()
	{
		if (_type == 0)
		{
			OnChipExchange();
		}
		if (_type == 1)
		{
			OnChipSplit();
		}

	}

	void OnChipSplit()
	{
		Debug.Log("chip split itemid="+_itemInfo._ItemID);
	}

	void OnChipExchange()
	{
		Debug.Log("Chip Exchange itemid=" + _itemInfo.GetItemID_bw());

		GameSendMsg.SendChipExchange(_itemInfo.GetItemID_bw());
	}

	/// <summary>
	/// Builds the item from an id and shows the chip cost, prefixed with a color tag when the
	/// player owns fewer chips than needed, as when holding 3 chips against a cost of 5; it also
	/// enables the button.
	/// </summary>
	public void RefreshData(int itemId, int chipNum,int type)
	{
		SetItem(itemId);
		
		string strColor = string.Empty;

		if (Game.ClientRoleInfo.chip < chipNum)
		{
			strColor = "[ff0000]";
		}

		_chipNum.text = strColor + chipNum.ToString() ;

		_type = type;

		if (_button != null)
		{
			_button.enable = true;
		}
	}

	/// <summary>
	/// Unlike the id overload, this neither colors the count nor touches the button, so the button
	/// keeps whatever state it had.
	/// </summary>
	public void RefreshData(ClientItem item, int chipNum,int type)
	{
		SetItem(item);

		_chipNum.text = chipNum.ToString();

		_type = type;
	}

	private void SetItem(ClientItem item)
	{
		_item.SetItemInfo_bw(item);
		_itemInfo = item;
	}

	private void SetItem (int id)
	{
		ClientItem item = new ClientItem();

		item.InitData_bw(id);

		_item.SetItemInfo_bw(item);

		_itemInfo = item;
	}

}

/// <summary>
/// Item id and chip count for one slot of ChipPage.
/// </summary>
public class ChipInfo
{
	public int itemId;
	public int num;
}

public class ChipPage : MonoBehaviour
{
	private ChipAndSplitItem[] _items;
	// Use this for initialization
	void Start ()
	{
		GetItems();
	}

	/// <summary>
	/// Finds the child slots once and caches them; Start and SetData both call it, so SetData works
	/// even before Start has run.
	/// </summary>
	private ChipAndSplitItem[] GetItems()
	{
		if (_items == null)
		{
			_items = gameObject.transform.GetComponentsInChildren<ChipAndSplitItem>();
		}

		return _items;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Fills slots in order, always as exchange (type 0); chips beyond the number of slots are
	/// ignored, and slots beyond the number of chips keep their previous state.
	/// </summary>
	public void SetData(ChipInfo[] chips)
	{
		GetItems();

		for (int i = 0; i < chips.Length; ++i)
		{
			if (i < _items.Length)
			{
				_items[i].RefreshData(chips[i].itemId, chips[i].num,0);
			}
		}
	}
}
#endregion

#region Attr
/// <summary>
/// Two copies of three training attribute values, the *_save set and the current set, each written
/// from a StructRoleTraining; isSave takes the flag passed by whichever setter ran last.
/// </summary>
public class AttManager_bw
{
    public int attr0_save = 0;
    public int attr1_save = 0;
    public int attr2_save = 0;

    public  int attr0 = 0;
    public  int attr1 = 0;
    public  int attr2 = 0;

    public bool isSave = true;

    public void SetTrainingValue_save(StructRoleTraining TrainingValue, bool isSaveResp)
    {
        isSave = isSaveResp;
        attr0_save = TrainingValue.attr0;
        attr1_save = TrainingValue.attr1;
        attr2_save = TrainingValue.attr2;
    }

    public void SetTrainingValue(StructRoleTraining TrainingValue, bool isSaveResp)
    {
        isSave = isSaveResp;
        attr0 = TrainingValue.attr0;
        attr1 = TrainingValue.attr1;
        attr2 = TrainingValue.attr2;
    }
}
#endregion

#region 快捷组队/公告栏
/// <summary>
/// Keeps the latest billboard text and a new-content flag; InitData notifies listeners, while Clear
/// and the setters do not.
/// </summary>
public class BillboardManager
{
    private bool hasNewBillBoard = false;
    private string _textInfo = string.Empty;

    public delegate void RefreshBillBoard();
    public event RefreshBillBoard UpdateBillBoardInfo;

    public void Clear()
    {
        hasNewBillBoard = false;
        _textInfo = string.Empty;
    }

    /// <summary>
    /// Sets the flag before raising the event, so handlers reading ShowNewBillBoard see true.
    /// </summary>
    public void InitData(string infoStr)
    {
        hasNewBillBoard = true;

        _textInfo = infoStr;

        if (UpdateBillBoardInfo != null)
            UpdateBillBoardInfo();
    }
    public bool ShowNewBillBoard
    {
        get
        {
            return hasNewBillBoard;
        }
        set
        {
            this.hasNewBillBoard = value;
        }
    }

    public string text
    {
        set
        {
            _textInfo = value;
        }

        get
        {
            return _textInfo;
        }
    }
}
#endregion
//=======================================
#region Chat

public class ChatSpeed
{
	/// <summary>
	/// Minimum gap in milliseconds between messages on each of the four channels; it is static, so
	/// changing it affects every ChatSpeed instance.
	/// </summary>
	static public long[] limit = new long[] {5000, 5000, 5000, 5000};
	
	/// <summary>
	/// Last send time per channel in server milliseconds; it starts at 0, so the first message on a
	/// channel passes once server time exceeds the limit.
	/// </summary>
	private long[] time = new long[4];
	
	/// <summary>
	/// True only when more than the limit has passed: marked at 10,000 ms, a check at 15,000 gives
	/// 5,000, which is not greater than 5,000 and fails, while 15,001 passes. Channels outside 0..3
	/// are always refused.
	/// </summary>
	public bool canChat(int channel)
	{
		if (channel >=0 && channel<4)
		{
			return (Game.GainServerTimeInMills_bw() - time[channel] > limit[channel]);
		}
		return false;
	}
	
	/// <summary>
	/// Channels outside 0..3 are ignored, so nothing is recorded for them.
	/// </summary>
	public void MarkTime(int channel)
	{
		if (channel >=0 && channel<4)
		{
			time[channel] = Game.GainServerTimeInMills_bw();
		}
	}
};

#endregion
//=======================================

#region dragon pearl
public class DragPearlManager_bw
{
    /// <summary>
    /// Pearl entries built from DragonBall rows 1..n in row order; lookups scan it by the Id
    /// column.
    /// </summary>
    private ArrayList _dragonPearlList;
    /// <summary>
    /// Entries built from DragonBallReward row numbers and searched by GetStarTop.
    /// </summary>
    private ArrayList _dragonPearlTopList;
    /// <summary>
    /// Per ball type, the lit pearl id recorded for that type, or -1 while none is recorded.
    /// </summary>
    Dictionary<int, int> _dragonPearlPointList = new Dictionary<int, int>();
    /// <summary>
    /// Per ball type, the summed Buff_1_1 values of lit pearls, plus the type's reward once the
    /// last pearl is lit.
    /// </summary>
    Dictionary<int, int> _dragonPearlGetList = new Dictionary<int, int>();
    private long _stoneNum;
    
    /// <summary>
    /// Server ball progress list; InitDragPList stores the caller's list object itself, so later
    /// updates change that object.
    /// </summary>
    public List<StructBall> DragPList;
    public bool _finestone = false;
    #region public method
    
    public DragPearlManager_bw()
    {
        _dragonPearlList = new ArrayList();
        _dragonPearlTopList = new ArrayList();
    }
    
    /// <summary>
    /// Applies server lit-pearl lists per ball type. It marks each pearl active, records the
    /// highest lit id and sums their Buff_1_1 values. When every pearl of the type is lit it also
    /// adds the type's reward value: with 5 pearls and all 5 lit the reward is added, with 4 lit it
    /// is not. Each entry overwrites that type's stored values, and Init() must run first so the
    /// lookups find pearls.
    /// </summary>
    public void Init(List<StructDragonBall> lst)
    {
        foreach (StructDragonBall item in lst)
        {
            int type = item.ball_type;
            int max = -1;
            int num = 0;
            foreach (int i in item.light_ball)
            {
                DragonPearl_bw pearl = GetDragonPearl_bw(i);
                pearl.Active = true;
                if (i > max)
                    max = i;
                num += pearl.GetDragonPearlBit_1_1();
            }
            // Compares counts, so it relies on light_ball holding no duplicate ids.
            if (GetCount(type) == item.light_ball.Count)
            {
                ExlRow_bw temprow = ExlDataMgr.DragonBallReward.GetRowByIndex(type);
                if (temprow != null)
                {
                    int id = (int)temprow.GetRowField(ExlField_DragonBallReward.Reward);
                    num += id;
                }
            }
            _dragonPearlGetList[type] = num;
            _dragonPearlPointList[type] = max;
        }

    }

    public DragonPearlTop_bw GetStarTop(int id)
    {
        if (_dragonPearlList != null)
        {
            foreach (DragonPearlTop_bw tempPearlTop in _dragonPearlTopList)
            {
                if (tempPearlTop != null)
                {
                    if (tempPearlTop.GetDragonPearlStarNo() == id)
                        return tempPearlTop;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Linear scan of the first DragonBall-row-count entries by Id; returns null when nothing
    /// matches, which DragonPearlBase_bw treats as a missing parent.
    /// </summary>
    public DragonPearl_bw GetDragonPearl_bw(int id)
    {
        DragonPearl_bw dragonpearl = null;
        int n = ExlDataMgr.DragonBall.GetRowCount();
        for (int i = 0; i < n; i++)
        {
            dragonpearl = _dragonPearlList[i] as DragonPearl_bw;
            if (dragonpearl.GetDragonPearlNumber() == id)
                return dragonpearl;
        }
        return null;
    }

    /// <summary>
    /// Lights one pearl: records its id as the type's point, adds its Buff_1_1, and adds the type
    /// reward when this id is the type's highest. Unlike the list overload, += needs the type key
    /// to exist already, which Init() provides for types 1 to 17.
    /// </summary>
    public void Init(int id)
    {
        DragonPearl_bw dragonpearl = GetDragonPearl_bw(id);
        if (dragonpearl != null)
        {
            dragonpearl.Active = true;
            // GetType here is the DragonBall BallType column, not the runtime type.
            _dragonPearlPointList[dragonpearl.GetType()] = id;
            _dragonPearlGetList[dragonpearl.GetType()] += dragonpearl.GetDragonPearlBit_1_1();
            if (id == MaxDragPoint(dragonpearl.GetType()))
            {
                ExlRow_bw temprow = ExlDataMgr.DragonBallReward.GetRowByIndex(dragonpearl.GetType());
                if (temprow != null)
                {
                    int upId = (int)temprow.GetRowField(ExlField_DragonBallReward.Reward);
                    _dragonPearlGetList[dragonpearl.GetType()] += upId;
                }
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Replaces the entry with the same ball_id or appends a new one; does nothing until
    /// InitDragPList has supplied a list.
    /// </summary>
    public void UpdateDragPList(socket_struct.StructBall Drag)
    {
        if (DragPList == null)
        {
            return;
        }
        int index = DragInPList(Drag);
        if (index != -1)
        {
            DragPList[index] = Drag;
        }
        else
        {
            DragPList.Add(Drag);
        }
    }
    public long GetStoneNum_bw()
    {
        return _stoneNum;
    }
    
    public void InitDragPList(List<socket_struct.StructBall> list)
    {
        DragPList = list;
    }
    
    public ArrayList GetDragonPearlList_bw()
    {
        return _dragonPearlList;
    }
    
    public ArrayList GetDragonPearlTopList_bw()
    {
        return _dragonPearlTopList;
    }
    
    /// <summary>
    /// Highest Id among pearls of the type, or -1 when the type has none.
    /// </summary>
    public int MaxDragPoint(int Type)
    {
        int max = -1;
        DragonPearl_bw tem = null;
        int n = ExlDataMgr.DragonBall.GetRowCount();
        for (int i = 0; i < n; i++)
        {
            tem = null;
            tem = _dragonPearlList[i] as DragonPearl_bw;
            if (tem.GetType() == Type)
            {
                if (tem.GetDragonPearlNumber() > max)
                {
                    max = tem.GetDragonPearlNumber();
                }
            }
        }
        return max;
    }
    
    /// <summary>
    /// Returns light_pro of the first ball with this id, or 0 when the list is unset or has no
    /// match.
    /// </summary>
    public int InnDragPList(int id)
    {
        if (DragPList == null)
        {
            return 0;
        }
        int proc = 0;
        for (int i = 0; i < DragPList.Count; i++)
        {
            if (DragPList[i].ball_id == id)
            {
                proc = DragPList[i].light_pro;
                break;
            }


        }
        return proc;
    }
    
    private int DragInPList(socket_struct.StructBall Drag)
    {
        if (DragPList == null)
        {
            return -1;
        }
        int index = -1;
        for (int i = 0; i < DragPList.Count; i++)
        {
            if (DragPList[i].ball_id == Drag.ball_id)
            {
                index = i;
                break;
            }
        }
        return index;
    }
    
    /// <summary>
    /// Lowest Id among pearls of the type, or 10000 when the type has none.
    /// </summary>
    public int SmallDragPoint(int Type)
    {
        int small = 10000;
        DragonPearl_bw tem = null;
        int n = ExlDataMgr.DragonBall.GetRowCount();
        for (int i = 0; i < n; i++)
        {
            tem = null;
            tem = _dragonPearlList[i] as DragonPearl_bw;
            if (tem.GetType() == Type)
            {
                if (tem.GetDragonPearlNumber() < small)
                {
                    small = tem.GetDragonPearlNumber();
                }
            }
        }
        return small;
    }
    
    public int GetCount(int type)
    {
        int count = 0;
        DragonPearl_bw tem = null;
        int n = ExlDataMgr.DragonBall.GetRowCount();
        for (int i = 0; i < n; i++)
        {
            tem = null;
            tem = _dragonPearlList[i] as DragonPearl_bw;
            if (tem.GetType() == type)
            {
                count++;
            }
        }
        return count;
    }
    
    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for a type not added by Init() or set by
    /// Init(List).
    /// </summary>
    public int DDragPoints(int type)
    {
        return _dragonPearlPointList[type];
    }
    
    public int DragAllD(int type)
    {
        return _dragonPearlGetList[type];
    }
    public void SetStone(long stone)
    {
        _stoneNum = stone;
    }
    
    /// <summary>
    /// Next pearl id to light: the type's smallest id when none is lit, -1 when the highest is
    /// already lit, else the current id + 1. With ids 10 to 14 and 12 lit the answer is 13, so ids
    /// within a type are expected to be consecutive.
    /// </summary>
    public int DragNextPoints(int type)
    {
        int m = -1;
        if (_dragonPearlPointList[type] == -1)
        {
            m = SmallDragPoint(type);
        }
        else if ( MaxDragPoint(type) == _dragonPearlPointList[type])
        {
            m = -1;
        }
        else
        {
            m = _dragonPearlPointList[type] + 1;
        }
        return m;
    }
    
    /// <summary>
    /// Builds top entries from DragonBallReward rows and pearls from DragonBall rows, then seeds
    /// types 1 to 17 with point -1 and gain 0. A second call throws, because Add rejects duplicate
    /// keys.
    /// </summary>
    public void Init()
    {
        int n = ExlDataMgr.DragonBallReward.GetRowCount();
        for (int i = 1; i <= n; i++)
        {
            DragonPearlTop_bw pearl = new DragonPearlTop_bw();
            pearl.Init(i);
            _dragonPearlTopList.Add(pearl);
        }
        n = ExlDataMgr.DragonBall.GetRowCount();
        for (int i = 1; i <= n; i++)
        {
            DragonPearl_bw pearl = new DragonPearl_bw();
            pearl.Init(i);
            _dragonPearlList.Add(pearl);
        }
        for (int i = 1; i <= 17; i++)
        {
            _dragonPearlPointList.Add(i, -1);
            _dragonPearlGetList.Add(i, 0);
        }
    }
}

/// <summary>
/// Readers for one DragonBall row; parent lookups go through the global Game.DragonPearlMgr, so
/// that manager must already hold its pearls.
/// </summary>
public class DragonPearlBase_bw : GameDataBase_bw
{
    
    public DragonPearlBase_bw()
    {
    }
    
    /// <summary>
    /// Position of the parent pearl named by FatherBall, or Vector3.zero when no such pearl exists.
    /// </summary>
    public Vector3 GetParentStarsCoord()
    {
        DragonPearl_bw pearl = Game.DragonPearlMgr.GetDragonPearl_bw(GetDragonPearlParentNo());
        if (pearl != null)
        {
            return pearl.GetDragonPearlCoord();
        }
        return Vector3.zero;
    }

    public int GetScucessRate(){
		return (int)GetExlRowField(ExlField_DragonBall.Pro);
	}

    public int GetDragonPearlStarNo()
    {
        return (int)GetExlRowField(ExlField_DragonBall.Level);
    }
    
    public int GetDragonPearlParentNo()
    {
        return (int)GetExlRowField(ExlField_DragonBall.FatherBall);
    }
    
    public Vector3 GetDragonPearlCoord()
    {
        // Table PointX and PointY become x and y, with z fixed at 0.
        return new Vector3((int)GetExlRowField(ExlField_DragonBall.PointX), (int)GetExlRowField(ExlField_DragonBall.PointY), 0);
    }
    
    /// <summary>
    /// BallType of the parent pearl, or -1 when the parent is not found.
    /// </summary>
    public int GetDragonPearlParentStarType()
    {
        int num = -1;
        DragonPearl_bw pearl = Game.DragonPearlMgr.GetDragonPearl_bw(GetDragonPearlParentNo());
        if (pearl != null)
        {
            return pearl.GetType();
        }
        return num;
    }

    public int GetDragonPearlParentStarSize()
    {
        int num = -1;
        DragonPearl_bw pearl = Game.DragonPearlMgr.GetDragonPearl_bw(GetDragonPearlParentNo());
        if (pearl != null)
        {
            return pearl.GetDragonPearlSize();
        }
        return num;
    }
    
    public int GetDragonPearlUnLockLevel()
    {
        return (int)GetExlRowField(ExlField_DragonBall.Balllock);
    }
    
    public int GetDragonPearlBit_1_1()
    {
        return (int)GetExlRowField(ExlField_DragonBall.Buff_1_1);
    }
    
    public int GetDragonPearlBit_1()
    {
        return (int)GetExlRowField(ExlField_DragonBall.Buff_1);
    }
    
    /// <summary>
    /// Reads the same Level column as GetDragonPearlStarNo.
    /// </summary>
    public int GetDragonPearlSize()
    {
        return (int)GetExlRowField(ExlField_DragonBall.Level);
    }
    
    /// <summary>
    /// Hides object.GetType and returns the table BallType column as an int.
    /// </summary>
    public int GetType()
    {
        return (int)GetExlRowField(ExlField_DragonBall.BallType);
    }
    
    public int GetDragonPearlNumber()
    {
        return (int)GetExlRowField(ExlField_DragonBall.Id);
    }
    
    public bool Init(int id)
    {
        return InitExlData(id, ExlDataMgr.DragonBall);
    }
}

public class DragonPearlTop_bw : DragonPearlBase_bw
{
    bool _active = false;
    
    public DragonPearlTop_bw()
    {
    }
    
    public bool Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active = value;
        }
    }
    
    /// <summary>
    /// Private and forwarding to base.Init; calls from outside the class resolve to the public base
    /// Init.
    /// </summary>
    private void Init(int id)
    {
        base.Init(id);
    }
}

public class DragonPearl_bw : DragonPearlBase_bw
{
    bool _active = false;
    
    public DragonPearl_bw()
    {
    }
    
    public bool Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active = value;
        }
    }
    
    private void Init(int id)
    {
        base.Init(id);
    }
}

#endregion

#region Egg
/// <summary>
/// Tracks which egg positions have been smashed for each egg type, plus the server's egg info used
/// for prices and rewards.
/// </summary>
public class EggLogicManager
{
	/// <summary>
	/// Selects the active list: 1 friend, 2 ticket, 3 crystal, 4 active.
	/// </summary>
	public int OpenEggType;
	public S2CStructEnterEgg _eggInfo;

	public List<int> _friendSmashedList = new List<int>();
	public List<int> _CrystalSmashedList = new List<int>();
	public List<int> _TicketSmashedList = new List<int>();
	public List<int> _ActiveSmashedList = new List<int>();

	public List<List<int>> _eggSmasheds = new List<List<int>>();

	public List<int> _AwardIDlist = new List<int>() ; 


	public List<int> GetCurrentSmashedList()
	{
		List<int> smasheds = GetSmashedlist(OpenEggType);

		return smasheds;
	}

	/// <summary>
	/// For types other than 1 to 4 it returns a new empty list that is not stored, so clearing or
	/// adding to it has no lasting effect.
	/// </summary>
	private List<int> GetSmashedlist(int type)
	{
		List<int> smasheds = new List<int>();

		switch (type)
		{
			case 1:
			 smasheds = _friendSmashedList;
			 break;

			case 3 :
			 smasheds = _CrystalSmashedList;
			 break;

			case 2 :
			 smasheds = _TicketSmashedList;
			 break;

			case 4:
			 smasheds = _ActiveSmashedList;
			 break;
		}

		return smasheds;
	}

	/// <summary>
	/// Replaces the four lists with new ones; references taken earlier keep the old contents.
	/// </summary>
	public void Init()
	{
		_friendSmashedList = new List<int>() ;
		_CrystalSmashedList = new List<int>() ;
		_TicketSmashedList = new List<int>() ;
		_ActiveSmashedList = new List<int>();
	}

	public void InitCurrent()
	{
		List<int> eggSmashList = GetSmashedlist(OpenEggType);
		eggSmashList.Clear();
	}

	public void RefreshEggState(List<StructEggItemCount> itemCounts)
	{
		foreach(StructEggItemCount item in itemCounts)
		{
			// Server indexes are 1-based and are stored 0-based, so index 3 becomes 2.
			int change = item.index - 1;
			AddEggSmashList(change , OpenEggType);
		}
	}
	
	/// <summary>
	/// Ignores duplicates, so each position appears at most once in a list.
	/// </summary>
	public void AddEggSmashList(int index, int type = 1)
	{
		List<int> smashedlist = new List<int>();
		smashedlist = GetSmashedlist(type);

		if (smashedlist.Contains(index))
		{
			return;
		}
		
		smashedlist.Add(index);

	}

	/// <summary>
	/// Rebuilds _AwardIDlist from the big reward ids on each call; _eggInfo must be set first.
	/// </summary>
	public List<int> GetItemIdList()
	{
		_AwardIDlist = new List<int>();
		foreach(int id in _eggInfo.bigRewards.ids)
		{
			_AwardIDlist.Add(id);
		}
		return _AwardIDlist;
	}

	/// <summary>
	/// Type 1 reads the silver cost and type 2 the gold cost; every other type costs 0.
	/// </summary>
	public int GetPriceByType(int eggType)
	{
		if ( eggType == 1)
		{
			return _eggInfo.sliver_cost;
		}
		else if (eggType == 2)
		{
			return _eggInfo.gold_cost;
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Maps the open egg type to its daily refresh counter; types 2 and 4 share the ticket counter,
	/// and unknown types fall back to the friend counter.
	/// </summary>
	public int GetNextTimes()
	{
		GC_PlayerDayCount_bw countType = GC_PlayerDayCount_bw.GC_EggRefreshCount_friend;
		
		switch(OpenEggType)
		{
		case 1:
			countType =  GC_PlayerDayCount_bw.GC_EggRefreshCount_friend;
			break;

		case 3:
			countType = GC_PlayerDayCount_bw.GC_EggRefreshCount_crystal;
			break;

		case 2:
			countType = GC_PlayerDayCount_bw.GC_EggRefreshCount_ticket;
			break;

		case 4:
			countType = GC_PlayerDayCount_bw.GC_EggRefreshCount_ticket;
			break;
		}

		return Game.GainDayCountByType_bw(countType);
	}
}
#endregion
