/*
 * Wraps one table row: an instance is bound to a row, either directly or by index lookup, and then
 * returns cell values by field number until it is released.
 */
using UnityEngine;

public class GameDataBase_bw
{
    protected ExlRow_bw _rowData;

    public object GetExlRowField(int field)
    {
        return _rowData.GetRowField(field);
    }

    public void ReleaseExlData()
    {
        _rowData = null;    
    }
    public void InitExlData( ExlRow_bw rowData )
    {
        _rowData = rowData;    
    }
    public bool InitExlData(int id, ExlData_bw exlData)
    {
        _rowData = exlData.GetRowByIndex(id);
        return !(_rowData == null);
    }
}
