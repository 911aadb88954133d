/*
 * Drives the craft button. It checks that bag 0 has a free slot and then sends a use-item request
 * that pairs the current craft item with the selected weapon. While enabled, it listens for
 * created items. For a result with item function 20, it updates the weapon list, hides the
 * material effect panel and spawns a drop effect.
 */
using UnityEngine;

public class StrongCreateBtn_bw : MonoBehaviour
{
	public int _Depth;
	public GameObject _StuffPrefab;			// 装备石头引子
	public Transform _StuffDownTransform;	// 往神秘盒子里丢东西
	public CreateWeapon_bw _CreateWeapon;
	public Transform _StuffTransform;		// 动画特效克隆父体
	/// <summary>
	/// 监控是否打造出枪
	/// </summary> 
	private void CreateItemDelegate(ClientItem item)
	{
		// Created items whose function is not 20 are ignored.
		if (item.GetItemFunc_bw() != 20)
		{ 
			return; 
		}

		if (_CreateWeapon != null) 
		{ 
			_CreateWeapon.UpdateWeaponList_bw(item); 
		}

		// 关闭负责掉入材料的动画特效容器
		_StuffTransform = _CreateWeapon._StuffPanel;
		_StuffTransform.gameObject.SetActiveRecursively(false);
        
		// 生成掉落气泡
		Transform t = _StuffPrefab.transform;
		// The effect is parented under _StuffDownTransform when it is set. The prefab's local
		// transform is then copied, and its sprite is drawn at _Depth.
		GameObject obj = GameObject.Instantiate(_StuffPrefab) as GameObject;
        if (_StuffDownTransform != null)
        {
            obj.transform.parent = _StuffDownTransform;
        }
		obj.transform.localScale = t.localScale;
		obj.transform.localRotation = t.localRotation;
		obj.transform.localPosition = t.localPosition;
		UISprite sprite = obj.GetComponent<UISprite>();
		sprite.depth = _Depth;
	}

	void OnEnable()
	{
		 Singleton<Game>.Instance.CreateItemEvt += CreateItemDelegate;
	}

	void OnDisable()
	{
		 Singleton<Game>.Instance.CreateItemEvt -= CreateItemDelegate;
	}

	private void CloseSelf()
	{
		gameObject.SetActiveRecursively(false);
	}

	private void DoCraftBtn()
	{
		ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(0);
		// With no empty slot in bag 0, text 2105 is shown and no request is sent.
		if (bag.GetEmptySlotNum_bw() == 0)
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_2105);
		}
		else
		{
			DoMakeCraft();
		}
	}

	private void DoMakeCraft()
	{
		if (_CreateWeapon != null && _CreateWeapon.CurWeaponObj != null)
		{
			ClientItem item = null;
			Weapon weapon = _CreateWeapon.CurWeaponObj.GetComponent<Weapon>();
			if (weapon != null)
			{
				item = weapon.GetItem_bw();
			}
			
			if (item != null)
			{
				// The request is sent only when the creator has a current weapon object whose
				// Weapon component returns an item.
				GameSendMsg.UseItem_bw(_CreateWeapon.CurCraftItem._ItemID, item._ItemID, 0);
			}
		}
		
	}
}
