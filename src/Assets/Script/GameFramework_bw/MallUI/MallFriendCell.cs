/*
 * One purchasable entry in the friend mall grid. Initial resolves the item for the player's
 * profession and fills the name, quality colour, price, discount widgets and icon from the item
 * table. It enables the buy button only while the purchase limit allows it. A successful purchase
 * reported through OnBuyFriendSuccess shows a tip and re-applies the limit, writing the new counts
 * into the matching entry of Game.MallFriendMgr.dataArray so that a rebuilt grid shows them.
 */
using UnityEngine;

public class MallFriendCell : MonoBehaviour
{
    public UISprite zhekou;
    public UISprite hua_1;
    public UISprite zhekouMoney;
    public UILabel zhekouMoneyVaule;
    public GameObject nameLabel;
    public GameObject moneyLabel;
    public GameObject buyButton;
    public GameObject icon;
    public GameObject Tip;
    public UISprite spr;

    public int itemID;
    public int itemNum;
    public bool itemDiscount;
    public int itemCostType;
    private int cost;

    socket_struct.StructItemCountStr m_Item;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    /// <summary>
    /// Maps a cost type to a currency icon; any type other than 0, 1, 5 and 6 falls back to the
    /// last sprite.
    /// </summary>
    private string SprName(int name)
    {
        if (name == 0)
            return "jinbia";
        else if (name == 1)
            return "zuanshia";
        else if (name == 5)//绑定元宝
            return "ui_texture_64";
        else if (name == 6)//绑定金币
            return "ui_texture_68";
        else
            return "youqingzhi_1";
    }

    public void Initial(socket_struct.StructItemCountStr item)
    {
        m_Item = item;
        // item_id holds either one ID or a comma-separated list indexed by profession; for
        // "101,102,103" and profession 1, the cell shows item 102.
        string[] itemarray = item.item_id.Split(',');
        if (itemarray.Length == 1)
        {
            itemID = int.Parse(item.item_id);
        }
        else
        {
            itemID = int.Parse(itemarray[Game.ClientRoleInfo.profession]);
        }
        ExlRow_bw itemrow = ExlDataMgr.Item.GetRowByIndex(itemID);
        cost = (int)itemrow.GetRowField(ExlField_Item.Buy_3);
        int qua = (int)itemrow.GetRowField(ExlField_Item.ItemLv);
        nameLabel.GetComponent<UILabel>().text = (string)itemrow.GetRowField(ExlField_Item.ItemName);
        // ItemLv indexes the quality colour table, so it must lie within that table's range.
        nameLabel.GetComponent<UILabel>().color=ClientItemSeed._ColorOfQuality[qua];
        spr.spriteName = SprName(item.cost_type);
        moneyLabel.GetComponent<UILabel>().text = MoneyWan.CreatWanMoney(item.total_price);
        // The four discount widgets are shown only for discounted entries, which display
        // after_price beside the full total_price.
        zhekou.gameObject.SetActive(item.discount);
        hua_1.gameObject.SetActive(item.discount);
        zhekouMoney.gameObject.SetActive(item.discount);
        zhekouMoneyVaule.gameObject.SetActive(item.discount);
        if (item.discount)
        {
            zhekouMoney.spriteName = SprName(item.cost_type);
            zhekouMoneyVaule.text = MoneyWan.CreatWanMoney(item.after_price);
        }
        itemDiscount = item.discount;
        itemCostType = item.cost_type;
        // A throwaway ClientItem built from the resolved ID feeds the icon; it is only handed to
        // ItemPlus_bw.
        ClientItem tempItem = new ClientItem();
        tempItem.Init(itemID, 0, 0, string.Empty,true);
        tempItem._SellMallType = 1;
        ItemPlus_bw iconPlus=icon.GetComponent<ItemPlus_bw>();
        iconPlus.SetItem_bw(tempItem);
        icon.GetComponent<ItemPlus_bw>().SetItem_bw(tempItem);
        icon.GetComponentInChildren<UILabel>().text = item.num.ToString();
        itemNum = item.num;
        // Raises the quantity label's draw depth so that it draws above the icon.
        icon.GetComponentInChildren<UILabel>().depth = 1026;

        FriendMallBtnRefer(item);
    }

    private void buyButtonClicked()
    {
        GameSendMsg.BuyFriendMall(m_Item);
    }

    public void OnBuyFriendSuccess(socket_struct.StructItemCountStr item)
    {
        TextTip.Add("PrefabN/UI/TextTip", Tip, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0f, 20f, 0f));
        FriendMallBtnRefer(item);
    }

    //刷新限购button
    void FriendMallBtnRefer(socket_struct.StructItemCountStr item)
    {
        // A count of -1 means there is no purchase limit. Otherwise the button stays enabled while
        // got_count is below count, for example 2 bought out of 3.
        if (item.got_count < item.count || item.count == -1)
        {
            buyButton.GetComponent<UIImageButton>().enable = true;
        }
        else
        {
            buyButton.GetComponent<UIImageButton>().enable = false;
        }
        // Entries are matched on ID string, quantity, discount flag and cost type; only the first
        // match is updated.
        foreach (socket_struct.StructItemCountStr it in Game.MallFriendMgr.dataArray.items)
        {
            if (item.item_id == it.item_id && item.num == it.num && item.discount == it.discount && item.cost_type == it.cost_type)
            {
                it.count = item.count;
                it.got_count = item.got_count;
                it.item_id = item.item_id;
                it.num = item.num;
                break;
            }
        }
    }
}
