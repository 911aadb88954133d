/// <summary>
/// Resolves the Chapters table's column positions and offers three lookups keyed on the ID column.
/// GetGoldStar returns at the first matching row, with 0 as the fallback. GetIcon and
/// GetBattleNameById scan every row and keep the last match, falling back to an empty string.
/// </summary>
public class ExlField_Chapters
{
    public static readonly int ID;
    public static readonly int ChaptersName;
    public static readonly int ChaptersLock;
    public static readonly int GoldStar;
    public static readonly int MapTex;
	public static readonly int MapHead;

    static ExlField_Chapters()
    {
        ExlData_bw table = ExlDataMgr.Chapters;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("ChaptersName", out ChaptersName);
            table.GetFieldByName("ChaptersLock", out ChaptersLock);
            table.GetFieldByName("GoldStar", out GoldStar);
            table.GetFieldByName("MapTex", out MapTex);
			table.GetFieldByName("MapHead", out MapHead);
        }
    }
	
    public static int GetGoldStar(int id)
    {
        for (int i = 0; i < ExlDataMgr.Chapters.GetRowCount(); i++)
        {
            int cid = (int)ExlDataMgr.Chapters.GetFieldByRowAndNum(i, ID);
            // Rows whose ID differs are skipped, and the first equal ID ends the scan with that
            // row's GoldStar.
            if (id != cid) continue;
            return (int)ExlDataMgr.Chapters.GetFieldByRowAndNum(i, GoldStar);
        }
        return 0;
    }

    //获取挑战的副本头像
    public static string GetIcon(int battleId)
    {
        string icon = string.Empty;
        // The loop never stops early, so if two rows share battleId, the later row's MapHead
        // replaces the earlier one.
        for (int i = 0; i < ExlDataMgr.Chapters.GetRowCount(); i++)
        {
            int cid = (int)ExlDataMgr.Chapters.GetFieldByRowAndNum(i, ID);
            if (battleId == cid)
                icon = (string)ExlDataMgr.Chapters.GetFieldByRowAndNum(i, MapHead);
        }
        return icon;
    }

    //通过副本id返回副本的名称
    public static string GetBattleNameById(int id)
    {
        string battleName = string.Empty;
        // Uses the same full scan as GetIcon and returns the ChaptersName of the last row with
        // that ID.
        for (int i = 0; i < ExlDataMgr.Chapters.GetRowCount(); i++)
        {
            int cid = (int)ExlDataMgr.Chapters.GetFieldByRowAndNum(i, ID);
            if (id == cid)
                battleName = (string)ExlDataMgr.Chapters.GetFieldByRowAndNum(i, ChaptersName);
        }
        return battleName;
    }
}
