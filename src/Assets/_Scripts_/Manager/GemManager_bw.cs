/// <summary>
/// 宝石管理器
/// </summary>
public class GemManager_bw
{
    private ClientItem gFoundProp3 = null;
    private ClientItem gFoundProp2 = null;
    private ClientItem gFoundProp1 = null;
    private ClientItem gFoundProp = null;
    private long gGemPropId;
    /// <summary>
    /// Backs LayinIndex and stays -1 until a slot index is set.
    /// </summary>
    private int gSlitFlag = -1;

    public bool GemCommon(long gproid, int index)
    {
        // Returns the _HasBeOpened flag of the first slot whose _SlotID equals index; false when
        // the item is not found or no slot has that id.
        bool bOpenSlot = false;
        ClientItem prop = null;
        Game.ItemPublican.LocateItemData_bw(gproid, out prop);
        if (prop != null)
        {
            for (int i = 0; i < prop.Mutable.Slots.Length; i++)
            {
                if (prop.Mutable.Slots[i]._SlotID == index)
                {
                    bOpenSlot = prop.Mutable.Slots[i]._HasBeOpened;
                    break;
                }
            }
        }
        return bOpenSlot;
    }

    public int GemFlogCount(long gproid)
    {
        // Counts the opened slots on the located item; 0 when the item is not found.
        int flogcount = 0;
        ClientItem prop = null;
        Game.ItemPublican.LocateItemData_bw(gproid, out prop);
        if (prop != null)
        {
            for (int i = 0; i < prop.Mutable.Slots.Length; i++)
            {
                if (prop.Mutable.Slots[i]._HasBeOpened)
                {
                    flogcount++;
                }
            }
        }

        return flogcount;
    }

    public int GemPropFit(long propid, int index)
    {
        // Returns the _ItemID held in the slot with the given _SlotID, or 0 when the item or the
        // slot is not found.
        int gemitemid = 0;
        ClientItem prop = null;
        Game.ItemPublican.LocateItemData_bw(propid, out prop);
        if (prop != null)
        {
            for (int i = 0; i < prop.Mutable.Slots.Length; i++)
            {
                if (prop.Mutable.Slots[i]._SlotID == index)
                {
                    gemitemid = prop.Mutable.Slots[i]._ItemID;
                    break;
                }
            }
        }
        return gemitemid;
    }

    public void GemSlit(ClientItem prop)
    {
        // A null prop leaves CurEqipItemID at its previous value.
        if (prop != null)
        {
            CurEqipItemID = prop._ItemID;
        }
    }

    /// <summary>
    /// 机制宝石镶嵌界面
    /// </summary>
    /// <param name="prop"></param>
    public void GemLayIn(ClientItem prop)
    {
        // GemLayIn and FoundGem pass the item to the gem UI only when GemUI finds it; otherwise
        // the call does nothing.
        LoadGemStoneUI_bw ui = GemUI();
        if (ui != null)
        {
            ui.SetGemLayIn_bw(prop);
        }
    }

    /// <summary>
    /// 机制宝石合成界面
    /// </summary>
    /// <param name="prop"></param>
    public void FoundGem(ClientItem prop)
    {
        LoadGemStoneUI_bw ui = GemUI();
        if (ui != null)
        {
            ui.SetGemCompose_bw(prop);
        }
    }

    /// <summary>
    /// 获取UI对象的脚本类实例
    /// </summary>
    /// <returns></returns>
    public static LoadGemStoneUI_bw GemUI()
    {
        LoadGemStoneUI_bw uiInstance = null;
        // GameObject.Find returns only an active object named StrongPanel, and the component is
        // then searched on it and its children; either lookup failing gives a null result.
        UnityEngine.GameObject RootGo = UnityEngine.GameObject.Find("StrongPanel");
        if (RootGo != null)
        {
            uiInstance = RootGo.GetComponentInChildren<LoadGemStoneUI_bw>();
        }

        return uiInstance;
    }

    /// <summary>
    /// 当前镶嵌孔
    /// </summary>
    public int LayinIndex
    {
        get { return gSlitFlag; }
        set { gSlitFlag = value; }
    }

    /// <summary>
    /// 合成3级宝石
    /// </summary>
    public ClientItem ComposeItem3
    {
        // The four Compose properties are plain get and set storage; this class never reads or
        // clears them itself.
        get { return gFoundProp3; }
        set { gFoundProp3 = value; }
    }

    /// <summary>
    /// 合成2级级宝石
    /// </summary>
    public ClientItem ComposeItem2
    {
        get { return gFoundProp2; }
        set { gFoundProp2 = value; }
    }

    /// <summary>
    /// 合成1级宝石
    /// </summary>
    public ClientItem ComposeItem1
    {
        get { return gFoundProp1; }
        set { gFoundProp1 = value; }
    }

    /// <summary>
    /// 合成宝石
    /// </summary>
    public ClientItem ComposeItem
    {
        get { return gFoundProp; }
        set { gFoundProp = value; }
    }

    /// <summary>
    /// 当前装备ID
    /// </summary>
    public long CurEqipItemID
    {
        get { return gGemPropId; }
        set { gGemPropId = value; }
    }
}
