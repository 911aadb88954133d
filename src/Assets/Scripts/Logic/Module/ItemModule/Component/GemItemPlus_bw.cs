/*
 * Jewel-bag cell that also acts as the expansion button: a click on a locked cell with no item
 * asks the player to pay and, on confirm, sends the jewel bag extension request.
 */
using UnityEngine;

/// <summary>
/// 背包扩展按钮
/// </summary>
public class GemItemPlus_bw : ItemInfoEx_bw
{
	/// <summary>
	/// 消息
	/// </summary>
	private GameObject msgBox = null;
	
	static MessageBox.OnOK di = null;
	
	void OnClick(object obj)
	{
		if (InfoToolTips_bw() == false && _BLock == true)
		{
            int count = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Open_GemBag_Size);
			// The price grows with the expansions already bought: 2 bought and a constant of 10
			// cost (2+1)*10 = 30.
			int cost = CostMoney_bw(count);
			
			//购买GemBag
			MessageBox st = new MessageBox();
            msgBox = st.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_309), cost), obj as GameObject, () =>
            {
                GameSendMsg.GemBagExtension_bw();
            }
                , null, -99999);
		}
	}
	public static int CostMoney_bw(int num)
	{
        int cost_constant = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
		return (num + 1) * cost_constant;
	}
	/// <summary>
	/// 获得item信息
	/// </summary>
	/// <returns></returns>
	public ClientItem GetItem_bw()
	{
		return _Item as ClientItem;
	}
	
	public void SetItem_bw(ClientItem item)
	{
		SetItemInfo_bw(item);
	}
	
	void OnEnable()
	{
	}

	/// <summary>
	/// 销毁的时候清除msgBox
	/// </summary>
	void OnDisable()
	{
		// Destroys a purchase dialog that is still open when the cell is disabled.
		if (msgBox != null)
		{
			GameObject.Destroy(msgBox);
		}
		msgBox = null;
	}
}
