/*
 * Shows the current promotion in a fixed array of slot objects, each holding a PromotionItemInfo.
 * On enable it subscribes RefreshItemList to the activity manager's InitMallActivity event and
 * fills the slots at once through InitData. Both methods stop when hasPromotionActy is false, and
 * both drop items beyond the number of slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class PromotionUI : MonoBehaviour {

    public UIPanel itemPanel;
    public UIPanel infoLabelPanel;

    public GameObject[] itemInfoList;

    public UILabel infoLabel;

    public UILabel activityLastLabel;

    void OnEnable()
    {
        Game.MallActivityMgr.InitMallActivity += RefreshItemList;
        InitData();
    }

    void OnDisable()
    {
        Game.MallActivityMgr.InitMallActivity -= RefreshItemList;
    }

    public void InitData()
    {
        if (!Game.MallActivityMgr.hasPromotionActy)
        {
            return;
        }
        // Each timestamp is split on '-', and parts 1 and 2 are shown as date and hour. A value
        // with fewer than three parts throws an IndexOutOfRangeException.
        string sBeginDate = Game.MallActivityMgr.activityBeginTime.Split('-')[1];
        string sBeginHour = Game.MallActivityMgr.activityBeginTime.Split('-')[2];
        string sEndDate = Game.MallActivityMgr.activityEndTime.Split('-')[1];
        string sEndHour = Game.MallActivityMgr.activityEndTime.Split('-')[2];
        activityLastLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3627), sBeginDate, sBeginHour, sEndDate, sEndHour);
        int listNumber = 0;
        // All slots are hidden first, so only the slots refilled below become visible.
        foreach (GameObject tempItemInfo in itemInfoList)
        {
            tempItemInfo.SetActive(false);
        }

        List<StructMallActivityItem> itemList = Game.MallActivityMgr.GetPromotionItemList();
        
        // An empty list returns before NoBoardDisplay is called, leaving every slot hidden.
        if (itemList.Count <= 0)
        {
            return;
        }

        foreach (StructMallActivityItem itemInfo in itemList)
        {
            if (listNumber >= itemInfoList.Length)
            {
                break;
            }
            itemInfoList[listNumber].SetActive(true);
            PromotionItemInfo promotionItemInfo = itemInfoList[listNumber].GetComponent<PromotionItemInfo>();
            promotionItemInfo.InitData(itemInfo);
            listNumber++;
        }
        Game.NoBoardDisplay();
    }


    /// <summary>
    /// Unlike InitData, it leaves the time label alone and hides only the slots still unused after
    /// filling. An empty list returns early and leaves the slots as they were.
    /// </summary>
    public void RefreshItemList(List<StructMallActivityItem> itemList)
    {
        if (!Game.MallActivityMgr.hasPromotionActy)
        {
            return;
        }
        int listNumber = 0;

        if (itemList.Count <= 0)
        {
            return;
        }

        foreach (StructMallActivityItem itemInfo in itemList)
        {
            if (listNumber >= itemInfoList.Length)
            {
                break;
            }
            itemInfoList[listNumber].SetActive(true);
            PromotionItemInfo promotionItemInfo = itemInfoList[listNumber].GetComponent<PromotionItemInfo>();
            promotionItemInfo.InitData(itemInfo);
            listNumber++;
        }

        // With 5 slots and 3 items, slots 0 to 2 are shown and slots 3 and 4 are hidden.
        if (listNumber < itemInfoList.Length)
        {
            for (int i = 0; i < itemInfoList.Length; ++i)
            {
                if (i >= listNumber)
                {
                    itemInfoList[i].SetActive(false);
                }
            }
        }

        Game.NoBoardDisplay();
    }
}
