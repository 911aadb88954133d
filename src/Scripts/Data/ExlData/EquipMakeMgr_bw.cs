/*
 * Indexes the equipment-make table by its EquipBefore column, so a source equipment ID leads to
 * its make row. Init must run before any lookup; until then every lookup finds nothing.
 */
using System.Collections.Generic;

/// <summary>
/// 打造表(EquipMake)按原装备查找: 原装备ID(EquipBefore) -> 打造这件装备的图纸行
/// </summary>
public class EquipMakeMgr_bw
{
    private Dictionary<int, ExlRow_bw> _EquipMakeList = new Dictionary<int, ExlRow_bw>();

    public void Init()
    {
        _EquipMakeList.Clear();
        ExlData_bw data = ExlDataMgr.EquipMake;
        if (data == null)
        {
            return;
        }
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow_bw row = data.GetRowByNum(i);
            object before = row.GetRowField(ExlField_EquipMake.EquipBefore);
            // Rows with a missing or non-positive EquipBefore are skipped, and when an ID repeats,
            // the later row wins.
            if (before != null && (int)before > 0)
            {
                _EquipMakeList[(int)before] = row;
            }
        }
    }

    public bool GetEquipMakeData_bw(int equipIndex, out ExlRow_bw record)
    {
        return _EquipMakeList.TryGetValue(equipIndex, out record);
    }
}
