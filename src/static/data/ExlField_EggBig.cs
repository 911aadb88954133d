/*
 * Resolves the EggBig table's egg type, cost type and cost columns, and looks up the cost for a
 * given pair of egg type and cost type.
 */
using UnityEngine;
public class ExlField_EggBig : MonoBehaviour
{
    public static readonly int _EggType;
    public static readonly int _CostType;
    public static readonly int _Cost;

    static ExlField_EggBig()
    {
        ExlData_bw table = ExlDataMgr.EggBig;
        if (null !=table)
        {
            table.GetFieldByName("EggType", out _EggType);
            table.GetFieldByName("CostType", out _CostType);
            table.GetFieldByName("Cost", out _Cost);
        }
    }
    public static int GetCostByType(int eggType,int costtype)
    {
        int num = ExlDataMgr.EggBig.GetRowCount();
        for (int i = 0; i < num; i++)
        {            
            int coststype1 = (int)ExlDataMgr.EggBig.GetFieldByRowAndNum(i, ExlField_EggBig._CostType);
            int eggtype1 = (int)ExlDataMgr.EggBig.GetFieldByRowAndNum(i, ExlField_EggBig._EggType);
            // Both keys must match in the same row. The first such row's Cost is returned, and 0
            // is returned when no row matches.
            if (coststype1 == costtype && eggType == eggtype1)
                return (int)ExlDataMgr.EggBig.GetFieldByRowAndNum(i, ExlField_EggBig._Cost);
        }
        return 0;
    }
}
