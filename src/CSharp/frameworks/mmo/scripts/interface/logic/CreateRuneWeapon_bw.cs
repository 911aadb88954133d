/*
 * Builds a clickable row of equipment entries, one per item in the player's equipment bag, and
 * makes the first entry the current selection. InitData_bw resets the entry counter, builds the
 * row through InitGridPanel_bw only on its first call, and then clicks the first entry again.
 * InitGridPanel_bw clears the container and passes each bag item to CreateWeapon_bw.
 * CreateWeapon_bw copies a prefab, gives the copy its item and the shared label and transform
 * references, and routes its button message to SetCurWeapon_bw. SetCurWeapon_bw then stores the
 * chosen item id in Game.RuneMgr.
 */
using UnityEngine;

public class CreateRuneWeapon_bw : MonoBehaviour
{
	public UITexture _Tex;
	public GameObject _WeaponPrefab;		// 创建的种族枪预先体
	public Transform _RightTopTransform;	// 右上角背景图
	public UILabel _AttrLabel;				// 武器强化当前值（p值，则dbLabel）
	public Transform _ParentTransform;		// 父系根有variesCenter
	public Transform _AttrTransform;
	
	private GemsTopPanel_bw _GemsTopPanel;	// 生成宝石镶嵌信息面板
	private int _Index; 					//  控制枪的空间位置移动
	private bool _Init;						
	private UIGrid _Grid;					// ParentTransform父系趋向
	private GameObject _firstEquip;			// 第一次进入时，有装备时
	public string _ClickMsgStr = "RefreshGemData_bw";

	//////////////////////////////////////////////////////////////////////////////////////////////////
	public void InitData_bw()
	{
		// The first entry is recognised by _Index reaching 1, so the counter must be zero before
		// InitGridPanel_bw runs. Here it is reset on every call, even when the row is not rebuilt.
		_Index = 0;

		if (!_Init)
		{
			InitGridPanel_bw();
			WeaponQuality_bw quality = GetComponentInChildren<WeaponQuality_bw>() as WeaponQuality_bw;
			if (quality != null)
			{
				quality.SetStrongPanel_bw();
			}

			_Init = true;
		}

		if(_firstEquip!=null)
		{
			// The radio start state is set before the click is sent, so the first entry also shows
			// as selected when the panel is opened again.
			_firstEquip.GetComponentInChildren<UIRadioButton>().Startstate = true;

			_firstEquip.SendMessage("OnClick");
		}
	}

	// 点击切换"种族枪"目标
    void SetCurWeapon_bw(GameObject obj)
    {
        // UIButtonMessage passes in the clicked entry's GameObject. That object must carry a
        // Weapon component whose item id becomes the current rune equipment before the two monitor
        // calls run.
        ClientItem item = obj.GetComponent<Weapon>().GetItem_bw();
             
        Game.RuneMgr.CurEqipID = item._ItemID;

        Game.MonitorUpdateRuneInfoSize_bw();
        Game.MonitorXiLianRune_bw(null, Enum_XiLian_Type.Enum_XiLian_Equip);

    }

	// 功能按钮，修炼界面
	public void InitGridPanel_bw()
	{
		// 移除所有子类（初始化时，要替换图标）
		NGUITools.RemoveChildImmediate(_ParentTransform);
		// Children are removed first so that a rebuild does not stack new entries beside the old
		// ones. The rest of this step runs only when the equipment bag and its item list exist.
		ClientContainerObj_bw m_Bag = Game.StockTake.GetPlayerEquipmentBag_bw();
		if (m_Bag != null && m_Bag.ItemDataList != null)
		{         
			foreach (ClientItem item in m_Bag.ItemDataList)
			{					
				CreateWeapon_bw(item);
			}
			if (_Grid == null) { _Grid = _ParentTransform.GetComponent<UIGrid>(); }
			if (_Grid != null) { _Grid.Reposition(); }//自动调整位置
			// After the grid repositions its children, the container keeps its x and y, and its
			// local z is forced to -1.
			_ParentTransform.localPosition = new Vector3(_ParentTransform.localPosition.x, _ParentTransform.localPosition.y, -1f);

		}
	}
	
	/// <summary>
	/// Each bag item is checked against its GameEquip row. Only items whose PartType is not 8 get
	/// an entry, so skipped items do not advance _Index.
	/// </summary>
	private void CreateWeapon_bw(ClientItem item)
	{
		if (item != null && _WeaponPrefab != null)
		{
			int itemID = item.GetItemID_bw();
            
			int nPartType = 0;
			ExlRow_bw tempExlRow = ExlDataMgr.GameEquip.GetRowByIndex(itemID);
            // A missing PartType field leaves nPartType at 0, so the item is treated as a normal
            // entry and not skipped.
            if (tempExlRow.GetRowField(ExlField_GameEquip.PartType) != null)
            {
                nPartType = (int)(tempExlRow.GetRowField(ExlField_GameEquip.PartType));
            }
            
			if (nPartType != 8)
			{
                Transform t = _WeaponPrefab.transform;
				GameObject obj = GameObject.Instantiate(_WeaponPrefab) as GameObject;
				_Index++;

				// The first created copy is stored in _firstEquip, so InitData_bw can click it
				// again later.
				if (_Index == 1)
				{
					_firstEquip = obj;

					obj.GetComponentInChildren<UIRadioButton>().Startstate=true;
				}
                if (_ParentTransform != null)
                {
                    obj.transform.parent = _ParentTransform;

                    UIDragObject drag = obj.GetComponent<UIDragObject>();

                    drag.target = _ParentTransform;
                }

				// These values are copied after parenting, so the copy takes the prefab's local
				// scale, rotation and position relative to _ParentTransform.
				obj.transform.localScale = t.localScale;
				obj.transform.localRotation = t.localRotation;
				obj.transform.localPosition = t.localPosition;
				Weapon weapon = obj.GetComponent<Weapon>();
				if (weapon != null)
				{
					weapon.SetItem_bw(item);
				}

				// 为种族枪装载按钮的function方法
				WeaponQuality_bw quality = obj.GetComponent<WeaponQuality_bw>();
				// These are the same references the entry's WeaponQuality_bw uses when it is
				// clicked. It sends _ClickMsgStr to the gem panel and shows the attribute
				// transform.
				quality._GemsTopPanel = _GemsTopPanel;
				quality._ClickMsgStr = _ClickMsgStr;
				quality._AttrLabel = _AttrLabel;
				quality._AttrTrans = _AttrTransform;

				UIButtonMessage msg = obj.GetComponent<UIButtonMessage>();
				msg.target = this.gameObject;
				msg.functionName = "SetCurWeapon_bw";

				// The first entry is clicked only after its button target and quality fields are
				// set, so the click reaches SetCurWeapon_bw with everything in place.
				if (_Index == 1)
				{
					obj.SendMessage("OnClick");
				}
			}
		}
	}
}
