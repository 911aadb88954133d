/*
 * SetItem_bw stores the item and refreshes the icon and craft level. When the texture or label is
 * unassigned, it finds them among the children. A null item shows the clear icon and empty text.
 */
using UnityEngine;

//强化/打造界面里一把装备的格子: 记住它的道具, 显示图标和强化等级
public class Weapon : MonoBehaviour
{
	public UITexture _Tex;
	public UILabel _LvLabel;

	private ClientItem _Item;

	public ClientItem GetItem_bw()
	{
		return _Item;
	}

	public void SetItem_bw(ClientItem item)
	{
		_Item = item;
		if (_Tex == null)
		{
			_Tex = GetComponentInChildren<UITexture>();
		}
		if (_LvLabel == null)
		{
			_LvLabel = GetComponentInChildren<UILabel>();
		}
		if (_Tex != null)
		{
			_Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(item != null ? item.GetItemIconStr_bw() : ItemImageInfoData_bw._ClearStr, _Tex, false);
		}
		if (_LvLabel != null)
		{
			_LvLabel.text = item != null ? item.GetCraftLvStr_bw() : string.Empty;
		}
	}
}
