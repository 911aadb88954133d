/*
 * Drives the panel where items are equipped into role cells, merged and exchanged. OnEnable
 * subscribes to game events, resets the drag state, enables the AngelBlessEquip_bw helper and
 * fills the cells from Game.AngelMgr; OnDisable removes those subscriptions. Equip updates re-run
 * Refresh_bw. A merge notice is stored and shown for confirmation, and OK resends the merge with
 * the stored move arguments. Drag state lives in mSrcItemCell and in the SMOVE held by MOVE. A
 * left-button release or a drop on AngelDargDrop_bw clears both through ResetMouse_bw.
 */
using System;
using System.Collections;
using UnityEngine;
using socket_struct;

public class AngelBlessUI_bw : MonoBehaviour, IAngelEquipOwner_bw
{
    /// <summary>
    /// Holds the latest merge notice so that OnMessageBoxClickOK can resend its move arguments;
    /// each new notice replaces it.
    /// </summary>
    private S2CStructLifeStoneMerge _MergeMsg;
    public AngelBlessColse_bw _AngelBlessClose; //魔灵入射口
    public AngelBlessColse_bw _AngelBlessClose1; //魔灵入射口非激活状态时候
    public AngelBlessItemCell_bw[] _RoleItemCells; //入射口
    public UIPageSliderMgr_bw _PageControl;
    public UICheckBoxEx_bw _CheckBox; //锁定按钮
    private AngelBlessEquip_bw _Equip;
    public RoleAvatar_bw _Avatar;
    public UILabel _ToalPower;
    public String _exchangePrefabPath;
    public UILabel _chip;

    /// <summary>
    /// The cell a drag started from. A non-null value means a drag is in progress, which Update
    /// checks before resetting.
    /// </summary>
    private AngelBlessItemCell_bw mSrcItemCell = null;

    private UICheckBoxEx_bw mChecBox;

    /// <summary>
    /// Move arguments of the current drag; ResetMouse_bw returns every field to -1.
    /// </summary>
    private SMOVE mMove = new SMOVE();

    /// <summary>
    /// Creating the equip helper here makes it exist when OnEnable calls Enable on it.
    /// </summary>
    public AngelBlessUI_bw()
    {
        _Equip = new AngelBlessEquip_bw(this, 8);
    }

