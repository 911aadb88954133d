/*
 * Loads one quest's definition from the Task table by id, keeping names, NPCs, text, three accept
 * conditions, three finish conditions and three awards, then builds display text from them on
 * demand. Dialog text comes from the Plot table: ParseCurrentDialogStr splits it into accept,
 * unfinished and finished sections, and ParseDialogList_bw turns one section into mark/text pairs;
 * each list is parsed once and cached. All three award-text methods write the shared
 * _currentAwardStr field, and GetAwardStr rebuilds it only while it is null, so after either daily
 * method runs, GetAwardStr and the accept dialog show that daily text. Init must run first, since
 * the other methods read the arrays it fills.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Fields are protected so subclasses can fill or read them; Init does not set _level, _showTarget
/// or _monsterKillNum.
/// </summary>
public class QuestBasePojo_bw
{
    protected string _monsterKillNum;
    protected string _normal;
    protected string _target;
    protected string _showTarget;
    protected int _dirention;
    protected string _descript;
    protected int _dialongId;
    protected string _npcNameFinish;
    protected int _npcFinish;
    protected string _npcNameAccept;
    protected int _npcAccept;
    protected int _frontQuestId;
    protected QuestType_bw _type;
    protected string _name;
    protected int _level;
    protected int _id;
    /// <summary>
    /// Each array has exactly three slots, and Init fills slots 0 to 2 from table column groups 1
    /// to 3.
    /// </summary>
    protected QuestFactor_bw[] _finishFactorArrs = new QuestFactor_bw[3];
    protected QuestFactor_bw[] _acceptFactorArrs = new QuestFactor_bw[3];
    protected QuestAward[] _questAwardArrs = new QuestAward[3];
    protected string _currentAwardStr;
    /// <summary>
    /// Splits a Plot entry into sections read by index: 0 for accept, 1 for unfinished and 2 for
    /// finished.
    /// </summary>
    private static string[] _paragraphSplit = new string[] { "#Paragraph" };
    private static char[] _dialogSplit = new char[] { '{', '}' };
    /// <summary>
    /// Stays null until the first dialog getter calls ParseCurrentDialogStr; the three lists below
    /// are filled lazily from it.
    /// </summary>
    private string[] _currentDialogList;
    private List<QuestDialogData_bw> _acceptDialogList;
    private List<QuestDialogData_bw> _unFinishDialogList;
    private List<QuestDialogData_bw> _finishedDialogList;

    /// <param name="dialogStr">Dialog字符串</param>
    /// <returns>对话列表</returns>
    public static List<QuestDialogData_bw> ParseDialogList_bw(string dialogStr)
    {
        List<QuestDialogData_bw> dialogList = new List<QuestDialogData_bw>();
        // Braces become separators and empty pieces are dropped, so "{1}{Hello}{0}{Bye}" yields
        // ["1","Hello","0","Bye"], which gives two entries with marks 1 and 0.
        string[] splitStrArr = dialogStr.Split(_dialogSplit, System.StringSplitOptions.RemoveEmptyEntries);
        // Reads tokens in pairs of mark and text; an odd token count makes splitStrArr[i + 1]
        // throw IndexOutOfRangeException, and a non-numeric mark makes int.Parse throw
        // FormatException.
        for (int i = 0; i < splitStrArr.Length; i = i + 2)
        {
            QuestDialogData_bw data = new QuestDialogData_bw();
            data.Mark = int.Parse(splitStrArr[i]);
            data.DialogStr = splitStrArr[i + 1];
            // Without a logged-in role the "#name#" placeholder is left in the text as written.
            if (Game.ClientRoleInfo != null)
            {
                data.DialogStr = data.DialogStr.Replace("#name#", Game.ClientRoleInfo.role_name);
            }
            dialogList.Add(data);
        }

        return dialogList;
    }

    /// <summary>
    /// 当前Dialog字符串
    /// </summary>
    private void ParseCurrentDialogStr()
    {
        string dialogStr = (string)ExlDataMgr.Plot.GetField(_dialongId, 1);
        // Newlines are removed before splitting so that line breaks between braces do not become
        // extra tokens that would shift the mark/text pairing.
        dialogStr = dialogStr.Replace("\n", string.Empty);
        dialogStr = dialogStr.Replace("\r", string.Empty);
        _currentDialogList = dialogStr.Split(_paragraphSplit, System.StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Reads one Task row; GetRowField returns object, so each value is unboxed as int or cast to
    /// string, and a cell holding another type throws InvalidCastException.
    /// </summary>
    protected void Init(int id)
    {
        ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);
        // An unknown id leaves every field at its default and the three arrays holding null
        // entries.
        if (row == null)
        {
            return;
        }
        _id = id;
        _frontQuestId = (int)row.GetRowField(ExlField_Task.TaskLock);
        _type = (QuestType_bw)(int)row.GetRowField(ExlField_Task.TaskType);
        _name = (string)row.GetRowField(ExlField_Task.TaskName);
        _npcFinish = (int)row.GetRowField(ExlField_Task.TaskEnd);
        _npcNameFinish = (string)ExlDataMgr.NPC.GetField(_npcFinish, ExlField_Npc.NpcName);
        _npcAccept = (int)row.GetRowField(ExlField_Task.TaskStart);
        _npcNameAccept = (string)ExlDataMgr.NPC.GetField(_npcAccept, ExlField_Npc.NpcName);
        _target = (string)row.GetRowField(ExlField_Task.TaskText_2);
        _dirention = (int)row.GetRowField(ExlField_Task.Guide);
        _descript = (string)row.GetRowField(ExlField_Task.TaskText_1);
        // Read from the same TaskText_1 column as _descript, so Simple and Desc return the same
        // text.
        _normal = (string)row.GetRowField(ExlField_Task.TaskText_1);
        _dialongId = (int)row.GetRowField(ExlField_Task.TaskPlot);
        // jump moves back through groups of four consecutive columns: i=2 gives 0 (Start_3 group),
        // i=1 gives -4 (group 2), i=0 gives -8 (group 1), so the ExlField_Task values must keep
        // that spacing.
        for (int i = 2; i >= 0; i--)
        {
            int jump = (i - 2) * 4;
            _acceptFactorArrs[i] = new QuestFactor_bw();
            _acceptFactorArrs[i]._factorType = (QuestFactorType_bw)(int)row.GetRowField(ExlField_Task.Start_3 + jump);
            _acceptFactorArrs[i].QuestFactorParem1 = (int)row.GetRowField(ExlField_Task.Sta_3_1 + jump);
            _acceptFactorArrs[i].QuestFactorParem2 = (int)row.GetRowField(ExlField_Task.Sta_3_2 + jump);
            _acceptFactorArrs[i].QuestFactorParem3 = (int)row.GetRowField(ExlField_Task.Sta_3_3 + jump);
        }

        for (int i = 2; i >= 0; i--)
        {
            int jump = (i - 2) * 4;
            _finishFactorArrs[i] = new QuestFactor_bw();
            _finishFactorArrs[i]._factorType = (QuestFactorType_bw)(int)row.GetRowField(ExlField_Task.Finish_3 + jump);
            _finishFactorArrs[i].QuestFactorParem1 = (int)row.GetRowField(ExlField_Task.Fin_3_1 + jump);
            _finishFactorArrs[i].QuestFactorParem2 = (int)row.GetRowField(ExlField_Task.Fin_3_2 + jump);
            _finishFactorArrs[i].QuestFactorParem3 = (int)row.GetRowField(ExlField_Task.Fin_3_3 + jump);
        }

        for (int i = 2; i >= 0; i--)
        {
            // Award columns come in groups of three, so i=1 reads RewardType_3 - 3 and i=0 reads
            // RewardType_3 - 6.
            int jump = (i - 2) * 3;
            _questAwardArrs[i] = new QuestAward();
            _questAwardArrs[i].QuestAwardType = (Encourage_bw)(int)row.GetRowField(ExlField_Task.RewardType_3 + jump);
            _questAwardArrs[i].QuestAwardParem1 = (string)row.GetRowField(ExlField_Task.Reward_3_1 + jump);
            _questAwardArrs[i].QuestAwardParem2 = (int)row.GetRowField(ExlField_Task.Reward_3_2 + jump);
        }

    }

    /// <summary>
    /// Builds the same text as GetAwardDailyStr, with an extra [ffd200]-colored segment added after
    /// the experience and gold amounts.
    /// </summary>
    public string GetDoubleAwardDailyStr()
    {
        string doubleInGameCoinStr = "";
        string doubleExpStr = "";

        if (_level <= 5 && _level > 1)
        {
            string[] doubleAwardCoinStr = GamePlayerConfig_bw.DailyQuestRewardCoinTimes.Split(',');
            string[] doubleAwardExpStr = GamePlayerConfig_bw.DailyQuestRewardExpTimes.Split(',');
        }

        // Overwrites the shared cache, so a later GetAwardStr call returns this text rather than
        // rebuilding it.
        _currentAwardStr = string.Empty;
        foreach (QuestAward award in _questAwardArrs)
        {
            string[] itemIdArr;
            switch (award.QuestAwardType)
            {
                case Encourage_bw.Experience:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + "[6fff20]" + ExlField_Login.GetBasisExp(Game.ClientRoleInfo.role_level) + "[-][ffd200]" + doubleInGameCoinStr + "[-]" + "               ";
                    break;
                case Encourage_bw.Gold:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + "[6fff20]" + ExlField_Login.GetBasisMoney(Game.ClientRoleInfo.role_level) + "[-][ffd200]" + doubleExpStr + "[-]";
                    break;
                case Encourage_bw.Item:
                    itemIdArr = award.QuestAwardParem1.Split(',');
                    foreach (string itemIdStr in itemIdArr)
                    {
                        int itemId = 0;
                        if (int.TryParse(itemIdStr, out itemId))
                        {
                            int reqProfession = (int)ExlDataMgr.Item.GetField(itemId, ExlField_Item.UseRole_1);
                            // Matches on exact equality with a single profession bit or -1: for
                            // profession 2 the required value is 1 << 2 = 4, so an item marked 6
                            // is not listed.
                            if (reqProfession == (1 << Game.ClientRoleInfo.profession) || reqProfession == -1)
                            {
                                _currentAwardStr += (string.Format("{0}[6fff20]x{1}[-]  ",
                                   (string)ExlDataMgr.Item.GetField(itemId, ExlField_Item.ItemName), award.QuestAwardParem2));
                            }
                        }
                    }
                    break;
                case Encourage_bw.RongYu:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                    break;
                case Encourage_bw.Stone:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                    break;
            }

        }
        return _currentAwardStr;
    }

    /// <summary>
    /// Daily awards take experience and gold from the role's level through ExlField_Login rather
    /// than from QuestAwardParem1, and Game.ClientRoleInfo must be non-null here.
    /// </summary>
    public string GetAwardDailyStr()
    {
        _currentAwardStr = string.Empty;
        foreach (QuestAward award in _questAwardArrs)
        {
            string[] itemIdArr;
            switch (award.QuestAwardType)
            {
                case Encourage_bw.Experience:
                    // The long run of spaces after the amount keeps the gold entry apart from
                    // experience on the same line.
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + "[6fff20]" + ExlField_Login.GetBasisExp(Game.ClientRoleInfo.role_level) + "[-]" + "               ";
                    break;
                case Encourage_bw.Gold:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + "[6fff20]" + ExlField_Login.GetBasisMoney(Game.ClientRoleInfo.role_level) + "[-]";
                    break;
                case Encourage_bw.Item:
                    itemIdArr = award.QuestAwardParem1.Split(',');
                    foreach (string itemIdStr in itemIdArr)
                    {
                        int itemId = 0;
                        if (int.TryParse(itemIdStr, out itemId))
                        {
                            int reqProfession = (int)ExlDataMgr.Item.GetField(itemId, ExlField_Item.UseRole_1);
                            if (reqProfession == (1 << Game.ClientRoleInfo.profession) || reqProfession == -1)
                            {
                                _currentAwardStr += (string.Format("{0}[6fff20]x{1}[-]  ",
                                   (string)ExlDataMgr.Item.GetField(itemId, ExlField_Item.ItemName), award.QuestAwardParem2));
                            }
                        }
                    }
                    break;
                case Encourage_bw.RongYu:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                    break;
                case Encourage_bw.Stone:
                    _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                    break;
            }

        }
        return _currentAwardStr;
    }

    /// <summary>
    /// Builds the award line once and caches it in _currentAwardStr; award types outside the five
    /// cases add nothing.
    /// </summary>
    public string GetAwardStr()
    {
        if (_currentAwardStr == null)
        {
            _currentAwardStr = string.Empty;
            foreach (QuestAward award in _questAwardArrs)
            {
                string[] itemIdArr;
                switch (award.QuestAwardType)
                {
                    case Encourage_bw.Experience:
                        // Unlike the daily variants, experience and gold show QuestAwardParem1
                        // exactly as it is stored in the table.
                        _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                        break;
                    case Encourage_bw.Gold:
                        _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                        break;
                    case Encourage_bw.Item:
                        itemIdArr = award.QuestAwardParem1.Split(',');
                        foreach (string itemIdStr in itemIdArr)
                        {
                            int itemId = 0;
                            if (int.TryParse(itemIdStr, out itemId))
                            {
                                int reqProfession = (int)ExlDataMgr.Item.GetField(itemId, ExlField_Item.UseRole_1);
                                if (reqProfession == (1 << Game.ClientRoleInfo.profession) || reqProfession == -1)
                                {
                                    // Each item is shown as its name plus "x" and the shared count
                                    // QuestAwardParem2, so every item in one award slot shows the
                                    // same count.
                                    _currentAwardStr += (string.Format("{0}[6fff20]x{1}[-]  ",
                                       (string)ExlDataMgr.Item.GetField(itemId, ExlField_Item.ItemName), award.QuestAwardParem2));
                                }
                            }
                        }
                        break;
                    case Encourage_bw.RongYu:
                        _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                        break;
                    case Encourage_bw.Stone:
                        _currentAwardStr += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006) + "[6fff20]" + award.QuestAwardParem1 + "[-]  ";
                        break;
                }

            }
        }
        return _currentAwardStr;
    }

    /// <summary>
    /// 有解析
    /// </summary>
    /// <returns></returns>
    public List<QuestDialogData_bw> GetFinishDialogList()
    {
        // Parses the Plot entry only if no section list is cached yet, and needs at least three
        // sections, or the index throws.
        if (_finishedDialogList == null)
        {
            if (_currentDialogList == null)
            {
                ParseCurrentDialogStr();
            }
            _finishedDialogList = ParseDialogList_bw(_currentDialogList[2]);
        }
        return _finishedDialogList;
    }

    /// <summary>
    /// 有解析
    /// </summary>
    /// <returns></returns>
    public List<QuestDialogData_bw> GetUnFinishDialogList()
    {
        // Section 1 is used for the dialog shown while the quest is not yet finished.
        if (_unFinishDialogList == null)
        {
            if (_currentDialogList == null)
            {
                ParseCurrentDialogStr();
            }
            _unFinishDialogList = ParseDialogList_bw(_currentDialogList[1]);
        }
        return _unFinishDialogList;
    }


    public List<QuestDialogData_bw> GetAcceptDialogList()
    {
        // Section 0 is the accept dialog; award text is added only when this list is first built.
        if (_acceptDialogList == null)
        {
            if (_currentDialogList == null)
            {
                ParseCurrentDialogStr();
            }
            _acceptDialogList = ParseDialogList_bw(_currentDialogList[0]);
            // With marks [0,0,2,0] the entry at index 2 has a nonzero mark and gets the award
            // text; with [0,0,0,3] index 2 is zero, so the last entry gets it; lists shorter than
            // two get none.
            if (_acceptDialogList.Count >= 2)
            {
                if (_acceptDialogList[_acceptDialogList.Count - 2].Mark != 0)
                {
                    QuestDialogData_bw tempData = _acceptDialogList[_acceptDialogList.Count - 2];
                    // Changes the cached entry in place, so the award text is added only once per
                    // quest object.
                    tempData.DialogStr = tempData.DialogStr + "\n" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3016) + GetAwardStr();
                }
                else if (_acceptDialogList[_acceptDialogList.Count - 1].Mark != 0)
                {
                    QuestDialogData_bw tempData = _acceptDialogList[_acceptDialogList.Count - 1];
                    tempData.DialogStr = tempData.DialogStr + "\n" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3016) + GetAwardStr();
                }
            }
        }
        return _acceptDialogList;
    }

    /// <summary>
    /// Returns the live array, so changes made by callers also change this quest's data.
    /// </summary>
    public QuestFactor_bw[] FininshConditions
    {
        get { return _finishFactorArrs; }
    }

    public QuestFactor_bw[] AcceptConditions
    {
        get { return _acceptFactorArrs; }
    }

    public QuestAward[] Awards
    {
        get { return _questAwardArrs; }
    }

    public string KillMonster
    {
        get { return _monsterKillNum; }
    }

    public string Simple
    {
        get
        {
            return _normal;
        }
    }

    /// <summary>
    /// Returns _showTarget, which Init does not set, and not the _target value read from
    /// TaskText_2.
    /// </summary>
    public string Target
    {
        get
        {
            return _showTarget;
        }
    }

    public int Direct
    {
        get
        {
            return _dirention;
        }
    }

    public string Desc
    {
        get
        {
            return _descript;
        }
    }

    public int DialogId
    {
        get
        {
            return _dialongId;
        }
    }

    public string FinishNPCName
    {
        get
        {
            return _npcNameFinish;
        }
    }

    public int FinishNPC
    {
        get
        {
            return _npcFinish;
        }
    }

    public string AcceptNPCName
    {
        get
        {
            return _npcNameAccept;
        }
    }

    public int AccecptNPC
    {
        get
        {
            return _npcAccept;
        }
    }

    public int FrontQuestID
    {
        get
        {
            return _frontQuestId;
        }
    }

    public QuestType_bw Type
    {
        get
        {
            return _type;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
    }

    /// <summary>
    /// The only place _level is set; GetDoubleAwardDailyStr checks it for the range 2 to 5.
    /// </summary>
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
        }
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
}

/// <summary>
/// Fields are mutable so GetAcceptDialogList can append award text to a cached entry.
/// </summary>
public class QuestDialogData_bw
{
    public int Mark; //枚举：QuestDialogMark
    public string DialogStr;
}

/// <summary>
/// One condition: a type plus three integer parameters read from consecutive Task columns.
/// </summary>
public class QuestFactor_bw
{
    public QuestFactorType_bw _factorType;
    public int QuestFactorParem1;
    public int QuestFactorParem2;
    public int QuestFactorParem3;
}

/// <summary>
/// One award slot read from three consecutive Task columns.
/// </summary>
public class QuestAward
{
    public Encourage_bw QuestAwardType;
    /// <summary>
    /// For Item awards a comma-separated list of item ids, and entries that fail int.TryParse are
    /// skipped; for other types it is shown as text.
    /// </summary>
    public string QuestAwardParem1;
    /// <summary>
    /// Item count shown after "x" for every item id in QuestAwardParem1.
    /// </summary>
    public int QuestAwardParem2;
}

public class QuestGoTo
{
    public const int GoToStrengthen = -1;
    public const int GoToDevelopment = -2;
    public const int GoToAlchemy = -3;

    public const int GoToBattle = 1000;
}
