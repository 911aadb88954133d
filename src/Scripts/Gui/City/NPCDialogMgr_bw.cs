/*
 * Opens an NPC dialog. OnShowDialog_bw fills in the name and portrait, then lists an item for each
 * quest in the quest manager whose start or end NPC is this one. Clicking an item
 * (OnClickNPCDialog_bw) picks the dialog lines for the quest's status. Each click on the dialog
 * box (OnClick) advances one line, and after the last line EndQuestDialog_bw accepts or finishes
 * the quest and hides the panel. _CurQuest, _Dialogs and _DialogIndex hold the running dialog
 * between these calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NPC对话框: 显示NPC的名字、头像和他身上的任务(可交/进行中/可接, 每项一个 NPCDialogInfo_bw);
/// 点任务逐句播放任务对话(点对话框下一句), 播完接受或提交任务; 点商店项进入商店
/// </summary>
public class NPCDialogMgr_bw : MonoBehaviour
{
    public const string ShopLevel = "ShopMall";     //商店场景

    public UILabel _NameLbl;            //NPC名字
    public UITexture _NpcHeadTex;       //NPC头像
    public UILabel _DialogLbl;          //对话文本
    public GameObject _ItemPrefab;      //选项预设(带 NPCDialogInfo_bw)
    public UIGrid _ItemGrid;            //选项列表

    private int _NpcId;
    private QuestPojo_bw _CurQuest;
    private List<QuestDialogData_bw> _Dialogs;
    private int _DialogIndex;

    public void OnShowDialog_bw(int npcId)
    {
        _NpcId = npcId;
        // Clears any dialog left over from an earlier open, so a click on the box does nothing
        // until a quest is chosen.
        _CurQuest = null;
        _Dialogs = null;
        gameObject.SetActiveRecursively(true);
        if (_NameLbl != null)
        {
            _NameLbl.text = (string)ExlDataMgr.NPC.GetField(npcId, ExlField_Npc.NpcName);
        }
        if (_NpcHeadTex != null)
        {
            Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw((string)ExlDataMgr.NPC.GetField(npcId, ExlField_Npc.Tex_2), _NpcHeadTex, true);
        }
        if (_DialogLbl != null)
        {
            _DialogLbl.text = string.Empty;
        }
        RefreshQuestItems_bw();
    }

    void RefreshQuestItems_bw()
    {
        if (_ItemGrid == null)
        {
            return;
        }
        // Old items are removed immediately rather than deferred, so Reposition lays out only the
        // new ones.
        NGUITools.RemoveChildImmediate(_ItemGrid.transform);
        // The list order is finishable, then accepted, then acceptable; the first two match on the
        // quest's end NPC and the last on its start NPC.
        foreach (int id in Game.QuestMgr.CanFinishQuestList)
        {
            AddQuestItem_bw(id, ExlField_Task.TaskEnd);
        }
        foreach (int id in Game.QuestMgr.HasAcceptQuestList)
        {
            AddQuestItem_bw(id, ExlField_Task.TaskEnd);
        }
        foreach (int id in Game.QuestMgr.CanAcceptQuestList)
        {
            AddQuestItem_bw(id, ExlField_Task.TaskStart);
        }
        _ItemGrid.Reposition();
    }

    void AddQuestItem_bw(int questId, int npcField)
    {
        object npc = ExlDataMgr.Task.GetField(questId, npcField);
        QuestPojo_bw quest = Game.QuestMgr.GetQuest(questId);
        // Only quests whose chosen NPC field equals this NPC, and that the quest manager knows,
        // get an item.
        if (npc == null || (int)npc != _NpcId || quest == null)
        {
            return;
        }
        GameObject item = NGUITools.AddChild(_ItemGrid.gameObject, _ItemPrefab);
        NPCDialogInfo_bw info = item != null ? item.GetComponent<NPCDialogInfo_bw>() : null;
        if (info != null)
        {
            info._ParentObj = this;
            info.InitData_bw(quest);
        }
    }

    //点了任务项: 播放该任务当前状态的对话
    void OnClickNPCDialog_bw(QuestPojo_bw quest)
    {
        if (quest == null)
        {
            return;
        }
        _CurQuest = quest;
        _DialogIndex = 0;
        switch (quest.Status)
        {
            case QuestStatus_bw.Acceptable:
                _Dialogs = quest.GetAcceptDialogList();
                break;
            case QuestStatus_bw.Finishable:
                _Dialogs = quest.GetFinishDialogList();
                break;
            default:
                _Dialogs = quest.GetUnFinishDialogList();
                break;
        }
        // An empty dialog list ends at once, so the quest is accepted or finished right away.
        ShowDialogLine_bw();
    }

    //点对话框: 下一句
    void OnClick()
    {
        if (_Dialogs != null)
        {
            _DialogIndex++;
            ShowDialogLine_bw();
        }
    }

    void ShowDialogLine_bw()
    {
        if (_Dialogs == null || _DialogIndex >= _Dialogs.Count)
        {
            EndQuestDialog_bw();
            return;
        }
        if (_DialogLbl != null)
        {
            _DialogLbl.text = _Dialogs[_DialogIndex].DialogStr;
        }
    }

    //对话播完: 可接的任务接受, 可交的任务提交, 关闭对话框
    void EndQuestDialog_bw()
    {
        QuestPojo_bw quest = _CurQuest;
        // The state is cleared before the quest manager is called, so a further click on the box
        // finds no dialog.
        _CurQuest = null;
        _Dialogs = null;
        if (quest != null)
        {
            // The status read here, after the lines have played, decides the action; any other
            // status just closes the panel.
            if (quest.Status == QuestStatus_bw.Acceptable)
            {
                Game.QuestMgr.AcceptQuest(quest.ID);
            }
            else if (quest.Status == QuestStatus_bw.Finishable)
            {
                Game.QuestMgr.FinishQuest(quest.ID);
            }
        }
        gameObject.SetActiveRecursively(false);
    }

    //点了商店项(商店类型已记在 Game._NPCShopType)
    void OnClickNPCShop_bw()
    {
        gameObject.SetActiveRecursively(false);
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(ShopLevel, GameClientStatus_bw.E_CS_FeatureSystem);
    }
}
