/// <summary>
/// 符文管理器
/// </summary>
public class GlyphsManager_bw
{
    /// <summary>
    /// Backs HeritageRightItemID; GlyCarryInit does not change it.
    /// </summary>
    private long gCarryRPropid;
    private int gCarryFlag;
    private long gCarryPropid;
    /// <summary>
    /// Backs XiLianType and is set together with the slot and the item by InitSlitFlag.
    /// </summary>
    private Enum_XiLian_Type gslitIndex;
    private long gSlitPropid;
    /// <summary>
    /// Backs CurXiLianSlot; GlyProp reads it to pick the rune slot when the id is the current
    /// equipment.
    /// </summary>
    private int gSlitFlag = -1;
    /// <summary>
    /// Backs CurEqipID and the lookup in GlyphsEquipProp; stays -1 until EquipInit or the setter
    /// runs.
    /// </summary>
    private long glyEquipid = -1;

    /// <summary>
    /// 对应等级相对品质颜色
    /// </summary> 
    /// <param name="propid"></param> 
    /// <param name="ind"></param> 
    /// <param name="g"></param> 
    public UnityEngine.Color GetColor(long propid, int ind, int g)
    {
        // Picks a band color for value g within the min-max range of the item's quality 4, 5 or 6.
        // For example, min 10 and max 40 give intervalValue 10: g = 15 is green, 25 blue, 35
        // purple, 40 or more lemon, and anything below 10 stays white.
        UnityEngine.Color clor = UnityEngine.Color.white;
        ClientItem prop = GlyProp(propid);
        ExlRow_bw GlyphsDataS = GlyphsEff(ind);
        if (GlyphsDataS != null && prop != null)
        {
            int vlaue = 0;
            int valuemin = 0;
            // Any other quality leaves min and max at 0, so intervalValue is 0: g = 0 becomes
            // green, any positive g becomes lemon, and a negative g stays white.
            if (prop.GetItemQualityValue_bw() == 4)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max);
                valuemin = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Min);
            }
            else if (prop.GetItemQualityValue_bw() == 5)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max1);
                valuemin = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Min1);
            }
            else if (prop.GetItemQualityValue_bw() == 6)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max2);
                valuemin = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Min2);
            }
            // Integer division: with min 10 and max 21 the interval is 3, so green covers 10 to
            // 13, blue 14 to 16, and purple runs above 16 and below 21.
            int intervalValue = (vlaue - valuemin) / 3;
            if (g >= valuemin && g <= valuemin + intervalValue)
            {
                clor = UnityEngine.Color.green;
            }
            else if (g > (valuemin + intervalValue) && g <= (valuemin + 2 * intervalValue))
            {
                clor = ClientItemInfo._BlueTint;
            }
            else if (g > (valuemin + 2 * intervalValue) && g < vlaue)
            {
                clor = ClientItemInfo._PurpleTint;
            }
            else if (g >= vlaue)
            {
                clor = ClientItemInfo._Lemon;
            }
        }
        return clor;
    }

    /// <summary>
    /// 对应等级相对品质颜色
    /// </summary>
    /// <param name="glzs"></param>
    /// <param name="ind"></param>
    /// <param name="g"></param>
    public UnityEngine.Color GetColor(int glzs, int ind, int g)
    {
        // Same banding as the item-id overload, but the quality is passed in directly; an int
        // first argument selects this overload, while a long selects the other one.
        UnityEngine.Color clor = UnityEngine.Color.white;
        ExlRow_bw GlyphsDataS = GlyphsEff(ind);
        if (GlyphsDataS != null)
        {
            int vlaue = 0;
            int valuemin = 0;
            if (glzs == 4)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max);
                valuemin = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Min);
            }
            else if (glzs == 5)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max1);
                valuemin = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Min1);
            }
            else if (glzs == 6)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max2);
                valuemin = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Min2);
            }

            int intervalValue = (vlaue - valuemin) / 3;
            if (g >= valuemin && g <= valuemin + intervalValue)
            {
                clor = UnityEngine.Color.green;
            }
            else if (g > (valuemin + intervalValue) && g <= (valuemin + 2 * intervalValue))
            {
                clor = ClientItemInfo._BlueTint;
            }
            else if (g > (valuemin + 2 * intervalValue) && g < vlaue)
            {
                clor = ClientItemInfo._PurpleTint;
            }
            else if (g == vlaue)
            {
                clor = ClientItemInfo._Lemon;
            }
        }
        return clor;
    }

    /// <summary>
    /// 符文对应系数判断当前系数是否符文最大属性.
    /// </summary>
    /// <param name="Glz"></param>
    /// <param name="ind"></param>
    /// <param name="g"></param>
    public bool IsGlyMaxAttr(int Glz, int ind, int g)
    {
        // True only when g equals the Rise_Max column for quality 4, 5 or 6; for other qualities
        // the maximum stays 0, so g = 0 returns true.
        bool bIsMax = false;
        ExlRow_bw GlyphsDataS = GlyphsEff(ind);
        if (GlyphsDataS != null)
        {
            int vlaue = 0;
            if (Glz == 4)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max);
            }
            else if (Glz == 5)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max1);
            }
            else if (Glz == 6)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max2);
            }
            if (vlaue == g)
            {
                bIsMax = true;
            }
        }
        return bIsMax;
    }

    /// <summary>
    /// 符文对应系数判断当前系数是否符文最大属性.
    /// </summary>
    /// <param name="propid"></param>
    /// <param name="ind"></param>
    /// <param name="g"></param>
    public bool IsGlyMaxAttr(long propid, int ind, int g)
    {
        // Same test, with the quality taken from the item that GlyProp returns; false when either
        // that item or the DevilRefresh row is missing.
        bool bIsMax = false;
        ClientItem prop = GlyProp(propid);
        ExlRow_bw GlyphsDataS = GlyphsEff(ind);
        if (GlyphsDataS != null && prop != null)
        {
            int vlaue = 0;

            if (prop.GetItemQualityValue_bw() == 4)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max);
            }
            else if (prop.GetItemQualityValue_bw() == 5)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max1);
            }
            else if (prop.GetItemQualityValue_bw() == 6)
            {
                vlaue = (int)GlyphsDataS.GetRowField(ExlField_DevilRefresh.Rise_Max2);
            }
            if (vlaue == g)
            {
                bIsMax = true;
            }
        }
        return bIsMax;
    }

    /// <summary>
    /// 符文对应系数
    /// </summary>
    private ExlRow_bw GlyphsEff(int ind)
    {
        ExlRow_bw GlyphsDataS = null;
        // Linear scan by row number from 0 that returns the first row whose Buff equals ind, or
        // null when none matches.
        for (int index = 0; index < ExlDataMgr.DevilRefresh.GetRowCount(); index++)
        {
            ExlRow_bw devilrefresh = ExlDataMgr.DevilRefresh.GetRowByNum(index);
            if (devilrefresh != null)
            {
                int indx = (int)devilrefresh.GetRowField(ExlField_DevilRefresh.Buff);
                if (indx == ind)
                {
                    GlyphsDataS = devilrefresh;
                    break;
                }
            }
        }
        return GlyphsDataS;
    }

    /// <summary>
    /// 符文属性
    /// </summary>
    public ClientItem GlyProp(long propid)
    {
        ClientItem prop = null;

        // For the current equipment, the glyph in slot CurXiLianSlot becomes a new ClientItem
        // built from its glyphsId, so the quality comes from that glyph, and the result is null if
        // that slot is empty. Any other id returns Clone_bw of the located item, or null when it
        // is not found.
        if (propid == CurEqipID)
        {
            socket_struct.StructGlyphsHole glys = GlyFlagnews(CurEqipID, CurXiLianSlot);
            if (glys != null)
            {
                ClientItem propItem = new ClientItem();
                propItem.Init(glys.glyphsId, 0, 0, string.Empty, true);
                prop = propItem;
            }
        }
        else
        {
            ClientItem compareProp = null;
            Game.ItemPublican.LocateItemData_bw(propid, out compareProp);
            if (compareProp != null)
            {
                prop = compareProp.Clone_bw();
            }
        }
        return prop;
    }

    /// <summary>
    /// 符文组数
    /// </summary>
    public int GlyphsEffect(int flag)
    {
        int data = -1;
        // Counts distinct Devil ID values among the current equipment's rune slots whose DevilId
        // equals that of row flag. For example, group 7 and slots whose rows are (ID 101, group
        // 7), (101, 7) and (102, 7) give 2; the result is 0 when row flag, the equipment or its
        // slot list is missing.
        System.Collections.ArrayList arr = new System.Collections.ArrayList();
        ExlRow_bw GlyphsDataS = ExlDataMgr.Devil.GetRowByIndex(flag);
        if (GlyphsDataS != null)
        {
            int tgid = (int)GlyphsDataS.GetRowField(ExlField_Devil.DevilId);
            ClientItem prop = GlyphsEquipProp();
            if (prop != null && prop._RuneSlotList != null)
            {
                for (int i = 0; i < prop._RuneSlotList.Count; i++)
                {
                    socket_struct.StructGlyphsHole gls = prop._RuneSlotList[i];
                    ExlRow_bw GlyphsData = ExlDataMgr.Devil.GetRowByIndex(gls.glyphsId);
                    if (GlyphsData != null)
                    {
                        int id = (int)GlyphsData.GetRowField(ExlField_Devil.ID);
                        int wqid = (int)GlyphsData.GetRowField(ExlField_Devil.DevilId);
                        // ArrayList.Contains compares boxed ints by value, so the same ID found in
                        // two slots is counted once.
                        if (tgid == wqid && !arr.Contains(id))
                        {
                            arr.Add(id);
                        }
                    }
                }
            }
        }
        data = arr.Count;
        return data;
    }

    /// <summary>
    /// 当前对应符文槽位
    /// </summary>
    /// <param name="flag"></param>
    public int GlyFlagid(int flag)
    {
        // Returns the DevilId column of row flag, or -1 when that row does not exist.
        int flagid = -1;
        ExlRow_bw GlyphsDataS = ExlDataMgr.Devil.GetRowByIndex(flag);
        if (GlyphsDataS != null)
        {
            flagid = (int)GlyphsDataS.GetRowField(ExlField_Devil.DevilId);
        }
        return flagid;
    }

    /// <summary>
    /// 更新装备符文槽位，已有同一槽位则替换，否则添加
    /// </summary>
    /// <param name="GlyphsHole"></param>
    public void FlagUp(socket_struct.S2CStructGlyphsHole GlyphsHole)
    {
        // Locates the equipment by equip_id and ignores an unknown item. The first slot with the
        // same hole number is replaced, otherwise the hole is appended, and a missing slot list is
        // created with this hole as its only element.
        ClientItem prop = null;
        Game.ItemPublican.LocateItemData_bw(GlyphsHole.equip_id, out prop);
        if (prop != null)
        {
            if (prop._RuneSlotList != null)
            {
                bool bSameFlag = false;
                for (int i = 0; i < prop._RuneSlotList.Count; i++)
                {
                    if (prop._RuneSlotList[i].hole == GlyphsHole.glyphs_hole.hole)
                    {
                        bSameFlag = true;
                        prop._RuneSlotList[i] = GlyphsHole.glyphs_hole;
                        break;
                    }
                }
                if (!bSameFlag)
                {
                    prop._RuneSlotList.Add(GlyphsHole.glyphs_hole);
                }
            }
            else
            {
                prop._RuneSlotList = new System.Collections.Generic.List<socket_struct.StructGlyphsHole>();
                prop._RuneSlotList.Add(GlyphsHole.glyphs_hole);
            }
        }
    }

    /// <summary>
    /// 符文槽位
    /// </summary>
    /// <param name="propid"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public socket_struct.StructGlyphsHole GlyFlagnews(long propid, int index)
    {
        // Returns the first slot whose hole equals index; null when the item, its slot list or
        // such a slot is missing.
        socket_struct.StructGlyphsHole gls = null;
        ClientItem compare = null;
        Game.ItemPublican.LocateItemData_bw(propid, out compare);
        if (compare == null || compare._RuneSlotList == null)
        {
            return gls;
        }
        for (int i = 0; i < compare._RuneSlotList.Count; i++)
        {
            if (compare._RuneSlotList[i].hole == index)
            {
                gls = compare._RuneSlotList[i];
                break;
            }
        }
        return gls;
    }

    /// <summary>
    /// 卸载符文槽位
    /// </summary>
    /// <param name="propid"></param>
    /// <param name="index"></param>
    public void GoFlagup(long propid, int index)
    {
        ClientItem prop = null;
        Game.ItemPublican.LocateItemData_bw(propid, out prop);
        if (prop != null && prop._RuneSlotList != null)
        {
            for (int i = 0; i < prop._RuneSlotList.Count; i++)
            {
                if (prop._RuneSlotList[i].hole == index)
                {
                    // Only the first matching hole is removed, and break ends the loop right after
                    // RemoveAt, so the shifted indexes are never visited.
                    prop._RuneSlotList.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 符文管理初始化
    /// </summary>
    public void Init()
    {

    }

    /// <summary>
    /// 类实例初始化
    /// </summary>
    /// <param name="propid"></param>
    /// <param name="index"></param>
    public void GlyCarryInit(long propid, int index)
    {
        // Sets the carried item id and its slot together; HeritageRightItemID is left unchanged.
        gCarryPropid = propid;
        gCarryFlag = index;
    }

    /// <summary>
    /// 当前携带符文道具
    /// </summary>
    public long HeritageRightItemID
    {
        get { return gCarryRPropid; }
        set { gCarryRPropid = value; }
    }

    /// <summary>
    /// 当前携带符文道具槽位
    /// </summary>
    public int CurHeritageSlot
    {
        get { return gCarryFlag; }
        set { gCarryFlag = value; }
    }

    /// <summary>
    /// 当前携带符文道具ID
    /// </summary>
    public long CurHerirageItemID
    {
        get { return gCarryPropid; }
        set { gCarryPropid = value; }
    }

    /// <summary>
    /// 类实例初始化
    /// </summary>
    /// <param name="propid"></param>
    /// <param name="index"></param>
    /// <param name="t"></param>
    public void InitSlitFlag(long propid, int index, Enum_XiLian_Type t)
    {
        // Sets the item, slot and XiLian type in one call; since GlyProp reads CurXiLianSlot, the
        // slot set here decides which glyph it uses for the current equipment.
        CurXiLianItemID = propid;
        gSlitFlag = index;
        gslitIndex = t;
    }

    /// <summary>
    /// 当前符文洗练条类型 
    /// </summary>
    public Enum_XiLian_Type XiLianType
    {
        get { return gslitIndex; }
        set { gslitIndex = value; }
    }

    /// <summary>
    /// 当前洗练条位置
    /// </summary>
    public int CurXiLianSlot
    {
        get { return gSlitFlag; }
        set { gSlitFlag = value; }
    }

    /// <summary>
    /// 当前洗练条
    /// </summary>
    public long CurXiLianItemID
    {
        get { return gSlitPropid; }
        set { gSlitPropid = value; }
    }

    public void EquipInit(long e_id)
    {
        // Writes the same field as CurEqipID, which GlyphsEquipProp and GlyProp use to find the
        // equipment.
        this.glyEquipid = e_id;
    }

    public ClientItem GlyphsEquipProp()
    {
        ClientItem prop = null;
        // Returns whatever LocateItemData_bw yields for glyEquipid; GlyphsEffect checks the result
        // for null before reading its slots.
        Game.ItemPublican.LocateItemData_bw(glyEquipid, out prop);
        return prop;
    }

    /// <summary>
    /// 当前装备ID
    /// </summary>
    public long CurEqipID
    {
        get { return glyEquipid; }
        set { glyEquipid = value; }
    }
}
