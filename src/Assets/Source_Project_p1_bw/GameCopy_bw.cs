/*
 * Holds one copy's row from the GameCopy table, plus a star count that callers set. Init must run
 * first: it reads the row's scalar fields, the reward item columns and the comma-separated unlock
 * list into fields that the read-only properties return. PreCopy is worked out only when first
 * read, by scanning every table row for another copy in the same battle whose unlock list contains
 * this copy's id.
 */
using System;

public class GameCopy_bw
{
    public enum CopyDifficulty
    {
        Easy = 1,
        Normal,
        Different,
        Hero,
        Activity
    }
    private int[] _openCopyList;
    private string _copyDesc;
    private int[] _copyAwardItemList;

    private int _copyStar;

    private int _battleId;
    private CopyDifficulty _copyDifficulty;
    private int _connCopy;
    private int _lvLock;

    private string _bossPic;
    private string _name;
    private int _id;
    /// <summary>
    /// -1 means PreCopy has not been computed yet; 0 is stored when no predecessor exists, so the
    /// scan runs at most once.
    /// </summary>
    private int _preCopy = -1;
    /// <summary>
    /// Returns null when the UnLockCopy field is null, so OpenCopys can be null. Example:
    /// "102,,103" gives [102, 103] because empty entries are dropped; a non-numeric entry makes
    /// int.Parse throw.
    /// </summary>
    private int[] ParseOpenCopy_bw(int copyId)
    {
        int[] openCopyId = null;
        object openCopyObj = ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.UnLockCopy);
        if (openCopyObj != null)
        {
            string[] openCopyString = ((string)(openCopyObj)).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            openCopyId = new int[openCopyString.Length];
            for (int i = 0; i < openCopyString.Length; i++)
            {
                openCopyId[i] = int.Parse(openCopyString[i]);
            }
        }
        return openCopyId;
    }
    public void Init(int copyId)
    {
        _id = copyId;
        // The int casts unbox the table value, so they throw if the field is null or not a boxed
        // int; the string casts accept null.
        _battleId = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.TownsType);
        
        _openCopyList = ParseOpenCopy_bw(copyId);
        _copyDesc = (string)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Text);
        _bossPic = (string)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Boss_Tex);
        _copyAwardItemList = new int[ExlField_GameCopy.MaxItemNum];
        _name = (string)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.CopyName);
        _lvLock = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.LvLock);
        _connCopy = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Father);
        // A stored value outside 1 to 5 becomes an undefined CopyDifficulty.
        _copyDifficulty = (CopyDifficulty)(int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Strength_1);
        
        for (int i = 0; i < ExlField_GameCopy.MaxItemNum; i++)
        {
            _copyAwardItemList[i] = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Items[i]);
        }
    }

    public int PreCopy
    {
        get
        {
            // Example: if copy 102 is in the same battle as this copy 103 and its unlock list is
            // [103], the result is 102. If no row matches, the result is 0, and later reads return
            // the cached value.
            if (_preCopy == -1)
            {
                int rowcount = ExlDataMgr.GameCopy.GetRowCount();
                for (int i = 0; i < rowcount; i++)
                {
                    int copyid = (int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, 0);
                    if (copyid != _id)
                    {
                        // BattleId and OpenCopys of the other copy are read, so a match is found
                        // only if that copy's Init has already filled them.
                        GameCopy_bw copy = Game.BattleSysMgr.GetCopy_bw(copyid);
                        if (copy.BattleId == _battleId
                            && copy.OpenCopys != null)
                        {
                            foreach (var openId in copy.OpenCopys)
                            {
                                if (_id == openId)
                                {
                                    _preCopy = copy.ID;
                                    // This leaves only the foreach; the check below ends the row
                                    // loop.
                                    break;
                                }
                            }
                        }
                    }
                    if (_preCopy != -1)
                        break;
                }
                if (_preCopy == -1)
                    _preCopy = 0; 
            }
            return _preCopy;
        }
    }
    public int[] CopyAwardItemList
    {
        get
        {
            return _copyAwardItemList;
        }
    }
    /// <summary>
    /// Init never sets it, so it stays 0 until assigned.
    /// </summary>
    public int CopyStar
    {
        get
        {
            return _copyStar;
        }
        set
        {
            _copyStar = value;
        }
    }

    public int[] OpenCopys
    {
        get
        {
            return _openCopyList;
        }
    }

    public string CopyDesc
    {
        get
        {
            return _copyDesc;
        }
    }

    public CopyDifficulty Difficulty
    {
        get
        {
            return _copyDifficulty;
        }
    }

    public int BattleId
    {
        get
        {
            return _battleId;
        }
    }

    public int LvLock
    {
        get
        {
            return _lvLock;
        }
    }
    public int ConnCopy
    {
        get
        {
            return _connCopy;
        }
    }

    public string BossPic
    {
        get
        {
            return _bossPic;
        }
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
    }
}
