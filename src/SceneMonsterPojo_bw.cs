/*
 * Holds one scene spawn entry: monster ids, row counts, area, timing and trap settings, mostly as
 * plain properties. The MonID setter resets the read cursor, clears the old ids and parses the
 * '#'-separated string into IdList. GetId then hands those ids out in rotation, and UpdateIdIndex
 * repositions the cursor. GetRowCountsByIndex parses LineNums into _Rows on first use and indexes
 * it cyclically. Several backing fields are public, and writing _MonID directly skips the parse
 * that fills IdList.
 */
using System;
using System.Collections.Generic;

public class SceneMonsterPojo_bw : BasePojo_bw
{
	#region private fileds
    public int _IsCopyTask;
    public int _MonDisappear;
	public int _NextCopy;//下一个副本
    public int _Area;
    private int mBattleRadius;
    private char[] _Spilt;
    public string _MonStyle;
    private int mBattleState;
    /// <summary>
    /// Positive ids parsed from MonID; null until a non-empty MonID is first parsed.
    /// </summary>
    private List<int> _IdList;
	public int _LineNum;
    public string _LineNums;
    public int _ComeStage;
    public string _MonID;
    public int _Plot;
    public int _Count;
    public int _ColumnNum;
    private string _range;
    /// <summary>
    /// Row counts parsed from LineNums; created and filled lazily by GetRowCountsByIndex, and once
    /// filled, later LineNums changes are not read again.
    /// </summary>
    private List<int> _Rows;
    public int _MonAppear;
    /// <summary>
    /// Cursor into _IdList used by GetId; it may sit past the end, and GetId wraps it back to 0.
    /// </summary>
    private int _IdsIndex;
    public int _MonNum;

    private int m_trap_num;
    private int m_trigger_type;
    private string m_right_bottom;
    private string m_left_top;
    private string m_emitter_ids;
    private int m_outside;
    private int m_count;
    private int m_IsRandom;
    private int m_delay_time;
    private int m_interval;

	#endregion

    public SceneMonsterPojo_bw()
    {
    }

