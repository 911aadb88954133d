/// <summary>
/// Caches activity data pushed from the server and merges repeated updates instead of duplicating
/// them. Activity infos are keyed by activityId: a match replaces the stored entry, otherwise the
/// new one is appended. Reward lists are merged in two steps, first by activityId and then reward
/// by reward on rewardId, updating only the rewardState of entries already held. RewardBtnState
/// turns key-value pairs into the two button flags, while PvaiRank and RemoveActivitys adjust the
/// cached rank and the activity list.
/// </summary>
public class GBullManager_bw
{
    public int PvaiRoleRank;

    public System.Collections.Generic.List<socket_struct.StructActivityInfo> GBActivityListsz = new System.Collections.Generic.List<socket_struct.StructActivityInfo>();
    public System.Collections.Generic.List<socket_struct.StructActivityRewards> GBActAwardListsz = new System.Collections.Generic.List<socket_struct.StructActivityRewards>();

    public socket_struct.S2CCheckVersion CheckVersions;
    public bool CkVersion;
    public bool Version;

    public bool PvaiBtnState;
    public bool PvpBtnState;

    public void RewardBtnState(int preaward, System.Collections.Generic.List<socket_struct.StructKeyValue> curaward, System.Collections.Generic.List<socket_struct.StructReward> awardtype, int arenarank)
    {
        // Key 2 drives PvaiBtnState and key 3 drives PvpBtnState, each true only when the value is
        // 0; other keys are ignored, and a repeated key leaves its last value in effect.
        foreach (socket_struct.StructKeyValue check in curaward)
        {
            int keys = (int)check.key;
            int values = (int)check.value;

            if (keys == 2)
            {
                if (values == 0)
                {
                    PvaiBtnState = true;
                }
                else
                {
                    PvaiBtnState = false;
                }
            }
            else if (keys == 3)
            {
                if (values == 0)
                {
                    PvpBtnState = true;
                }
                else
                {
                    PvpBtnState = false;
                }
            }
        }
    }

    public void RemoveActivitys(int ActivityId)
    {
        GBActivityListsz.RemoveAll(activityinfo => activityinfo.activityId == ActivityId);
    }

    public void PvaiRank(int pvairankzs)
    {
        PvaiRoleRank = pvairankzs;
    }

    public void GBActivityInfo(System.Collections.Generic.List<socket_struct.StructActivityInfo> GBActList)
    {
        foreach (socket_struct.StructActivityInfo activityinfo in GBActList)
        {
            Activityinfo(activityinfo.activityId, activityinfo);
        }
    }

    private void Activityinfo(int activityId, socket_struct.StructActivityInfo Actinfoss)
    {
        // k counts replacements: every entry with this id is replaced, and the new info is
        // appended only when none matched.
        int k = 0; for (int i = 0; i < GBActivityListsz.Count; i++)
        {
            if (GBActivityListsz[i].activityId == activityId)
            {
                GBActivityListsz[i] = Actinfoss;
                k += 1;
            }
        }
        if (k == 0)
        {
            GBActivityListsz.Add(Actinfoss);
        }
    }


    public void GBActivityRewards(System.Collections.Generic.List<socket_struct.StructActivityRewards> GBActAwardList)
    {
        foreach (socket_struct.StructActivityRewards actinfo in GBActAwardList)
        {
            bool found = false;
            // Every stored entry with the same activityId is merged, not only the first; an
            // unmatched incoming entry is added as that same object.
            foreach (socket_struct.StructActivityRewards activityinfo in GBActAwardListsz)
            {
                if (activityinfo.activityId == actinfo.activityId)
                {
                    SetAwardListState(activityinfo.rewards, actinfo.rewards);
                    found = true;
                }
            }
            if (!found)
            {
                GBActAwardListsz.Add(actinfo);
            }
        }
    }

    private void SetAwardListState(System.Collections.Generic.List<socket_struct.StructActivityReward> rewardList, System.Collections.Generic.List<socket_struct.StructActivityReward> rewardListValue)
    {
        if (rewardListValue == null)
        {
            return;
        }

        foreach (socket_struct.StructActivityReward value in rewardListValue)
        {
            SetAwardListState(rewardList, value);
        }
    }

    private void SetAwardListState(System.Collections.Generic.List<socket_struct.StructActivityReward> rewardList, socket_struct.StructActivityReward awardValue)
    {
        if (awardValue == null)
        {
            return;
        }

        // Null entries are skipped. The first reward with the same rewardId takes the new
        // rewardState and the search stops, otherwise awardValue is appended; for example, stored
        // {1:0, 2:0} merged with {2:1, 3:0} becomes {1:0, 2:1, 3:0}.
        foreach (socket_struct.StructActivityReward reward in rewardList)
        {
            if (reward != null && reward.rewardId == awardValue.rewardId)
            {
                reward.rewardState = awardValue.rewardState;
                return;
            }
        }

        rewardList.Add(awardValue);
    }
}
