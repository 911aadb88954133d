/// <summary>
/// Builds the friend-invite reward catalogue from the FriendInvite table and applies a server
/// argument list to the friends UI. CreatFriendsRewardList rebuilds FriendsRewardList with one
/// entry per table row from index 1 onward, each given a rewardId equal to its row index, and
/// CreatReward then reads up to five reward slots from that row and attaches them to the matching
/// entry. The reward1 to reward5 fields are scratch storage shared across rows, and CreatReward
/// only finds its entry once that entry has been added. CreatFriendsRewardArg3 stores the server
/// list and, when the friends panel is open, switches it to the "Friend_Y" tab.
/// </summary>
public class FriendsRewardManager_bw
{
    public System.Collections.Generic.List<socket_struct.StructActivityRewardInfo> FriendsRewardList = new System.Collections.Generic.List<socket_struct.StructActivityRewardInfo>();

    public System.Collections.Generic.List<socket_struct.StructArg3> FriendsRewardArg3 = new System.Collections.Generic.List<socket_struct.StructArg3>();

    private socket_struct.StructReward reward1;
    private socket_struct.StructReward reward2;
    private socket_struct.StructReward reward3;
    private socket_struct.StructReward reward4;
    private socket_struct.StructReward reward5;

    private UICommonCtrl _commCtrl;

    public void CreatFriendsRewardArg3(System.Collections.Generic.List<socket_struct.StructArg3> arg3)
    {
        FriendsRewardArg3 = new System.Collections.Generic.List<socket_struct.StructArg3>();
        // Keeps the caller's list itself rather than a copy, so later changes made through arg3
        // show up here.
        FriendsRewardArg3 = arg3;
        // GameObject.Find matches active objects by name, and the UICommonCtrl lookup is repeated
        // on every call.
        UnityEngine.GameObject _commuGO = UnityEngine.GameObject.Find("UI Root (2D)");
        if (_commuGO != null)
        {
            _commCtrl = _commuGO.GetComponentInChildren<UICommonCtrl>();
        }
        string txtName = "Friend_Y";
        // The tab switch and the Friend_Y click handler run only when the instantiated friends
        // panel exists; otherwise the list is just stored.
        UnityEngine.GameObject Frienduigo = UnityEngine.GameObject.Find("FriendsUI_bw(Clone)");
        if (Frienduigo != null)
        {
            _commCtrl.SelectTabBtnInCurPanel(txtName);
            FriendUIMgr_bw frienduibw = Frienduigo.GetComponent<FriendUIMgr_bw>();
            frienduibw.OnClickFriend_Y();
        }
    }

    public void CreatFriendsRewardList()
    {
        FriendsRewardList = new System.Collections.Generic.List<socket_struct.StructActivityRewardInfo>();
        // i holds the row count and j walks rows 1 to count-1, skipping row 0; with 4 rows, the
        // entries get rewardId 1, 2 and 3.
        for (int i = ExlDataMgr.FriendInvite.GetRowCount(),j = 1;j < i; j++)
        {
            ExlRow_bw Inviteline = ExlDataMgr.FriendInvite.GetRowByIndex(j);
            socket_struct.StructActivityRewardInfo rewardinfo = new socket_struct.StructActivityRewardInfo();
            rewardinfo.rewardId = j;
            FriendsRewardList.Add(rewardinfo);
            // Must follow the Add above, because CreatReward finds the entry by searching
            // FriendsRewardList for rewardId == j.
            CreatReward(Inviteline,j);
        }
    }

