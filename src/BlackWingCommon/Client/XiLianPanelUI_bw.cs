/*
 * Shows the refinement panel for one glyph hole: the rune item in it, its attribute rows, the cost
 * or free-refresh reminder, the tiered set-effect labels and the upload button. RefreshAll_bw
 * drives everything: it looks up the hole from Game.RuneMgr's current item ID and slot, then calls
 * the per-part refreshers in a fixed order. It runs on Start and again whenever Game raises
 * UpdateRuneInfoSizeEvt, which the panel listens to only while enabled. _ItemData is the state
 * shared between steps: RefreshItemInfo_bw sets it and RefreshEffect_bw reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class XiLianPanelUI_bw : MonoBehaviour
{
    public XiLianAttrInfo_bw[] _AttrInfoList;
    public UILabel _RemindLabel;

    public RuneLayInItemInfo_bw _RuneLayInItem;
    public UILabel _BtnText;
    public UIImageButton _UploadBtn;

    public GameObject[] _EffectList;

    public UILabel _NameLabel;

    private Enum_XiLian_Type _XiLianType;
    /// <summary>
    /// Built fresh from the hole's glyphsId on every refresh; it stays null until a hole lookup
    /// succeeds, and while null RefreshEffect_bw does nothing.
    /// </summary>
    private ClientItem _ItemData;

    void Start()
    {
        RefreshAll_bw();
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps a hidden panel from refreshing and
        // leaves no handler on the Game singleton once the object is disabled.
        Singleton<Game>.Instance.UpdateRuneInfoSizeEvt += OnUpdateRune_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UpdateRuneInfoSizeEvt -= OnUpdateRune_bw;
    }

    private void RefreshEffect_bw()
    {
        if (_ItemData != null)
        {
            // Every effect label is first reset to the default text, so a tier this rune lacks
            // does not keep text from an earlier rune.
            for (int i = 0; i < _EffectList.Length; i++)
            {
                string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8014);
                UILabel label = _EffectList[i].GetComponentInChildren<UILabel>();
                label.text = str;
            }

            // Each tier list writes into one fixed label (2-piece to entry 0, 4 to entry 1, 6 to
            // entry 2), so _EffectList needs at least three entries. When a list holds several
            // attributes, the last one's text is what remains.
            foreach (ItemAttrConstObj_bw attrobj in _ItemData.ConstRune.Attribute2)
            {
                UILabel label = _EffectList[0].GetComponentInChildren<UILabel>();
                label.text = attrobj.PackItemToolTipStr_bw() + " (2/6)";
                label.color = ClientItemInfo._DisableTint;
            }

            foreach (ItemAttrConstObj_bw attrobj in _ItemData.ConstRune.Attribute4)
            {
                UILabel label = _EffectList[1].GetComponentInChildren<UILabel>();
                label.text = attrobj.PackItemToolTipStr_bw() + " (4/6)";
                label.color = ClientItemInfo._DisableTint;
            }
            foreach (ItemAttrConstObj_bw attrobj in _ItemData.ConstRune.Attribute6)
            {
                UILabel label = _EffectList[2].GetComponentInChildren<UILabel>();
                label.text = attrobj.PackItemToolTipStr_bw() + " (6/6)";
                label.color = ClientItemInfo._DisableTint;
            }
            // Highlighting applies only in equip mode. GlyphsEffect gives a count for the item:
            // 2-3 lights the first tier, 4-5 the first two, 6 all three, and any other value
            // leaves every tier in the disabled tint. For example, a count of 5 gives active,
            // active, disabled.
            if (Game.RuneMgr.XiLianType == Enum_XiLian_Type.Enum_XiLian_Equip)
            {
                int mul = Game.RuneMgr.GlyphsEffect(_ItemData.GetItemID_bw());
                if (mul == 2 || mul == 3)
                {
                    UILabel label = _EffectList[0].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._ActiveTint;
                    label = _EffectList[1].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._DisableTint;
                    label = _EffectList[2].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._DisableTint;
                }
                else if (mul == 4 || mul == 5)
                {
                    UILabel label = _EffectList[0].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._ActiveTint;
                    label = _EffectList[1].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._ActiveTint;
                    label = _EffectList[2].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._DisableTint;
                }
                else if (mul == 6)
                {
                    UILabel label = _EffectList[0].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._ActiveTint;
                    label = _EffectList[1].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._ActiveTint;
                    label = _EffectList[2].GetComponentInChildren<UILabel>();
                    label.color = ClientItemInfo._ActiveTint;
                }
            }
        }

    }
    public void RefreshBtn_bw()
    {
        // The upload button is usable only in equip refinement mode.
        if (Game.RuneMgr.XiLianType == Enum_XiLian_Type.Enum_XiLian_Equip)
        {
            _UploadBtn.enable = true;
        }
        else
        {
            _UploadBtn.enable = false;
        }
    }

    public void RefreshAll_bw()
    {
        socket_struct.StructGlyphsHole holeInfo = null;
        holeInfo = Game.RuneMgr.GlyFlagnews(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot);
        // With no hole for the current item and slot, nothing on the panel is touched, so it keeps
        // whatever the previous refresh showed.
        if (holeInfo == null)
        {
            return;
        }

        // Item info must come before RefreshEffect_bw, since that step reads the _ItemData set
        // here.
        RefreshItemInfo_bw(holeInfo.glyphsId);
        RefreshAttr_bw(holeInfo.glyphs_infos);
        RefreshMindInfo_bw(holeInfo.glyphs_infos);
        RefreshEffect_bw();
		RefreshBtn_bw();
    }
    
    private void RefreshAttr_bw(List<socket_struct.StructGlyphsInfo> Attrlist)
    {
        // actTimes counts state 0 rows, lockTimes counts rows in state 0 or 2, and lockIndex
        // remembers the infoId of the last row in state 1.
        int actTimes = 0;
        int lockTimes = 0;
        int lockIndex = 0;
        for (int i = 0; i < Attrlist.Count; i++)
        {
            // infoId indexes _AttrInfoList directly, so every id must lie inside that array. Each
            // row is made lockable before the counts below can take that back.
            _AttrInfoList[Attrlist[i].infoId].RefreshInfo_bw(Attrlist[i]);
            _AttrInfoList[Attrlist[i].infoId].CanLock = true;
            if (Attrlist[i].is_locked == 0)
            {
                actTimes++;
                lockTimes++;
                // Only the first state 0 row keeps its activate button; any later ones are hidden.
                if (actTimes > 1)
                {
                    //未激活的属性上要激活失效
                    _AttrInfoList[Attrlist[i].infoId].ActiveBtnHide_bw();
                }
            }
            if (Attrlist[i].is_locked == 2)
            {
                lockTimes++;
            }
            if (Attrlist[i].is_locked == 1)
            {
                lockIndex = Attrlist[i].infoId;
            }
        }
        // Once two or more rows are in state 0 or 2, the state 1 row loses CanLock. Trace: states
        // 1, 2, 0 give lockTimes 2, so the entry at the state 1 row's infoId is blocked. With no
        // state 1 row, lockIndex stays 0 and entry 0 is the one blocked.
        if (lockTimes >= 2)
        {
            _AttrInfoList[lockIndex].CanLock = false;
        }
    }

    private void RefreshItemInfo_bw(int itemid)
    {
        // A ClientItem built only from the item id, with its tooltip turned off, supplies both the
        // slot icon and the coloured name label.
        ClientItem itemInfo = new ClientItem() ;
        itemInfo.Init(itemid, 0, 0, string.Empty, true);
        itemInfo.MutableRune.TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_None;

        _RuneLayInItem.SetItemInfo_bw(itemInfo);

        _NameLabel.text = itemInfo.GetItemName_bw();
        _NameLabel.color = itemInfo.GetItemQualityValueColor_bw();

        _ItemData = itemInfo;
    }
    /// <summary>
    /// Counts rows in state 1; GetUnlockNum_bw below does the same for state 2.
    /// </summary>
    private int GetLockedNum_bw(List<socket_struct.StructGlyphsInfo> Attrlist)
    {
        int lockNum = 0;
        for (int i = 0; i < Attrlist.Count; i++)
        {
            if (Attrlist[i].is_locked == 1)
            {
                lockNum++;
            }
        }
        return lockNum;
    }

    private int GetUnlockNum_bw(List<socket_struct.StructGlyphsInfo> Attrlist)
    {
        int unLockNum = 0;
        for (int i = 0; i < Attrlist.Count; i++)
        {
            if (Attrlist[i].is_locked == 2)
            {
                unLockNum++;
            }
        }
        return unLockNum;
    }

    /// <summary>
    /// Picks one of three cost tiers by lockCout (0, 1 or 2); any other value leaves all three
    /// costs at zero.
    /// </summary>
    private void RefreshRemindInfo_bw(int lockCout, int runeStone, int lzMoney,int coin,int runeStone1, int lzMoney1,int coin1, int runeStone2, int lzMoney2,int coin2)
    {
        int costRuneStone = 0;
        int costLzMoney = 0;
        int costGold = 0;
        if (lockCout == 0)
        {
            costRuneStone = runeStone;
            costLzMoney = lzMoney;
            costGold = coin;
        }
        else if (lockCout == 1)
        {
            costRuneStone = runeStone1;
            costLzMoney = lzMoney1;
            costGold = coin1;
        }
        else if (lockCout == 2)
        {
            costRuneStone = runeStone2;
            costLzMoney = lzMoney2;
            costGold = coin2;
        }

        // While free daily refreshes remain, the reminder shows the daily free total rather than
        // the number left. After that it shows rune stone plus gold if the player holds enough
        // glyphs_stone, or lzMoney plus gold otherwise. Trace: with one state 2 row and no free
        // uses left, the tier is 3 stone, 30 lzMoney and 30000 gold, so a player with 2 stones
        // sees 30 and 30000.
        int brushTimes = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_FuwenRefreshCount);
        if (GamePlayerConfig_bw.RuneDailyFreeBrushNum - brushTimes > 0)
        {
            string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8011);
            _RemindLabel.text = string.Format(str, GamePlayerConfig_bw.RuneDailyFreeBrushNum);
        }
        else if (Game.ClientRoleInfo.glyphs_stone >= costRuneStone)
        {
            string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8006);
            _RemindLabel.text = string.Format(str, costRuneStone, costGold);
        }
        else
        {
            string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8009);
            _RemindLabel.text = string.Format(str, costLzMoney, costGold);
        }
    }

    private void RefreshMindInfo_bw(List<socket_struct.StructGlyphsInfo> Attrlist)
    {
        int unLockNum = 0;
        // The cost tier is chosen by the number of rows in state 2, which is passed on as
        // lockCout.
        unLockNum = GetUnlockNum_bw(Attrlist);
        ClientItem itemInfo = Game.RuneMgr.GlyProp(Game.RuneMgr.CurXiLianItemID);
        // The reminder changes only when GlyProp finds an item for the current ID; otherwise the
        // label keeps its last text. The tiers are fixed as stone, lzMoney and gold of 1/10/10000,
        // 3/30/30000 and 9/90/90000.
        if (itemInfo != null)
        {
            RefreshRemindInfo_bw(unLockNum, 1, 10,10000, 3, 30,30000, 9, 90,90000);
        }
    }

    private void OnUpdateRune_bw()
    {
        RefreshAll_bw();
    }
}
