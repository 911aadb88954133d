//装备上一个宝石插槽的信息(见EquipVariableAttr_bw的"stn="数据: 槽号,是否打开,宝石道具ID)
public struct SLOT_STR_INFO_OBJ
{
    public int _SlotID;                                                 //插槽序号
    public bool _HasBeOpened;                                           //是否已打孔
    /// <summary>
    /// ClientItemInfo lists a gem for a slot only when the slot is opened and this ID is above
    /// zero.
    /// </summary>
    public int _ItemID;                                                 //镶嵌的宝石道具ID, 0/-1表示空
}
