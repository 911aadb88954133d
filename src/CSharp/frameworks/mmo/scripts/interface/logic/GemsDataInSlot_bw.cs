/*
 * Shows one gem socket on a piece of equipment. Depending on the socket's state it shows a locked,
 * opened or cleared image, or the gem it holds. Clicking a socket with a gem shows its tooltip.
 * Clicking an empty socket either asks to open it for a cost or asks the server to remove a gem,
 * depending on JewelMgr's checks.
 */
using UnityEngine;

public class GemsDataInSlot_bw : ItemInfoData_bw
{	
	public UISprite _ImageInfo;		// 宝石图片
	public int _Index;				// 对应的宝石生成孔索引
	
	private string _CloseImgStr= "suoa";
	private string _OpenImgStr = "open_hole";	// 开孔时显示图片
	private string _ClearImgStr;		// 初始化图片

	/// <summary>
	/// _ClearImgStr is set in the constructor, while the other two image names are set in their
	/// field initialisers.
	/// </summary>
	public GemsDataInSlot_bw()
		: base()
	{
		_ClearImgStr = "ClearIcon";
	}

	/// <summary>
	/// Close_bw, Open_bw and Clear_bw each drop the held item first. Once the image changes, the
	/// socket has no gem for ToolTips_bw to show.
	/// </summary>
	public void Close_bw()
	{
		_Item = null;
		SetImageInfo_bw(_CloseImgStr);
	}

	public void Open_bw()
	{
		_Item = null;
		 SetImageInfo_bw(_OpenImgStr);
	}

	public void Clear_bw()
	{
		_Item = null;
		SetImageInfo_bw(_ClearImgStr);
	}

	/// <summary>
	/// The tooltip offset is half the x-scale of the socket's sprite, or of a child UITexture when
	/// there is no sprite. For example, a scale of 48 gives an offset of 24. It returns false when
	/// no gem is held, so OnClick goes on to the opening or removal logic.
	/// </summary>
	protected bool ToolTips_bw()
	{
		if (_Item != null)
		{
            UISprite tempSprite = _Image.gameObject.GetComponent<UISprite>();
            UITexture tempTexture = null;
            float tempOffset = 0;
            if (tempSprite != null)
            {
                tempOffset = tempSprite.gameObject.transform.localScale.x;
            }
            else
            {
                tempTexture = _Image.gameObject.GetComponentInChildren<UITexture>();
                tempOffset = tempTexture.gameObject.transform.localScale.x;
            }

            Game.MonitorItemTips_bw(this.gameObject, _Item, this.gameObject.transform.position, tempOffset /2);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The cost grows in a straight line with the index. With num 2 and a configured cost of 50,
	/// the result is (2 + 1) × 50 = 150.
	/// </summary>
	public static int CostMoney_bw(int num)
	{
		int nCost = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
		return (num + 1) * nCost;
	}
	
	private void OnClick()
	{
        // The clicked index is recorded in JewelMgr before anything else, so other code that reads
        // LayinIndex sees this socket.
        Game.JewelMgr.LayinIndex = _Index;
       
		if (!ToolTips_bw())
		{
			ClientItem tempItem = null;
			Game.ItemPublican.LocateItemData_bw(Game.JewelMgr.CurEqipItemID,out tempItem);
			
			// The socket-opening prompt is shown only when the current equipment is found and
			// GemCommon returns false for this index.
			bool bRes = Game.JewelMgr.GemCommon(Game.JewelMgr.CurEqipItemID, _Index);
			//打开宝石空
			if (tempItem != null && !bRes)
			{
				// The amount shown is 10 times GemFlogCount. For example, a count of 3 shows 30 in
				// text 8002. The hole request is sent only from the confirm callback.
				int nNum = 10;
				int nFlogCount = Game.JewelMgr.GemFlogCount(Game.JewelMgr.CurEqipItemID);
				nNum = nNum * nFlogCount;
                MessageBox msg = new MessageBox();
                msg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_8002), nNum), this.gameObject, () =>
                {
                    GameSendMsg.GameGemMakeHole_bw(Game.JewelMgr.CurEqipItemID, _Index);
                }, null, -99999);	
			}
            else if (null != tempItem && 0 != Game.JewelMgr.GemPropFit(Game.JewelMgr.CurEqipItemID, _Index))
            {
                GameSendMsg.GameGemUnEmbed_bw(Game.JewelMgr.CurEqipItemID, _Index);
            }
		}
	}

}
