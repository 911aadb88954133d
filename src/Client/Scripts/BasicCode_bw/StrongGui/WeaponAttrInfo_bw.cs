/*
 * Writes the Weapon item's equipment attribute text to a label, taking WeaponQuality_bw's label
 * when none is set; a missing item gives empty text.
 */
using UnityEngine;

//把这把装备的属性写到它的WeaponQuality_bw所指的属性文字上
public class WeaponAttrInfo_bw : MonoBehaviour
{
	public UILabel _AttrLabel;

	public void SetWeaponAttr_bw()
	{
		Weapon weapon = GetComponent<Weapon>();
		if (_AttrLabel == null)
		{
			WeaponQuality_bw quality = GetComponent<WeaponQuality_bw>();
			if (quality != null)
			{
				_AttrLabel = quality._AttrLabel;
			}
		}
		if (weapon != null && _AttrLabel != null)
		{
			ClientItem item = weapon.GetItem_bw();
			_AttrLabel.text = item != null ? item.GetEquipAttrTTStr_bw() : string.Empty;
		}
	}
}
