/*
 * One clickable option line in an NPC dialog. It shows a quest, free text or a shop entry, and on
 * click it notifies the parent NPCDialogMgr_bw by message. Every fill method enables the collider
 * and a click disables it, so each option fires once per fill.
 */
using UnityEngine;


using System;

public class NPCDialogInfo_bw : MonoBehaviour
{
    int _NPCShopType = 0;

    public NPCDialogMgr_bw _ParentObj;

    public UILabel _Content;

    QuestPojo_bw _QuestInfo;

    void OnClick()
    {
        this.collider.enabled = false;
        // A shop type set by LoadNPCShopLabel_bw takes precedence over a quest. It is copied to
        // Game before the parent is told, then cleared, so the next fill starts as a quest or text
        // line.
        if (_NPCShopType > 0)
        {
            Game._NPCShopType = _NPCShopType;
            _ParentObj.SendMessage("OnClickNPCShop_bw", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            _ParentObj.SendMessage("OnClickNPCDialog_bw", _QuestInfo, SendMessageOptions.DontRequireReceiver);
           
        }
        _NPCShopType = 0;
    }

    public void InitData_bw(QuestPojo_bw quest)
    {
        string labelString = string.Empty;
        this.collider.enabled = true;
        // Main and side quests get a yellow prefix, and the status adds a suffix; for example, a
        // finishable main quest ends in green text. Other types show the bare name, and other
        // statuses add nothing.
        switch (quest.Type)
        {
            case QuestType_bw.Main:
                labelString = "[FFEA00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3013) + quest.Name + "[-]";
                break;
            case QuestType_bw.Side:
                labelString = "[FFEA00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3014) + quest.Name + "[-]";
                break;
            default:
                labelString = quest.Name;
                break;
        }

        switch (quest.Status)
        {
            case QuestStatus_bw.Acceptable:
                labelString += "[FFEA00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3010) + "[-]";
                break;
            case QuestStatus_bw.Accepted:
                labelString += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3011);
                break;
            case QuestStatus_bw.Finishable:
                labelString += "[6FFF20]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3012) + "[-]";
                break;
        }

        _Content.text = labelString;

        _QuestInfo = quest;
    }

    public void InitContent_bw(string content)
    {
        this.collider.enabled = true;
        _Content.text = content;
    }

    public void LoadNPCShopLabel_bw(int type)
    {
        this.collider.enabled = true;
        // An unknown shop type leaves the text unchanged but still sets _NPCShopType.
        switch ((GCShopType_bw)type)
        {
            case GCShopType_bw.GC_Baoshi:
                _Content.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3027);
                break;
            case GCShopType_bw.GC_Equip:
                _Content.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3028);
                break;
        }

        _NPCShopType = type;
    }
}
