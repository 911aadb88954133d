/*
 * Runs the equipment refining panel. It shows the chosen item, counts down the equip_str system
 * cooldown every frame, and sends the refine request. When the cooldown blocks refining, it shows
 * a prompt that can request a cooldown refresh. While enabled, it reacts to item data changes for
 * the shown item with a sound, a text tip and a falling effect. It also shows a one-time popup
 * when a gold shortage error is raised.
 */
using UnityEngine;

public class MinbackMgr_bw : MonoBehaviour
{
	public Transform _StuffTransform;	// 提取装备时的动画特效父原型
	public int _Depth;					// 同上sprite深度
	public UITexture _Tex; 				// 装备图
	public GameObject _PrefabStuff; 	// 下落元宝特效
	public UILabel _resultLabel;		// 装备属性变化值
	public UILabel _LvLabel;			// 装备等级文字

	
	public UILabel _CDLabel;			// 洗练冷却时间
	public UIButtonText _BtnText;		// 按钮控制文字
	
	public AudioClip _DataChanged;
	
	public UILabel _VIPInfoLbl;
	
	private ClientItem _Item;
	
	static MessageBox.OnOK ie = null;

	/// <summary>
	///装备洗练确认
	/// </summary> 
	private void MsgOnEquipOk_bw()
	{
		// Nothing happens when no item is set or when the equip_str cooldown cannot be found.
		if (_Item != null)
		{
			TimeWaterCup timeCup = Game.SysCDMgr.GetWaterCup(SystemCD2.equip_str);
			if (timeCup != null)
			{
				if (!timeCup.Forbid)
				{
					// Even when the cooldown allows it, the item must pass CheckMakeStrEquip_bw.
					// If it fails, text 305 is shown instead of the request.
					if (!_Item.CheckMakeStrEquip_bw())
					{
						Game.ShowSystemText(GCGameText_bw.GC_Text_305);
						return;
					}
					GameSendMsg.EquipStreng_bw(_Item._ItemID);
				}
				else
				{
					MessageBox msg = new MessageBox();
					// Whole minutes are taken from the rounded-up seconds, and then one is added.
					// For example, 125.3 becomes 126, then 126 / 60 = 2.1, which truncates to 2
					// and becomes 3.
					int nCD = (int)(System.Math.Ceiling(timeCup.NowML) / 60);
					nCD++;
					msg.Show( string.Format( ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), nCD), transform.parent.gameObject, () =>
					        {
						// The cooldown refresh request is sent only if the prompt is confirmed.
						GameSendMsg.RefreshSystemCD_bw(SystemCDGroup.equip_str, 0);                 
					}, null, -99999);					
				}
			}
		}
	}


	/// <summary>
	/// Anything that is not a ClientItem becomes null. SetItem_bw then clears _Item but leaves the
	/// previous icon and labels on screen.
	/// </summary>
	private void OnEquipChoosed(object user_data)
	{
		ClientItem item = user_data as ClientItem;
		SetItem_bw(item);
	}

 
	public void SetItem_bw(ClientItem item)
	{
		_Item = item;
		if (_Item != null)
		{
			_Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(_Item.GetItemIconStr_bw() , _Tex, false);
			_resultLabel.text = _Item.GetEquipAttrTTStr_bw();
			_LvLabel.text = _Item.Mutable.GetLvStrIntNew_bw();
		}
	}
	
	/// <summary>
	/// Unlike SetItem_bw with null, this also resets the icon to the clear image and empties both
	/// labels.
	/// </summary>
	public void ClearInfo_bw()
	{
		_Item = null;
		_Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(ItemImageInfoData_bw._ClearStr, _Tex, false);
		_resultLabel.text = string.Empty;
		_LvLabel.text = string.Empty;
	}

	void Update()
	{
		TimeWaterCup timeCup = Game.SysCDMgr.GetWaterCup(SystemCD2.equip_str);
		if (timeCup != null)
		{
			if (timeCup.NowML > 0)
			{
				// Remaining seconds are floored and split into minutes and seconds. For example,
				// 125.7 becomes 125, which shows as 2 and 5. The label turns red while the
				// cooldown forbids refining.
				int nCD = (int)(System.Math.Floor(timeCup.NowML));
				_CDLabel.text = string.Format( ExlDataMgr.GetText(GCGameText_bw.GC_Text_301), nCD / 60, nCD % 60);
				_CDLabel.color = timeCup.Forbid ? Color.red : Color.white;
			}
			else
			{
				_CDLabel.text = string.Empty;
				_BtnText.lable.color = Color.white;
			}
			// Button text 300 is shown while refining is allowed and 303 while it is forbidden. It
			// is updated only while the button object is active.
			if (_BtnText.gameObject.active)
        {
				if (!timeCup.Forbid)
				{
					_BtnText.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_300));
				}
				else
				{
					_BtnText.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_303));
				}
			}
		}
		
	}
	
	private void ChangeItemDataDelegate(ClientItem item)
	{
		// Only changes to the item shown on this panel are handled. Updates for any other item id
		// are ignored.
		if (_Item != null && item._ItemID == _Item._ItemID)
		{
			SetItem_bw(item);
			NGUITools.PlaySound(_DataChanged);
			
			TextTip.Add("PrefabN/UI/TextTip", _BtnText.gameObject, ExlDataMgr.GetText(GCGameText_bw.GC_Text_311), Color.green, new Vector3(0, 20, 0));
			
			// 生成提取装备动画特效
			Transform t = _PrefabStuff.transform;
			// The effect is parented under _StuffTransform when it is set. The prefab's local
			// transform is then copied, so it appears where the prefab was laid out, at depth
			// _Depth.
			GameObject obj = GameObject.Instantiate(_PrefabStuff) as GameObject;
			if (_StuffTransform != null)
			{
				obj.transform.parent = _StuffTransform;
			}
			obj.transform.localScale = t.localScale;
			obj.transform.localRotation = t.localRotation;
			obj.transform.localPosition = t.localPosition;
			UISprite sprite = obj.GetComponent<UISprite>();
			sprite.depth = _Depth;
		}
	}
	
	private void GoldNot(int type,string name)
	{
		GameObject go = GameObject.Find("MainUIPanel");
		// The popup needs a MainUIPanel object in the scene. Setting the DragonPearlMgr flag stops
		// further popups while it stays true.
		if(go!=null && !Game.DragonPearlMgr._finestone)
		{
			Game.DragonPearlMgr._finestone=true;
			GameObject prefab = (Resources.Load("PrefabN/UI/Petanimal/PetMoneyOrItemNotm"))as GameObject;
			GameObject obj = NGUITools.AddChild(go, prefab);
			
			PetMoneyOrItemNotmUI _PetMoneyOrItemNotmUI= obj.GetComponent<PetMoneyOrItemNotmUI>();
			
			_PetMoneyOrItemNotmUI.count = type;
			_PetMoneyOrItemNotmUI.Name.text = name;
			
			Vector3 pos = obj.transform.localPosition;
			// The popup's local z is pushed to -180.
			pos.z = -180f;
			
			obj.transform.localPosition= pos;
		}
	}
	
    void OnDisable()
    {
		// 购买元宝不足提示
        Singleton<Game>.Instance.GetErrorGoldNot -= GoldNot;
		Singleton<Game>.Instance.ChangeItemDataEvt -= ChangeItemDataDelegate;
    }

    void OnEnable()
    {
		// 购买元宝不足提示
        Singleton<Game>.Instance.GetErrorGoldNot +=GoldNot;
		Singleton<Game>.Instance.ChangeItemDataEvt += ChangeItemDataDelegate;
		// The VIP line is shown only when the VIP manager reports a positive clear-cooldown value,
		// and that value is inserted into text 9467.
		int clearCd = Game.VipMgr.CanClearEquipCD;
		if (clearCd > 0)
		{
			_VIPInfoLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9467), clearCd);
			_VIPInfoLbl.gameObject.SetActive(true);
		}
		else
		{
			_VIPInfoLbl.gameObject.SetActive(false);			
		}
	}
}
