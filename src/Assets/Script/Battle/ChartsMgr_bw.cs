/*
 * Caches ranking data from S2CRankingList messages, keyed by tab number and by ranking name.
 * UpdateChartsInfoList clears all caches when the ranking date changes. It then stores each
 * ranking's columns and rows under its name, records the tab's ordered list of names, and finally
 * raises GetChartsInfoList with that tab. Clear resets everything, including the date.
 */
using System;
using System.Collections.Generic;
using socket_struct;

public class ChartsMgr_bw
{
    public delegate void OnChartsInfoList(int typeId);

    public event OnChartsInfoList GetChartsInfoList;

    private string _dateInfo = string.Empty;

    public string DateInfo
    {
        get { return _dateInfo; }
        set { _dateInfo = value; }
    }

    Dictionary<int, List<string>> _tabBtnNameList = new Dictionary<int, List<string>>();

    public Dictionary<int, List<string>> TabBtnNameList
    {
        get { return _tabBtnNameList; }
        set { _tabBtnNameList = value; }
    }

    Dictionary<string, List<string>> _columnNameList = new Dictionary<string, List<string>>();

    public Dictionary<string, List<string>> ColumnNameList
    {
        get { return _columnNameList; }
        set { _columnNameList = value; }
    }

    Dictionary<string, List<StructRankingInfo>> _rankInfoList = new Dictionary<string, List<StructRankingInfo>>();

    public Dictionary<string, List<StructRankingInfo>> RankInfoList
    {
        get { return _rankInfoList; }
        set { _rankInfoList = value; }
    }

    public void Clear()
    {
        _dateInfo = string.Empty;

        if (_tabBtnNameList != null)
        {
            _tabBtnNameList.Clear();
        }

        if (_columnNameList != null)
        {
            _columnNameList.Clear();
        }

        if (_rankInfoList != null)
        {
            _rankInfoList.Clear();
        }
    }

    public void UpdateChartsInfoList(S2CRankingList infoList)
    {
        // A new date clears every tab, not just this one. While no date is stored, nothing is
        // cleared. Example: cached date A and a message for date B wipe all tabs, and then only
        // B's tab is refilled.
        if (!string.IsNullOrEmpty(_dateInfo) && _dateInfo != infoList.rankingDate)
        {
            Clear();
        }

        _dateInfo = infoList.rankingDate;

        Int32 tab = infoList.tab;
        // Rebuilt for each message, so a tab lists only the names from its latest message. A
        // dropped name keeps its column and row entries until Clear.
        List<string> nameList = new List<string>();

        foreach (var item in infoList.list)
        {
            nameList.Add(item.rankingName);
            if (!_columnNameList.ContainsKey(item.rankingName))
            {
                _columnNameList.Add(item.rankingName, item.columns);
            }
            else
            {
                _columnNameList[item.rankingName] = item.columns;
            }

            if (!_rankInfoList.ContainsKey(item.rankingName))
            {
                _rankInfoList.Add(item.rankingName, item.rankingDatas);
            }
            else
            {
                _rankInfoList[item.rankingName] = item.rankingDatas;
            }
        }

        if (!_tabBtnNameList.ContainsKey(tab))
        {
            _tabBtnNameList.Add(tab, nameList);
        }
        else
        {
            _tabBtnNameList[tab] = nameList;
        }

        // Raised after every cache is updated, so a handler reading TabBtnNameList[tab] sees the
        // new names.
        if (GetChartsInfoList != null)
        {
            GetChartsInfoList(tab);
        }
    }
}