    /// <summary>
    /// Splits _MonID on '#', skipping empty pieces and dropping ids of 0 or below, so "101##0#102"
    /// gives [101, 102]. A piece that is not an integer makes int.Parse throw. A null or empty
    /// _MonID leaves _IdList as it is; otherwise the list is cleared before refilling.
    /// </summary>
    private void ParseIds()
    {
        if (_Spilt == null)
        {
            _Spilt = new char[1] { '#' };
        }
        if (_MonID != null)
        {
            if (_MonID != string.Empty)
            {
                String[] arr = _MonID.Split(_Spilt);
                if (arr != null)
                {
                    if (arr.Length > 0)
                    {
                        if (_IdList == null)
                        {
                            _IdList = new List<int>();
                        }
                        _IdList.Clear();
                        for (int i = 0; i < arr.Length; i++)
                        {
                            string str = arr[i];
                            if (str != null)
                            {
                                if (str != string.Empty)
                                {
                                    int id = int.Parse(str);
                                    if (id > 0)
                                    {
                                        _IdList.Add(id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public List<int> IdList
    {
        get { return _IdList; }
    }

    /// <summary>
    /// Moves the cursor to the position of id so the next GetId returns that id: with [5, 7, 9] and
    /// id 7 the cursor becomes 1, and GetId then yields 7, 9, 5. With one id or none the cursor
    /// stays 0. An id not in the list leaves it at Count, which GetId wraps to 0.
    /// </summary>
    public void UpdateIdIndex(int id)
    {
        _IdsIndex = 0;
        if (_IdList != null)
        {
            if (_IdList.Count > 1)
            {
                foreach (int i in _IdList)
                {
                    if (i == id)
                    {
                        return;
                    }
                    _IdsIndex = _IdsIndex + 1;
                }
            }
        }
    }

    /// <summary>
    /// Returns the id at the cursor and advances it, first wrapping an out-of-range cursor to 0, so
    /// ids come back in a repeating cycle. A null or empty list gives 0 and leaves the cursor
    /// alone.
    /// </summary>
    public int GetId()
    {
        if (_IdList != null)
        {
            if (_IdList.Count > 0)
            {
                if (_IdsIndex < 0 || _IdsIndex >= _IdList.Count)
                {
                    _IdsIndex = 0;
                }
                int i = _IdsIndex;
                _IdsIndex = _IdsIndex + 1;
                return _IdList[i];
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    public int battle_radius
    {
        get { return mBattleRadius;  }
        set { mBattleRadius = value; }
    }

	public int ColumnNum
	{
		get { return _ColumnNum; }
		set { _ColumnNum = value; }
	}

    /// <summary>
    /// Appends each '#'-separated count to _Rows, which the caller must have created. Empty pieces
    /// are skipped, but unlike ParseIds, 0 and negative counts are kept. A non-numeric piece makes
    /// int.Parse throw.
    /// </summary>
    private void ParseRowCounts()
    {
        if (_LineNums != null)
        {
            if (_LineNums != string.Empty)
            {
                String[] arr = _LineNums.Split(new char[1] { '#' });
                if (arr != null)
                {
                    if (arr.Length > 0)
                    {
                        foreach (String cout in arr)
                        {
                            if (cout == string.Empty)
                            {
                                continue;
                            }
                            int c = int.Parse(cout);
                            _Rows.Add(c);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parses LineNums on the first call, and again on each call while nothing has been parsed. It
    /// then picks a count by index modulo the number of counts: with [3, 4], index 5 gives 5 % 2 =
    /// 1 and returns 4. Returns -1 when there are no counts. Index must be 0 or more, since C# %
    /// keeps the sign of a negative index.
    /// </summary>
    public int GetRowCountsByIndex(int index)
    {
        if (_Rows == null)
        {
            _Rows = new List<int>();
        }
        if (_Rows.Count == 0)
        {
            ParseRowCounts();
        }
        if (_Rows.Count > 0)
        {
            int r = _Rows.Count;
            int num = index % r;
            return _Rows[num];
        }
        else
        {
            return -1;
        }
    }

	public int NextCopy
	{
		get { return _NextCopy; }
		set { _NextCopy = value; }
	}

    public int MonDisappear
    {
        get { return _MonDisappear; }
        set { _MonDisappear = value; }
    }

    public int Area
    {
        get { return _Area; }
        set { _Area = value; }
    }

	public int MonAppear
	{
		get { return _MonAppear; }
		set { _MonAppear = value; }
	}

	public int LineNum
	{
		get { return _LineNum; }
		set { _LineNum = value; }
	}

	public int Count
	{
		get { return _Count; }
		set { _Count = value; }
	}

	public int Plot
	{
		get { return _Plot; }
		set { _Plot = value; }
	}

	public int ComeStage
	{
		get { return _ComeStage; }
		set { _ComeStage = value; }
	}

    public string range
    {
        get { return _range; }
        set { _range = value; }
    }

    public int trap_num
    {
        get { return m_trap_num; }
        set { m_trap_num = value; }
    }

    public int trigger_type
    {
        get { return m_trigger_type; }
        set { m_trigger_type = value; }
    }

    public string right_bottom
    {
        get { return m_right_bottom; }
        set { m_right_bottom = value; }
    }

    public string left_top
    {
        get { return m_left_top; }
        set { m_left_top = value; }
    }

    /// <summary>
    /// The setter resets the cursor and clears the old ids before storing and parsing the new
    /// string, so IdList holds only ids from the latest value.
    /// </summary>
    public string MonID
    {
        get { return _MonID; }
        set
        {
            _IdsIndex = 0;
            DestoryAll_bw();
            _MonID = value;
            ParseIds();
        }
    }

    public string LineNums
    {
        get { return _LineNums; }
        set { _LineNums = value; }
    }

    public string MonStyle
    {
        get { return _MonStyle; }
        set { _MonStyle = value; }
    }

    public string emitter_ids
    {
        get { return m_emitter_ids; }
        set { m_emitter_ids = value; }
    }

    public int MonNum
    {
        get { return _MonNum; }
        set { _MonNum = value; }
    }

    public int battle_state
    {
        get { return mBattleState; }
        set { mBattleState = value; }
    }

    /// <summary>
    /// Clears only the parsed ids; _Rows, the cursor and all other fields keep their values.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_IdList != null)
        {
            _IdList.Clear();
        }
    }

    public int outside
    {
        get { return m_outside; }
        set { m_outside = value; }
    }

    public int interval
    {
        get { return m_interval; }
        set { m_interval = value; }
    }

    public int count
    {
        get { return m_count; }
        set { m_count = value; }
    }

    public int delay_time
    {
        get { return m_delay_time; }
        set { m_delay_time = value; }
    }
    public int is_random
    {
        get { return m_IsRandom; }
        set { m_IsRandom = value; }
    }

    public int IsCopyTask
    {
        get { return _IsCopyTask; }
        set { _IsCopyTask = value; }
    }
}
