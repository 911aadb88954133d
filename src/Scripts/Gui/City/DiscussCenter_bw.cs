/*
 * Forwards an NPC id to the dialog manager to open that NPC's dialog.
 */
using UnityEngine;


public class DiscussCenter_bw : MonoBehaviour
{
    public NPCDialogMgr_bw _NPCDialog;

    void OpenNPCDialog_bw(int npcID)
    {
        _NPCDialog.OnShowDialog_bw(npcID);
    }
}
