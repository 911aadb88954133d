/*
 * Shows one guild-shop slot built from an item ID, a count and a purchase state, and sends a buy
 * request on click. InitData fills the whole slot, and UpdateItemData can later be called alone to
 * switch only the bought state.
 */
using UnityEngine;

/// <summary>
/// 公会商店的一格: 物品、数量, state 非0表示已买过; 点购买发出购买
/// </summary>
public class TradeUnionStoreItemInfo : MonoBehaviour
{
    public ItemPlus_bw m_Item;          //物品格
    public UILabel m_NameLabel;         //物品名
    public UILabel m_NumLabel;          //数量
    public GameObject m_SoldOutMark;    //已购买标记
    public UIImageButton m_BuyBtn;      //购买按钮

    public int m_ItemID;
    public int m_ItemNum;
    private int m_State;

    public void InitData(int itemId, int num, int state)
    {
        m_ItemID = itemId;
        m_ItemNum = num;
        // A fresh ClientItem is built from the ID so the slot can show that item and its name.
        ClientItem item = new ClientItem();
        item.InitData_bw(itemId);
        if (m_Item != null)
        {
            m_Item.SetItem_bw(item);
        }
        if (m_NameLabel != null)
        {
            m_NameLabel.text = item.GetItemName_bw();
        }
        if (m_NumLabel != null)
        {
            // For num 5 this shows "x5".
            m_NumLabel.text = "x" + num;
        }
        UpdateItemData(state);
    }

    public void UpdateItemData(int state)
    {
        m_State = state;
        if (m_SoldOutMark != null)
        {
            m_SoldOutMark.SetActive(state != 0);
        }
        if (m_BuyBtn != null)
        {
            m_BuyBtn.enable = state == 0;
        }
    }

    void OnClickBuy()
    {
        if (m_State == 0)
        {
            // A slot whose state is nonzero sends nothing, even if its button still receives the
            // click.
            GameSendMsg.SendTradeUnionMallBuyItem(m_ItemID, m_ItemNum);
        }
    }
}
