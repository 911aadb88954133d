/*
 * Drives the team battle header for one land. Init fills the title from the land's state and sets
 * the two union name labels. BattleBegin, UnionWin, UpdateNum and UpdateLastLive then rewrite
 * those labels as the fight goes on, reusing the name and survivor prefixes that Init cached.
 * While enabled, the component listens for battle records, appends those for its own land to the
 * land data and refreshes the details panel if it is open. Init must run before the update
 * methods, since they build on its cached prefixes.
 */
using UnityEngine;

public class TeamBattleMainUI : MonoBehaviour
{
    public UILabel MainTitle;
    public UILabel UnionLeft;
    public UILabel UnionRight;
    public UILabel LastLiveL;
    public UILabel LastLiveR;

    /// <summary>
    /// 军团1
    /// </summary>
    string union1Name;
    /// <summary>
    /// 军团2
    /// </summary>
    string union2Name;
    string lastLiveText;

    /// <summary>
    /// Kept from Init; the details panel and the record handler both read and extend this same
    /// object.
    /// </summary>
    socket_struct.StructNewLand landData;

    public TeamBattleContent TeamBattleContent;

    public void Init(socket_struct.StructNewLand Land, long union1Id, long union2Id)
    {
        landData = Land;
        // Only states 3, 4 and 5 set the title; any other state leaves whatever text the label
        // already had.
        switch (Land.state)
        {
            case 3: //战前
                MainTitle.text = "[ffffff]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20048) + "[-]";
                break;
            case 4://占领准备
                MainTitle.text = "[00ff00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20049) + "[-]";//占领进行中
                break;
            case 5://占领结束                  
                MainTitle.text = "[e10ed0]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20050) + ":" + Game.TradeUnionMgr.GetUnionNameById(Land.occupierUnion) + "[-]";//占领方
                break;
        }

        // An id of -1 means that side has no union, so its prefix is empty.
        if (union1Id != -1)
        {
            union1Name = "[00ff00]" + Game.TradeUnionMgr.GetUnionNameById(union1Id) + ":[-]";
        }
        else
            union1Name = string.Empty;

        UnionLeft.text = union1Name;
        if (union2Id != -1)
        {
            union2Name = "[00ff00]" + Game.TradeUnionMgr.GetUnionNameById(union2Id) + ":[-]";
        }
        else
            union2Name = string.Empty;
        UnionRight.text = union2Name;

        lastLiveText = "[00ff00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20053) + ":[-]";//剩余存活
        // The survivor label is filled only on the side whose union matches the player's own; the
        // other side keeps its current text.
        if (Game.TradeUnionMgr.Id == union1Id)
        {
            LastLiveL.text = lastLiveText;
        }

        if (Game.TradeUnionMgr.Id == union2Id)
        {
            LastLiveR.text = lastLiveText;
        }
    }

    public void BattleBegin()
    {
        MainTitle.text = "[00ff00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20049) + "[-]";//占领进行中
    }

    public void UnionWin(long unionid)
    {
        MainTitle.text = "[e10ed0]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20050) + ":" + Game.TradeUnionMgr.GetUnionNameById(unionid) + "[-]";//占领方
    }

    public void UpdateNum(int leftCount, int rightCount)
    {
        // A side is skipped only when it has no union and a count of 0, so an empty side keeps its
        // blank label instead of showing 0.
        if (leftCount > 0 || !string.IsNullOrEmpty(union1Name))
        {
            UnionLeft.text = union1Name + "[F86800]" + leftCount.ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20051) + "[-]";
        }

        if (rightCount > 0 || !string.IsNullOrEmpty(union2Name))
        {
            UnionRight.text = union2Name + "[F86800]" + rightCount.ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_20051) + "[-]";
        }
    }

    public void UpdateLastLive(int liveCount, bool left)
    {
        if (left)
        {
            LastLiveL.text = lastLiveText + "[F86800]" + liveCount.ToString() + "[-]";
        }
        else
        {
            LastLiveR.text = lastLiveText + "[F86800]" + liveCount.ToString() + "[-]";
        }
    }

    void OnTeamBattleContentBtnClick()
    {
        TeamBattleContent.gameObject.SetActive(true);
        TeamBattleContent.Init(landData);
    }


    #region impl notify

    void OnEnable()
    {
        Singleton<Game>.Instance.TeamBattleBattleRecordEvt += OnBattleRecordAdd;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.TeamBattleBattleRecordEvt -= OnBattleRecordAdd;
    }

    void OnBattleRecordAdd(socket_struct.S2CUnionWarRecord data)
    {
        // Records for other lands are ignored; landData is null until Init runs.
        if (landData != null && landData.landId == data.landID)
        {
            landData.records.Add(data.record);

            // The panel is rebuilt only while it is visible; otherwise it gets the new records
            // from landData when the button next opens it.
            if (TeamBattleContent.gameObject.activeSelf)
            {
                TeamBattleContent.Init(landData);
            }
        }
    }
    #endregion
}
