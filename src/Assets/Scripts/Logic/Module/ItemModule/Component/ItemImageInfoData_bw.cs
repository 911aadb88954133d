/*
 * Draws an item slot's picture as a UITexture whose material is fetched by name, with named states
 * for locked and cleared slots. SetImage_bw swaps any UISprite on the object for a texture child,
 * keeps the sprite's depth, and picks the texture scale from the kind of image.
 */
using UnityEngine;

public class ItemImageInfoData_bw : MonoBehaviour
{
    public static readonly string _LockedStr = "suoa";
    public static readonly string _ClearStr = string.Empty;

    private int count;
	private string _TexName;
	public int _Depth = -1000;
	//图标大小
    public Vector3 _IconScale = new Vector3(73f, 73f, 1f);
	//可清除图片大小
    public Vector3 _ClearScale = new Vector3(35f, 47f, 1f);
	//锁定图片大小
    public Vector3 _LockedScale = new Vector3(35f, 47f, 1f);
	/// <summary>
	/// 空  
	/// </summary>
	public void Empty_bw()
	{
		SetImage_bw(_ClearStr);
	}
	
	/// <summary>
	/// 锁定
	/// </summary>
	public void Lock_bw()
	{
        SetImage_bw(_LockedStr);
	}

	/// <summary>
	/// 设置图片名
	/// </summary>
	public void SetImageName_bw(string dataName)
	{
		if (string.IsNullOrEmpty(dataName))
		{
            SetImage_bw(_ClearStr);
			return;
		}

		SetImage_bw(dataName);
	}
	
	/// <summary>
	/// 可以不回收texure
	/// </summary>
	void OnDestroy()
	{
		// Detaches the material from the texture when an image was set.
		if (_TexName != null)
		{
			UITexture tex = GetComponentInChildren<UITexture>();
			if (tex != null)
			{
				tex.material = null;
			}
			_TexName = null;
		}
	}
	
	/// <summary>
	/// 设置图片
	/// </summary>
	/// <param name="dataName"></param>
	private void SetImage_bw(string dataName)
	{		
		if (_TexName != null)
		{
			_TexName = null;
		}
				
	
		//hack code begin
		UISprite sprite = GetComponent<UISprite>();
		// -1000 marks that no sprite depth was found; it is also the unset default of _Depth,
		// checked below.
		int depth = -1000;
        Vector2 scale = Vector2.zero;
		if (sprite != null)
		{
            scale = (Vector2)sprite.gameObject.transform.localScale;
			depth = sprite.depth;
			// The sprite is removed so only the texture draws; its depth is carried over below.
			Object.Destroy(sprite);
		}	
		
		Vector3 c = this.transform.localScale;
		// x and y scale reset to 1 so the texture's own localScale alone sets the icon size.
		c.x = c.y = 1;
		this.transform.localScale = c;
		//hack code end
		
		UITexture tex = GetComponentInChildren<UITexture>();
		if (tex == null)
		{
			tex = NGUITools.AddWidget<UITexture>(this.gameObject);
			tex.depth = 10;
		}

		tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(dataName, tex);
		
		if (_LockedStr == dataName)
		{
			tex.transform.localScale = _LockedScale;
		}
		else if (_ClearStr == dataName)
		{
			tex.transform.localScale = _ClearScale;
		} 
		else 
		{
			tex.transform.localScale = _IconScale;
		}
		
		// Depth priority: the removed sprite's depth, else _Depth if set, else the 10 given to a
		// newly added texture.
		if (depth != -1000)
		{
			tex.depth = depth;
		}
		else if (_Depth != -1000)
		{
			tex.depth = _Depth;
		}
		_TexName = dataName;
	}
}