    //【设置装备模型】
    void IAngelEquipOwner_bw.SetEquipAvatar(ClientItem equip)
    {
        // The passed item is applied first. The avatar is then rebuilt from the equipment bag, so
        // names found there overwrite the first step.
        if (this._Avatar != null)
        {
            if (equip != null && equip.Const != null)
            {
                int slot = equip.Const.GetPartType_bw();
                if (slot == ExlField_GameEquipSlot.WEAPON)
                {
                    this._Avatar.SetWeaponEquip_bw(equip.Const.GetEquipAvatar_bw());
                }
                else if (slot == ExlField_GameEquipSlot.BODY)
                {
                    this._Avatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
                }
            }

            String strWeaponInfo = null;
            String strBodyInfo = null;

            ClientItem clothes = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
            ClientItem weapon = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
            ClientItem body = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);

            // An equipped fashion item decides the body. It also decides the weapon when the
            // fashion table gives a weapon id above 0; otherwise the equipped weapon's avatar is
            // used.
            if (clothes != null && clothes.Const != null)
            {
                strBodyInfo = this.GetEquipName_bw(clothes.GetItemID_bw(), 0);
                int clotheWeapId = ExlField_Fashion.GetFashionWeapon(clothes.GetItemID_bw());
                if (clotheWeapId > 0)
                {
                    strWeaponInfo = this.GetEquipName_bw(clotheWeapId, 1);
                }
                else
                {
                    if (weapon != null)
                    {
                        strWeaponInfo = weapon.Const.GetEquipAvatar_bw();
                    }
                }
            }
            else
            {
                // Without fashion, weapon and body come straight from the equipped items. An empty
                // slot leaves that part as it was set above.
                if (weapon != null && weapon.Const != null)
                {
                    strWeaponInfo = weapon.Const.GetEquipAvatar_bw();
                }
                if (body != null && body.Const != null)
                {
                    strBodyInfo = body.Const.GetEquipAvatar_bw();
                }
            }
            if (strBodyInfo != null)
            {
                this._Avatar.SetBodyEquip_bw(strBodyInfo);
            }
            if (strWeaponInfo != null)
            {
                this._Avatar.SetWeaponEquip_bw(strWeaponInfo);
            }
        }
    }

    /// <summary>
    /// Only the weapon and body slots are cleared; other part ids are ignored.
    /// </summary>
    void IAngelEquipOwner_bw.ClearEquipAvator(int partID)
    {
        if (this._Avatar != null)
        {
            if (partID == ExlField_GameEquipSlot.WEAPON)
            {
                this._Avatar.SetWeaponEquip_bw(string.Empty);
            }
            else if (partID == ExlField_GameEquipSlot.BODY)
            {
                this._Avatar.SetBodyEquip_bw(string.Empty);
            }
        }
    }

    /// <summary>
    /// Reports the state of the first child check box, which is looked up on first use and is
    /// separate from the serialized _CheckBox.
    /// </summary>
    public bool IsCheckLockBtn_bw()
    {
        if (mChecBox == null)
        {
            mChecBox = GetComponentInChildren<UICheckBoxEx_bw>();
        }
        return mChecBox.isChecked;
    }

    /// <summary>
    /// A left-button release anywhere ends an unfinished drag, so a drop outside every cell does
    /// not leave a stale source cell.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (mSrcItemCell != null)
            {
                ResetMouse_bw();
            }
        }
    }

    /// <summary>
    /// Builds the confirmation text: both names are colour-tagged by their ItemLv quality, then
    /// come the joining text, the exp line and, when level is above 0, a gold level line. If either
    /// item row is missing, no box appears, but the notice is still stored.
    /// </summary>
    void OnGodPowerMerger_bw(S2CStructLifeStoneMerge msg)
    {
        _MergeMsg = msg;
        MessageBox mb = new MessageBox();
        ExlRow_bw row_a = ExlDataMgr.Item.GetRowByIndex(msg.big_stone);
        ExlRow_bw row_b = ExlDataMgr.Item.GetRowByIndex(msg.small_stone);
        if (row_a != null && row_b != null)
        {
            int nQuality = -1;
            // ItemLv indexes ClientItemSeed._ColorStrOfQuality directly, so it must lie within
            // that array.
            nQuality = (int)row_b.GetRowField(ExlField_Item.ItemLv);
            String b_quality = ClientItemSeed._ColorStrOfQuality[nQuality];
            String b_name = (String)row_b.GetRowField(ExlField_Item.ItemName);

            nQuality = (int)row_a.GetRowField(ExlField_Item.ItemLv);
            String a_quality = ClientItemSeed._ColorStrOfQuality[nQuality];
            String a_name = (String)row_a.GetRowField(ExlField_Item.ItemName);

            String text = Game.GetText(5424);
            a_name = String.Format(text, a_name);
            // Wraps the name in an NGUI colour tag such as [rrggbb]name[-], so only that part is
            // coloured.
            a_quality = String.Format("[{0:s}]{1:s}{2:s}", a_quality, a_name, "[-]");

            b_name = String.Format(text, b_name);
            b_quality = String.Format("[{0:s}]{1:s}{2:s}", b_quality, b_name, "[-]");

            string formatString = null;
            string format = Game.GetText(5422);
            formatString = a_quality + format + b_quality;
            string powerFormat = Game.GetText(5423);
            powerFormat = string.Format(powerFormat, msg.exp);

            string levelString = string.Empty;
            if (msg.level > 0)
            {
                string format1 = Game.GetText(5318);
                format1 = string.Format(format1, msg.level);
                levelString = string.Format("[{0:s}]{1:s}{2:s}", "ffcc00", format1, "[-]");
            }


            // Lines are joined with CRLF; with a level of 0 the last line is empty.
            formatString = formatString + "\r\n" + powerFormat + "\r\n" + levelString;
            mb.Show(formatString, this.gameObject, this.gameObject);

        }
    }

    /// <summary>
    /// Resends the stored move arguments to confirm the merge. It relies on OnGodPowerMerger_bw
    /// having stored a notice first.
    /// </summary>
    void OnMessageBoxClickOK()
    {
        GameSendMsg.AlchemyPowerMerge_bw(_MergeMsg.move_arg.pre, _MergeMsg.move_arg.suf, _MergeMsg.move_arg.src_item_id, _MergeMsg.move_arg.dest_item_id, _MergeMsg.move_arg.group_type);
    }

    void OnEnable()
    {
        if (_Avatar != null && _Avatar.gameObject != null)
        {
            _Avatar.gameObject.SetActiveRecursively(true);
        }

        // Each subscription here is removed in OnDisable, so re-enabling the panel does not attach
        // a handler twice.
        Singleton<Game>.Instance.ProcessEnterEvt += OnEnterResp_bw;
        Singleton<Game>.Instance.UpdateGodPowerEquipEvt += OnGodPowerEquipUpdate_bw;
        Singleton<Game>.Instance.GodPowerMergeEvt += OnGodPowerMerger_bw;
        Singleton<Game>.Instance.GetErrorChipNot += GoldNot; //数据请求错误通知
        SetRoleOccupation_bw();
        // Clears any drag left from an earlier opening and unchecks the lock box before the cells
        // are refilled.
        ResetMouse_bw();
        _CheckBox.SetStatus_bw(false);

        // Enable runs before Refresh_bw, which reads the slot lists from Game.AngelMgr.
        _Equip.Enable();
        Refresh_bw();
    }
    /// <summary>
    /// Toggles the lock through the check box's own OnClick handler instead of setting its state.
    /// The call raises no error if no receiver exists.
    /// </summary>
    public void UnLockBtn_bw()
    {
        if (mChecBox == null)
        {
            mChecBox = GetComponentInChildren<UICheckBoxEx_bw>();
        }
        mChecBox.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ProcessEnterEvt -= OnEnterResp_bw;
        Singleton<Game>.Instance.UpdateGodPowerEquipEvt -= OnGodPowerEquipUpdate_bw;
        Singleton<Game>.Instance.GodPowerMergeEvt -= OnGodPowerMerger_bw;
        Singleton<Game>.Instance.GetErrorChipNot -= GoldNot; //数据请求错误通知
        _Equip.Disable();
        // Also turns off the scene object named RoleAvatarCamera2D, found by name, when it exists.
        GameObject go = GameObject.Find("RoleAvatarCamera2D");
        if (go != null)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Pops up a notice under the object named Camera, with type as its count and the given name.
    /// Nothing appears if that object is absent.
    /// </summary>
    void GoldNot(int type, string name)
    {
        GameObject pm = GameObject.Find("Camera");
        if (pm != null)
        {
            GameObject obj = Resources.Load("PrefabN/UI/Petanimal/PetMoneyOrItemNotm") as GameObject;
            GameObject goObject = NGUITools.AddChild(pm, obj);
            PetMoneyOrItemNotmUI money = goObject.GetComponent<PetMoneyOrItemNotmUI>();
            money.count = type;
            money.Name.text = name;
            Vector3 vPos = goObject.transform.localPosition;
            vPos.z = -150;
            goObject.transform.localPosition = vPos;
        }
    }

    void OnGodPowerEquipUpdate_bw()
    {
        this.Refresh_bw();
    }

    /// <summary>
    /// Returns the Avatars field of the equipment row as a string. It returns null for an id of 0
    /// or below, a missing table or a null field.
    /// </summary>
    string GetEquipName_bw(int eid, int MonStyle)
    {
        if (eid > 0 && ExlDataMgr.GameEquip != null)
        {
            ExlRow_bw row = ExlDataMgr.GameEquip.GetRowByIndex(eid);
            if (row.GetRowField(ExlField_GameEquip.Avatars) != null)
            {
                string avatar = row.GetRowField(ExlField_GameEquip.Avatars).ToString();
                return avatar;
            }
        }
        return null;
    }
    void SetRoleOccupation_bw()
    {
        if (Game.ClientRoleInfo != null && this._Avatar != null)
        {
            _Avatar.SetProfession_bw(Game.ClientRoleInfo.profession);
        }
    }
    /// <summary>
    /// Assigns group to every cell, clears the first AlchemyOpenSize cells, then places each
    /// ClientItem at its GodGold_Mutable.Pos. With an open size of 3 and items at positions 0 and
    /// 2, cells 0 to 2 are cleared, cells 0 and 2 are filled, and cell 1 stays empty. Cells from 3
    /// up keep the state they had before the call.
    /// </summary>
    void Refresh_bw(AngelBlessItemCell_bw[] ItemCells, AlchemyEquipData_bw equip, int group)
    {
        foreach (AngelBlessItemCell_bw cell in ItemCells)
        {
            cell.Group = group;
        }
        // AlchemyOpenSize must not exceed ItemCells.Length, or the indexing throws.
        for (int i = 0; i < equip.AlchemyOpenSize; i++)
        {
            ItemCells[i].Clear_bw();
        }

        for (int i = 0; i < equip.AlchemyList.Count; i++)
        {
            ClientItem item = equip.AlchemyList[i] as ClientItem;
            // Positions at or past the end of the cell array are skipped, and entries that are not
            // ClientItem are ignored.
            if (item != null && item.GodGold_Mutable.Pos < ItemCells.Length)
            {
                ItemCells[item.GodGold_Mutable.Pos].SetItem_bw(item);
            }
        }
    }

    bool IsAngelBlessItemCellContainsGodPower_bw(int ItemCellIndex)
    {
        ArrayList AllList = Game.AngelMgr.GetEquipAlchemyList_bw();
        for (int i = 0; i < AllList.Count; i++)
        {
            AlchemyEquipData_bw equip = AllList[i] as AlchemyEquipData_bw;
            if (equip.AlchemyOpenSize == ItemCellIndex)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Locks every role cell, then refills the cells from each equip entry whose AlchemyGroup is 0.
    /// An entry with an open size of 0 triggers no refill, so the cells stay locked. Finally it
    /// shows the total power and the role's chip count.
    /// </summary>
    void Refresh_bw()
    {
        foreach (AngelBlessItemCell_bw cell in this._RoleItemCells)
        {
            cell.Lock_bw();
        }
        ArrayList AllList = Game.AngelMgr.GetEquipAlchemyList_bw();
        for (int i = 0; i < AllList.Count; i++)
        {
            AlchemyEquipData_bw equip = AllList[i] as AlchemyEquipData_bw;
            for (int k = 0; k < equip.AlchemyOpenSize; k++)
            {
                if (equip.AlchemyGroup == 0)
                {
                    Refresh_bw(_RoleItemCells, equip, equip.AlchemyGroup);
                }
            }
        }
        _ToalPower.text = Game.AngelMgr.EquipAlchemyPower.ToString();
        _chip.text = Game.ClientRoleInfo.chip.ToString();
    }

    /// <summary>
    /// Updates cell visibility first, then stores the page in Game.AngelMgr.LastPage.
    /// </summary>
    void OnTurnPage(int page)
    {
        TurnRefresh();
        Game.AngelMgr.LastPage = page;
    }
    void OnEnterResp_bw()
    {
        SetRoleOccupation_bw();
    }
    /// <summary>
    /// Sends a merge request with -1 in every argument, the same value SMOVE uses for unset fields.
    /// </summary>
    public void OnClickAngleBless_bw()
    {
        GameSendMsg.AlchemyPowerMerge_bw(-1, -1, -1, -1, -1);
    }

    /// <summary>
    /// Each call adds a new ChipExchange instance as a child of this panel.
    /// </summary>
    public void OnClickExchange()
    {
        GameObject pre = (GameObject)Resources.Load("PrefabN/UI/Alchemy/ChipExchange", typeof(GameObject));
        GameObject newC = NGUITools.AddChild(this.gameObject, pre);
        Vector3 vPos = newC.transform.localPosition;
        vPos.z = -30;
        newC.transform.localPosition = vPos;
    }
    /// <summary>
    /// An active cell is shown only when it holds an item; inactive cells are always hidden.
    /// </summary>
    void TurnRefresh()
    {
        foreach (AngelBlessItemCell_bw cell in this._RoleItemCells)
        {
            if (cell.gameObject.active)
            {
                if (cell.GetItem_bw() == null)
                {
                    cell.Show_bw(false);
                }
                else
                {
                    cell.Show_bw(true);
                }
            }
            else
            {
                cell.Show_bw(false);
            }
        }
    }

    /// <summary>
    /// Ends a drag: returns MOVE to all -1, clears the source cell and hides the drag cursor.
    /// Update, OnEnable and AngelDargDrop_bw.OnDrop call it.
    /// </summary>
    public void ResetMouse_bw()
    {
        MOVE.Reset();
        this.SetAngelBlessItemCell_bw(null);
        UIDragCursor_bw.SelfUnActive_bw();
    }

    public void SetAngelBlessItemCell_bw(AngelBlessItemCell_bw cell)
    {
        mSrcItemCell = cell;
    }

    public AngelBlessItemCell_bw GetSrcItemCell()
    {
        return mSrcItemCell;
    }

    /// <summary>
    /// The setter replaces the instance outright, and ResetMouse_bw resets whichever instance is
    /// held at the time.
    /// </summary>
    public SMOVE MOVE
    {
        set { mMove = value; }
        get { return mMove; }
    }
}

/// <summary>
/// Holds one drag move's arguments: ifrom, ito, src_id, des_id and grp. A value of -1 marks a field
/// as unset.
/// </summary>
public class SMOVE
{
    public int ifrom;
    public int ito;
    public int src_id;
    public int des_id;
    public int grp;

    /// <summary>
    /// Starts in the unset state, so a fresh instance matches one after Reset.
    /// </summary>
    public SMOVE()
    {
        Reset();
    }

    public void Reset()
    {
        ifrom = -1;
        ito = -1;
        src_id = -1;
        des_id = -1;
        grp = -1;
    }
}
