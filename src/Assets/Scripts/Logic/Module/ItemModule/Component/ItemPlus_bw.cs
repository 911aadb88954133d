using UnityEngine;

/*
 * 背包格游戏的显示
 */

/// <summary>
/// 背包扩展按钮
/// </summary>
public class ItemPlus_bw : ItemInfoEx_bw
{
    /// <summary>
	/// 购买消息框的单例模式
	/// </summary>
	private GameObject buyMsgBox;
	
	static MessageBox.OnOK dk = null;
	
	/// <summary>
	/// 计算新扩展包裹格子总和
	/// </summary>
	public static int SlotCost_bw( int nTime)
	{
        // Cost of the next extension is (nTime + 1) * Open_Bag_Cell_Cost. With nTime 0 it is the
        // constant once; with nTime 3 it is four times the constant.
        int cost_constant = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
		return (nTime + 1) * cost_constant;
	}
	
	/// <summary>
	/// 打劫面板
	/// </summary>
	/// <param name="obj"></param>
	void OnClick(object obj)
	{
		if (InfoToolTips_bw() == false && _BLock == true)
		{
            // Reads the main bag counter, while GemItemPlus_bw reads the gem bag one.
            int propCount = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Open_Bag_Size);
            int money = SlotCost_bw(propCount);

			MessageBox mb = new MessageBox();
			
			//弹出兑换箭头
			buyMsgBox = mb.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_309), money),obj as GameObject, () =>
			{
				GameSendMsg.MainBagExtension_bw();
			}
			, null,-99999);
		}
	}
	
	
	/// <summary>
	/// 获得item信息
	/// </summary>
	/// <returns></returns>
	public ClientItem GetItem_bw()
	{
		return _Item as ClientItem;
	}
		
		
	/// <summary>
	/// 设置物品信息
	/// </summary>
	/// <param name="item"></param>
	public void SetItem_bw(ClientItem item)
	{
		SetItemInfo_bw(item);
	}
	
	
	/// <summary>
	/// 一创建
	/// </summary>
	void OnEnable()
	{
		// Drops any stale box reference when the cell is enabled again.
		buyMsgBox = null;	
	}
	
	/// <summary>
	/// 销毁的时候清除msgBox
	/// </summary>
	void OnDisable()
	{
		if (buyMsgBox != null)
		{
			GameObject.Destroy(buyMsgBox);
		}
		buyMsgBox = null;
	}
	
}