    private void CreatReward(ExlRow_bw Inviteline,int index)
    { 
            // A positive WinType marks slot 1 as used, and 0 or less skips it. Win_1_1 is read as
            // text and parsed with int.Parse, which throws on non-numeric content, while the count
            // Win_1_2 is cast directly.
            int definewardtype1 = (int)Inviteline.GetRowField(ExlField_FriendInvite.WinType_1);
            if (definewardtype1 > 0)
            {
                string temp = Inviteline.GetRowField(ExlField_FriendInvite.Win_1_1).ToString();
                int wardtype1 = int.Parse(temp);
                int wardnum1 = (int)Inviteline.GetRowField(ExlField_FriendInvite.Win_1_2);
                reward1 = new socket_struct.StructReward();
                reward1.type = definewardtype1;
                reward1.arg1 = wardtype1;
                reward1.arg2 = wardnum1;
            }

            // Slots 2 to 5 repeat the same pattern with their own columns; a skipped slot's
            // rewardN field keeps an earlier row's object, but the type checks below keep it out
            // of this row's rewards.
            int definewardtype2 = (int)Inviteline.GetRowField(ExlField_FriendInvite.WinType_2);
            if (definewardtype2 > 0)
            {
                string temp = Inviteline.GetRowField(ExlField_FriendInvite.Win_2_1).ToString();
                int wardtype2 = int.Parse(temp);
                int wardnum2 = (int)Inviteline.GetRowField(ExlField_FriendInvite.Win_2_2);
                reward2 = new socket_struct.StructReward();
                reward2.type = definewardtype2;
                reward2.arg1 = wardtype2;
                reward2.arg2 = wardnum2;
            }

            int definewardtype3 = (int)Inviteline.GetRowField(ExlField_FriendInvite.WinType_3);
            if (definewardtype3 > 0)
            {
                string temp = Inviteline.GetRowField(ExlField_FriendInvite.Win_3_1).ToString();
                int wardtype3 = int.Parse(temp);
                int wardnum3 = (int)Inviteline.GetRowField(ExlField_FriendInvite.Win_3_2);
                reward3 = new socket_struct.StructReward();
                reward3.type = definewardtype3;
                reward3.arg1 = wardtype3;
                reward3.arg2 = wardnum3;
            }

            int definewardtype4 = (int)Inviteline.GetRowField(ExlField_FriendInvite.WinType_4);
            if (definewardtype4 > 0)
            {
                string temp = Inviteline.GetRowField(ExlField_FriendInvite.Win_4_1).ToString();
                int wardtype4 = int.Parse(temp);
                int wardnum4 = (int)Inviteline.GetRowField(ExlField_FriendInvite.Win_4_2);
                reward4 = new socket_struct.StructReward();
                reward4.type = definewardtype4;
                reward4.arg1 = wardtype4;
                reward4.arg2 = wardnum4;
            }

            int definewardtype5 = (int)Inviteline.GetRowField(ExlField_FriendInvite.WinType_5);
            if (definewardtype5 > 0)
            {
                string temp = Inviteline.GetRowField(ExlField_FriendInvite.Win_5_1).ToString();
                int wardtype5 = int.Parse(temp);
                int wardnum5 = (int)Inviteline.GetRowField(ExlField_FriendInvite.Win_5_2);
                reward5 = new socket_struct.StructReward();
                reward5.type = definewardtype5;
                reward5.arg1 = wardtype5;
                reward5.arg2 = wardnum5;
            }

            // Rewards are appended in slot order 1 to 5, only for slots whose type was positive;
            // for example, types 3, 0, 1, 0, 0 give a two-element list from slots 1 and 3.
            foreach (socket_struct.StructActivityRewardInfo rewardType in FriendsRewardList)
            {
                if (rewardType.rewardId == index)
                {
                    if (definewardtype1 > 0)
                    {
                        rewardType.rewards.Add(reward1);
                    }
                    if (definewardtype2 > 0)
                    {
                        rewardType.rewards.Add(reward2);
                    }
                    if (definewardtype3 > 0)
                    {
                        rewardType.rewards.Add(reward3);
                    }
                    if (definewardtype4 > 0)
                    {
                        rewardType.rewards.Add(reward4);
                    }
                    if (definewardtype5 > 0)
                    {
                        rewardType.rewards.Add(reward5);
                    }
                }
            }
    }
}
