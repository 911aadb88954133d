/*
 * Runs the guide's NPC dialog box. OnShow_bw reads the Plot row named by the popup's Param; plot
 * 12001 is handed to a separately loaded first-dialog prefab, and any other plot text is split
 * into dialog lines with the first one shown. Each click moves _CurDialogId on; after the last
 * line the box hides and the guide manager opens the saved popup's NextPopUp. Turning the box off
 * unloads the NPC head texture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Npc引导对话框
public class GuideNpcDialog_bw : MonoBehaviour 
{

    // 对话文本
    public UILabel _GuideLbl;

    // Npc头像
    public UITexture _NpcHeadTex;

    // Npc名字
    public UILabel _NameLbl;

    private int _CurDialogId;

    private GuidePopUp_bw _PopUpInfo;

    // 该阶段对话
    private List<QuestDialogData_bw> _QuestDialog;

    private void SetDialogText_bw()
    {
        // _CurDialogId must be below _QuestDialog.Count; OnClick checks this before calling.
        QuestDialogData_bw qDlg = _QuestDialog[_CurDialogId];
        // Mark 0 puts the player's role name in the name label. Mark -1 leaves the name and head
        // as they were last shown.
        if (qDlg.Mark == 0)
        {
            if (Game.ClientRoleInfo != null)
            {
                _NameLbl.text = Game.ClientRoleInfo.role_name;
            }                                  
        }
        else if (qDlg.Mark != -1)
        {
            //Mark表示NpcID
            _NameLbl.text = (string)ExlDataMgr.NPC.GetField(qDlg.Mark, ExlField_Npc.NpcName);
            _NpcHeadTex.material.mainTexture = Resources.Load((string)ExlDataMgr.NPC.GetField(qDlg.Mark, ExlField_Npc.Tex_2)) as Texture;
            // MakePixelPerfect resizes the texture widget to the size of the newly loaded head
            // image.
            _NpcHeadTex.MakePixelPerfect();
        }
        _GuideLbl.text = qDlg.DialogStr;
    }

    public void OnShow_bw(GuidePopUp_bw pop)
    {

       int plotId =  pop.Param;
        

       ExlRow_bw plot = ExlDataMgr.Plot.GetRowByIndex(plotId);

       string plotShow = plot.GetRowField(ExlField_Plot.Plot).ToString();

       Debug.Log("dialogId " + plotId);


       // For plot 12001 this box is not shown, and _QuestDialog, _CurDialogId and _PopUpInfo are
       // left as they were; the loaded dialog gets the plot text and the popup instead.
       if (plotId == 12001)
       {     
           GameObject topDlgObj = GameObject.Find("MainUIPanel");
           GameObject temp = Global.Instance.BundleManagerN.LoadBundleResource(_FirstDialog, string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
           GameObject dlg = NGUITools.AddChild(topDlgObj, temp);
           Vector3 v = dlg.transform.localPosition;
           // The copy's z is set to -110 after it is parented, before it is given its data.
           v.z = -110f;
           dlg.transform.localPosition = v;
           GuideFirstDialog firstdlg = dlg.GetComponent<GuideFirstDialog>();
           firstdlg.InitData(plotShow,pop);
       }
       else
       {
           // The line index is reset on every show, so a box shown again starts from its first
           // line.
           _QuestDialog = QuestBasePojo_bw.ParseDialogList_bw(plotShow);
           _CurDialogId = 0;
           _PopUpInfo = pop;
           base.gameObject.SetActiveRecursively(true);
           SetDialogText_bw();      
       }

       


    }

    //点击，显示下一句对话
    void OnClick()
    {
        _CurDialogId++;
        if (_CurDialogId >= _QuestDialog.Count)
        {
            // 隐藏对话框
            base.gameObject.SetActiveRecursively(false);
            Game.GuideMgr.PopUp(_PopUpInfo.NextPopUp);            
        }
        else
        {
            SetDialogText_bw();
        }
    }

    static string _FirstDialog = "PrefabN/UI/BeginnerGuideFirstDialog";

    private void OnDisable()
    {
        // The texture is unloaded and then cleared from the material, so the material does not
        // keep pointing at the unloaded asset.
        UnityEngine.Resources.UnloadAsset(this._NpcHeadTex.material.mainTexture);
        this._NpcHeadTex.material.mainTexture = null;
    }

}
