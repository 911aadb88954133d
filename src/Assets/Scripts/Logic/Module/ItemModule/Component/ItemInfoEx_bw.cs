/*
 * Adds a quantity label to the item cell: setting or clearing an item also rewrites the label from
 * the item's _QualityValue.
 */
using UnityEngine;


/// <summary>
/// 道具数量(开始的表现)
/// </summary>
public class ItemInfoEx_bw : ItemInfoData_bw
{
	/// <summary>
	/// 道具数量
	/// </summary>
	private UILabel _ItemCountNum;
	/// <summary>
	/// 拿到ItemCount
	/// </summary>
	/// <returns></returns>
	private UILabel GetItemCountLable()
	{
		if (_ItemCountNum == null)
		{
			_ItemCountNum = GetComponentInChildren<UILabel>();
		}
				
		return _ItemCountNum;
	}



	/// <summary>
	/// 拿到Item
	/// </summary>
	/// <returns></returns>
	public ClientItemInfo GetItemInfo_bw()
	{
		return _Item as ClientItemInfo;
	}
	
	/// <summary>
	/// 设置物品
	/// </summary>
	/// <param name="item"></param>
	public void SetItemInfo_bw(ClientItemInfo item)
	{
		SetItemProtoInfo_bw(item);

        SetItemCountNum_bw();
	}	

	/// <summary>
	/// 清空
	/// </summary>
	public override void Clear_bw()
	{
		base.Clear_bw();

        SetItemCountNum_bw();
	}
	
	/// <summary>
	/// 设置item的数量
	/// </summary>
	public void SetItemCountNum_bw()
	{
		UILabel count = GetItemCountLable();
		if(count == null)
		{
			return;
		}	
		
		ClientItemInfo itemInfo = GetItemInfo_bw();
		
		//只能是1及其以上的道具才能有数量
		if (count != null && itemInfo != null && itemInfo._QualityValue >= 1)
		{
			int rem = itemInfo._QualityValue;
			int length = itemInfo._QualityValue.ToString().Length;
			
			// Five or more digits are shown in units of ten thousand through a text format, with
			// integer division: 25000 shows 2.
			if (length >= 5)
			{
				int remainder = rem / 10000;
                count.text = string.Format(Game.GetText((int)GCGameText_bw.GC_Text_5208), remainder);
			} 
			else if (itemInfo.GetItemGrop_bw() > 1)
			{
				count.text = itemInfo._QualityValue.ToString();
			}
            else  //1件的物品不显示数量
            {
                count.text = string.Empty;
			}
		}
		else
		{
			//没有数据就是空
			count.text = string.Empty;
		}
	}	
}
