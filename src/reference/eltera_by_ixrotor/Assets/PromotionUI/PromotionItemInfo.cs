/*
 * Fills one reusable promotion slot from a StructMallActivityItem and asks for confirmation before
 * sending a buy request. InitData works out the discounted price, picks currency sprites by cost
 * type, and chooses a status line that may disable the buy button. ClickBuyItem then sends the
 * stored itemId. While enabled, the slot listens to Game's BuyActivityMall event and shows a tip
 * only when the event's id matches its own item.
 */
using System;
using UnityEngine;
using socket_struct;

public class PromotionItemInfo : MonoBehaviour
{
    public UILabel oldPrice;
    public UILabel newPrice;

    public UILabel sellInfoLbl;

    public UISprite oldSellType;
    public UISprite newSellType;

    public ItemPlus_bw itemPlus;

    public UIImageButton buyBtn;

    public UISprite redLine;

    public UISprite sellTag;

    public GameObject TipsGO;

    /// <summary>
    /// In InitData's sold-out checks, -1 in roleBuyCount or totalCount counts as exempt.
    /// </summary>
    private int itemId = 0;
    private int roleBuyCount = 0;
    private int totalCount = 0;
    private int saleHours = 0;
    private double salePromotion = 0;
    private int spendType = 0;

    private int realSellPrice = 0;

    void OnEnable()
    {
        // Subscribed on enable and removed on disable, so hidden slots show no tips and the
        // handler is never added twice.
        Singleton<Game>.Instance.BuyActivityMall += ShowTips;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.BuyActivityMall -= ShowTips;

    } 

    void ShowTips(int Id)
    {
        if (itemId != Id)
        {
            return;
        }
        TextTip.Add("PrefabN/UI/TextTip", TipsGO, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132).ToString(), Color.green, new Vector3(0, 20, 0));   
    }

    public void InitData(StructMallActivityItem itemInfo)
    {
        itemId = itemInfo.itemId;
        roleBuyCount = itemInfo.roleBuyTimes;
        totalCount = itemInfo.saleCount;
        // sale is in ten-thousandths, so 8000 gives a factor of 0.8.
        salePromotion = itemInfo.sale / 10000.0;
        saleHours = Game.MallActivityMgr.GetMallActivityEndTime(itemInfo);

        ClientItem tempItem = new ClientItem();
        tempItem.InitData_bw(itemId);
        itemPlus.SetItem_bw(tempItem);

        oldPrice.text = tempItem.GetItemExpend_bw().ToString();
        // The price rounds up: a base price of 99 at 0.85 gives 84.15, shown as 85, and 200 at 0.8
        // gives 160.
        realSellPrice = int.Parse(Math.Ceiling(tempItem.GetItemExpend_bw() * salePromotion).ToString());
        
        
        // With no real discount (for example sale 10000), the new price shows "----", the strike
        // line is hidden and the other tag sprite is used.
        if (tempItem.GetItemExpend_bw() == realSellPrice)
        {
            newPrice.text = "----";
            redLine.enabled = false;
            sellTag.spriteName = "ui_texture_71";
        }
        else
        {
            newPrice.text = realSellPrice.ToString();
            redLine.enabled = true;
            sellTag.spriteName = "ui_texture_34";
        }
        
        // Re-enabled on every call, because PromotionUI refills the same slot and an earlier item
        // may have disabled it.
        buyBtn.enable = true;

        spendType = tempItem.GetCostType();

        // Any other cost type leaves both sprites as they were.
        if (spendType == (int)ITEM_COSTTYPE.COSTTYPE_GOLD)
        {
            oldSellType.spriteName = "zuanshia";
            oldSellType.gameObject.transform.localScale = new Vector3(22, 31, 1);
            oldSellType.gameObject.transform.localPosition = new Vector3(0, -100, 0);

            newSellType.spriteName = "zuanshia";
            newSellType.gameObject.transform.localScale = new Vector3(22, 31, 1);
            newSellType.gameObject.transform.localPosition = new Vector3(0, -130, 0);
        }
        else if (spendType == (int)ITEM_COSTTYPE.COSTTYPE_JUDIAN)
        {
            oldSellType.spriteName = "ui_texture_68";
            oldSellType.gameObject.transform.localScale = new Vector3(38, 33, 1);
            oldSellType.gameObject.transform.localPosition = new Vector3(0, -95, 0);

            newSellType.spriteName = "ui_texture_68";
            newSellType.gameObject.transform.localScale = new Vector3(38, 33, 1);
            newSellType.gameObject.transform.localPosition = new Vector3(0, -125, 0);
        }

        // Checks run in order and only the first match sets the label. A total or per-role count
        // that is 0 or below -1, or a negative hour count, means unavailable and disables buying.
        // Otherwise the label shows a positive total count, then a positive per-role count, then
        // the time left.
        if ((totalCount != -1 && totalCount < 1) || (roleBuyCount != -1 && roleBuyCount < 1) || saleHours < 0)
        {
            sellInfoLbl.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3626);
            buyBtn.enable = false;
        }
        else if (totalCount > 0)
        {
            sellInfoLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3622), totalCount);
        }
        else if (roleBuyCount > 0)
        {
            sellInfoLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3623), roleBuyCount);
        }
        else if (saleHours > 0)
        {
            // For example, 50 hours shows as 2 days and 2 hours.
            int days = saleHours / 24;
            int hours = saleHours % 24;
            sellInfoLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3621), days, hours);
        }
        else if (saleHours == 0)
        {
            sellInfoLbl.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3625);
        }   
    }

    void ClickBuyItem()
    {
        // The confirmation box is parented to the object found by this name.
        GameObject mainPanel = GameObject.Find("GameHallUI(Clone)");

        // Both branches send the same request and differ only in the prompt text; other cost types
        // do nothing.
        if (spendType == (int)ITEM_COSTTYPE.COSTTYPE_GOLD)
        {
            MessageBox mb = new MessageBox();
            mb.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9138), newPrice.text), mainPanel,
                () =>
                    {
                        GameSendMsg.SendBuyActivityItems(itemId);
                    }, null, -99999);
        }

        if (spendType == (int)ITEM_COSTTYPE.COSTTYPE_JUDIAN)
        {
            MessageBox mb = new MessageBox();
            mb.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9015), newPrice.text), mainPanel,
                () =>
                    {
                        GameSendMsg.SendBuyActivityItems(itemId);
                    }, null, -99999);
        }
    }
}
