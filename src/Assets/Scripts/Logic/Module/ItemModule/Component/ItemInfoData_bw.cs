/*
 * Base for an item cell: holds the shown item, its image component and a lock flag. A cell is
 * locked after Clear_bw and unlocked by any SetItemProtoInfo_bw call, even with null, which shows
 * an empty image; subclasses combine the flag with InfoToolTips_bw's result to decide whether a
 * click opens item tips or something else.
 */
using UnityEngine;

public class ItemInfoData_bw : MonoBehaviour {

	protected ClientItemSeed _Item; 
	protected ItemImageInfoData_bw _Image;
	private UILabel _ItemCount;
	
	protected bool _BLock = true;
	/// <summary>
	/// 显示详细信息
	/// </summary>
	protected bool InfoToolTips_bw()
	{
		// Returns true only when an item is set; the tip offset is half the x scale of the image's
		// sprite, or of its texture child once the sprite has been replaced.
		if (_Item != null)
		{
            UISprite sprite = _Image.gameObject.GetComponent<UISprite>();
            UITexture tex = null;
            float scale = 0;
            if (sprite != null)
            {
                scale = sprite.gameObject.transform.localScale.x;
            }
            else 
            {
                tex = _Image.gameObject.GetComponentInChildren<UITexture>();
                scale = tex.gameObject.transform.localScale.x;
            }
            
            //显示详细信息
	        Game.MonitorItemTips_bw(gameObject, _Item, this.gameObject.transform.position, scale/2);
			return true;
		}	
		return false;
	}
	
	void OnClick()
	{
		InfoToolTips_bw();
	}
	
	public virtual void Clear_bw()
	{
        GetItemImage_bw().Lock_bw();

		_Item = null;
		
		_BLock = true;
	}
	/// <summary>
	/// 设置物品的数量
	/// </summary>
	/// <param name="count"></param>
	public void SetItemCountNum_bw(int count)
	{
		// The first UILabel child is cached on first use; nothing is written if none exists.
		if (_ItemCount == null)
		{
			_ItemCount = this.GetComponentInChildren<UILabel>();
		}
		if (_ItemCount != null)
		{
			_ItemCount.text = count.ToString();
		}
	}
	/// <summary>
	/// 设置图片信息
	/// </summary>
	public void SetImageInfo_bw(string Data)
	{
		GetItemImage_bw().SetImageName_bw(Data);
	}
		
	/// <summary>
	/// 设置道具类型
	/// </summary>
	public void SetItemProtoInfo_bw(ClientItemSeed item)
	{
		_Item = item;
	
		_BLock = false;
	
		if (_Item == null)
		{
			GetItemImage_bw().SetImageName_bw(null);
		}
		else 
		{
            GetItemImage_bw().SetImageName_bw(_Item.GetItemIconStr_bw());
		}
	}

    public void SetItemProtoInfo_bw(int index)
    {
        // Builds a fresh seed from the index and shows it like any other item.
        ClientItemSeed item = new ClientItemSeed();
        item.InitData_bw(index);
        SetItemProtoInfo_bw(item);
    }
	
	/// <summary>
	/// 以前版本的代码
	/// </summary>
	public ClientItemSeed GetItemProtoInfo_bw()
	{
		return _Item;
	}
	
	/// <summary>
	/// 拿到ItemImageInfo
	/// </summary>
	/// <returns></returns>
	protected ItemImageInfoData_bw GetItemImage_bw()
	{
		if (_Image == null)
		{
			_Image = GetComponentInChildren<ItemImageInfoData_bw>();
		}
		return _Image;
	}
}
