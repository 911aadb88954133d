//显示角色装备的界面: EquipPartMgr_bw通过它把装备穿上/脱下, 取得装备格子和图纸格子
public interface IEquipDataOwner_bw
{
    /// <summary>
    /// Clears the shown item in a slot id, whereas SetEquipData_bw takes the item itself.
    /// </summary>
    void ClearEquipData_bw(int slotID);
    void SetEquipData_bw(ClientItem equip);
    EquipDeCraftCellMgr_bw[] GetCraftDatas_bw();
    ItemPlus_bw[] GetItemCellData_bw();
}
