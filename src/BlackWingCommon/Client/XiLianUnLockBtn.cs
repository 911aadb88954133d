/*
 * On click, sends a GlyphsLock_bw request for this button's attribute slot in the current
 * refinement item and slot.
 */
using UnityEngine;

public class XiLianUnLockBtn : MonoBehaviour {

    public XiLianAttrInfo_bw Attr;

    private void OnClick()
    {
        GameSendMsg.GlyphsLock_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, Attr._SlotIndex, 1, (int)Game.RuneMgr.XiLianType);
    }
}
