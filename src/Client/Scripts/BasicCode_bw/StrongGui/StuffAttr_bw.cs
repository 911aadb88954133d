/*
 * Keeps the item only if its data loads, and shows its tips on click; after a failed load, clicks
 * do nothing.
 */
using UnityEngine;

//打造材料格子: 记住材料道具, 点击显示它的tips
public class StuffAttr_bw : MonoBehaviour
{
	private ClientItemSeed _Item;

	public void InitItem_bw(int itemId)
	{
		ClientItemSeed item = new ClientItemSeed();
		_Item = item.InitData_bw(itemId) ? item : null;
	}

	void OnClick()
	{
		if (_Item != null)
		{
			Game.MonitorItemTips_bw(gameObject, _Item, transform.position, transform.localScale.x / 2);
		}
	}
}
