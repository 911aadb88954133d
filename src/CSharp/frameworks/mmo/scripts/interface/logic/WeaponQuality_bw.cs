/*
 * Makes a weapon entry the current equipment for the gem panel. On a click, or when called
 * directly, it shows the attribute area, reads the entry's item, stores its id in
 * Game.JewelMgr.CurEqipItemID, and then sends _ClickMsgStr to the gem panel.
 */
using UnityEngine;

public class WeaponQuality_bw : MonoBehaviour
{
	public Transform _AttrTrans;		// 同时控制左右界面的脚本
	public UILabel _AttrLabel;			// 属性字段文本值
	public System.Object _Effect;

    public GemsTopPanel_bw _GemsTopPanel;

	public long _Index;				//Item物品唯一ID
	public int _Id; 					//ItemID(gameEquipTbl.ExLS)
	private bool _Inited;
	private Weapon _Weapon;

	public string _ClickMsgStr = "RefreshGemData_bw";//发送给GemsTopPanel的消息方法名

    void OnClick()
    {
		SetStrongPanel_bw();
    }
	/// <summary>
	/// 切换图标时调用
	/// </summary>
	public void SetStrongPanel_bw()
	{
		// The attribute transform is activated first, so the check below passes and the item is
		// read.
		if (!_AttrTrans.active)
		{
			_AttrTrans.gameObject.SetActiveRecursively(true);
		}
		
		if ( _AttrTrans != null && _AttrTrans.active )
		{
			// The Weapon component is looked up once and reused on later clicks.
			if (_Weapon == null) 
			{ 
				_Weapon = GetComponent<Weapon>();
			}
			
			if (_Weapon != null)
			{ 
				ClientItem item = _Weapon.GetItem_bw();
				_Id = item.GetItemID_bw();
				_Index = item._ItemID;

				// The id is stored before the message is sent, because the gem panel's refresh
				// reads CurEqipItemID.
				Game.JewelMgr.CurEqipItemID = _Index;

				
				if (_GemsTopPanel != null)
				{
					// With the default name, this calls GemsTopPanel_bw.RefreshGemData_bw. A name
					// with no receiver is ignored silently.
					_GemsTopPanel.SendMessage(_ClickMsgStr, SendMessageOptions.DontRequireReceiver);
				}

			}
		}

	}
}
