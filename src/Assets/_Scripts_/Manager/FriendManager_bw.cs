/// <summary>
/// 好友系统管理器
/// </summary>
public class FriendManager_bw
{
    /// <summary>
    /// 战场角色
    /// </summary>
    public string friendBattleRole; 
    /// <summary>
    /// 战场角色职业
    /// </summary>
    public int friendProfession;
    //角色id
    public long TiliroleId;
    public bool InviteRewards;
    /// <summary>
    /// 查看装备返回
    /// </summary>
    public socket_struct.S2CStructFriendEquipInfo m_curFriendInfo;

    /// <summary>
    /// 好友信息集合
    /// </summary>
    private System.Collections.Generic.List<socket_struct.StructFriend> m_FriendList = new System.Collections.Generic.List<socket_struct.StructFriend>();
    /// <summary>
    /// 添加好友申请队列
    /// </summary>
    public System.Collections.Generic.List<socket_struct.StructFriend> m_FriendApplys = new System.Collections.Generic.List<socket_struct.StructFriend>();
    /// <summary>
    /// Rebuilt by OtherRoleEquipDelegate from each equipment reply, so it always matches the bag in
    /// m_curFriendInfo.
    /// </summary>
    public System.Collections.Generic.List<ClientItem> CurrentFriendEquip = new System.Collections.Generic.List<ClientItem>();
    /// <summary>
    /// 默认添加好友申请队列弹框为false
    /// </summary>
    public bool m_bShowBox = false;
    /// <summary>
    /// 当前好友角色ID
    /// </summary>
    public long curFriendID;
    /// <summary>
    /// 被添加好友状态
    /// </summary>
    public int BE_FRIEND = 15;
    /// <summary>
    /// 非好友状态
    /// </summary>
    public int NOT_FRIEND = 5;

    /// <summary>
    /// 好友信息集合
    /// </summary>
    public System.Collections.Generic.List<socket_struct.StructFriend> FriendList
    {
        // Exposes m_FriendList only; every handler in this class reads and changes
        // Game.FriendInfoList.friends instead, so this list is not updated by them.
        get { return m_FriendList; }
        set { m_FriendList = value; }
    }

    /// <summary>
    /// 判断谈判窗口是否需要提示
    /// </summary>
    bool CanShowMessage()
    {
        return true;
    }

    /// <summary>
    /// 处理好友上下线 
    /// </summary>
    /// <param name="req"></param> 
    public void OnFriendOnline(socket_struct.S2CStructFriendOnline req)
    {
        // Unknown ids are ignored entirely, including the refresh notification at the end.
        socket_struct.StructFriend friend = FindFriend(req.friend_id);
        if (friend == null)
            return;
        friend.is_online = req.friend_state;
        friend.level = req.friend_level;
        friend.can_bless = req.can_bless;
        if (friend != null)
        {
            // Removing and re-adding moves the updated entry to the end, then GetSortFriendList
            // reorders the whole shared list in place, so the new online state and level are
            // reflected in the order.
            Game.FriendInfoList.friends.Remove(friend);
            Game.FriendInfoList.friends.Add(friend);
            GetSortFriendList();
        }
    
        // Sent after the sort so listeners read the reordered list.
        Game.MonitorSetFriendList_bw();
    }

    /// <summary>
    /// 根据好友id查找用户信息
    /// </summary>
    public socket_struct.StructFriend FindFriend(long roleId)
    {
        // Linear search that returns the first entry with a matching roleId, or null; the energy
        // handlers depend on that null to skip their field updates.
        foreach (var friend in Game.FriendInfoList.friends)
        { 
            if (friend.roleId == roleId)
            { 
                return friend;
            }
        }
        return null; 
     }



    /// <summary>
    /// 处理添加好友成功应答信息，判断该好友信息是否在friendlist中存在，不存在则添加，存在则更新状态
    /// </summary>
    /// <param name="req"></param>
    public void AddFriendApplySuccessDelegate(socket_struct.S2CStructFriendApplySuccess req)
    {
        // Works as an upsert by roleId: an existing entry only gets state and can_bless copied and
        // keeps its other fields, otherwise the reply's friend object itself is appended; the
        // notification fires in both cases.
        bool exist = false;

        foreach (var friend in Game.FriendInfoList.friends)
        {
            if (friend.roleId == req.friend.roleId)
            {
                friend.state = req.friend.state;
                friend.can_bless = req.friend.can_bless;
                exist = true;
                break;
            }
        }
        if (!exist)
        {
            Game.FriendInfoList.friends.Add(req.friend);
        }
        Game.MonitorSetFriendList_bw();
    }

    /// <summary>
    /// An unknown id makes FindFriend return null, and Remove only removes an element when the list
    /// actually holds a null, so otherwise the list is unchanged and the refresh notification still
    /// fires.
    /// </summary>
    public void RemoveFriendDelegate(long req)
    {
        Game.FriendInfoList.friends.Remove(FindFriend(req));

        Game.MonitorSetFriendList_bw();
    }

    /// <summary>
    /// 按照在线状态和等级排序
    /// </summary>
    public System.Collections.Generic.List<socket_struct.StructFriend> GetSortFriendList()
    {
        // friends is the same list instance as Game.FriendInfoList.friends, so the sort reorders
        // the shared list in place and the returned reference is that same list.
        System.Collections.Generic.List<socket_struct.StructFriend> friends = Game.FriendInfoList.friends;
        CompareFriedsInfo compareFriedsInfo = new CompareFriedsInfo(); 
        // List.Sort is not stable, so friends that CompareFriedsInfo ranks as equal may swap
        // places between calls.
        friends.Sort(compareFriedsInfo.Compare);
        return Game.FriendInfoList.friends;
    }
    /// <summary>
    /// 处理好友信息
    /// </summary>
    public void OnFriendList(socket_struct.S2CStructFriendList friendlist)
    {
        // Replaces the whole friend-list message, so a reference to the previous friends list held
        // elsewhere no longer sees the changes made by the handlers here.
        Game.FriendInfoList = friendlist;
        Game.MonitorSetFriendList_bw();
    }


    /// <summary>
    /// 处理获取好友装备信息
    /// </summary>
    /// <param name="req"></param>
    public void OtherRoleEquipDelegate(socket_struct.S2CStructFriendEquipInfo req)
    {
        m_curFriendInfo = req;
        // Cleared first so items from a previously viewed role never mix with the new bag.
        CurrentFriendEquip.Clear();
        foreach (socket_struct.S2CStructBagAddItem item in req.bag.items)
        {
            // Each bag entry becomes a ClientItem built from its item_info and item_id, kept in
            // bag order.
            ClientItem newEquipt = new ClientItem(); newEquipt.Init(item.item_info, item.item_id);
            CurrentFriendEquip.Add(newEquipt);
        }

        Game.MonitorOtherRoleEquip_bw();
    }

    /// <summary>
    /// 处理已经向我发送能量的好友 
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="values"></param>
    public void OnFriendsSendEnergy_bw(long roleId, long values)
    {
         // canSend takes values cast to int, so 1 stays 1 while values beyond int range wrap in
         // the unchecked cast.
         socket_struct.StructFriend friend = FindFriend(roleId);
        if (friend != null)
        {
            friend.canSend = (int)values;
        }

 
         // The Game notification runs even when roleId is not in the friend list.
         Game.FriendsSendEnergy_bw(roleId);
    }

    /// <summary>
    /// 处理获取能量成功后的通知
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="values"></param>
    public void OnFriendsGotEnergy_bw(long roleId, long values)
    { 
          // got_energy becomes 1 whatever values holds; OnFriendSendEnergyNotice_bw sets it to 0
          // and OnFriendResetLamp resets it to -1.
          socket_struct.StructFriend friend = FindFriend(roleId);
        if (friend != null)
        {
            friend.got_energy = 1;
        }
         Game.FriendsGotEnergy_bw(roleId);
    }
    /// <summary> 
    ///处理发送能量后的通知
    /// </summary>
    /// <param name="roleId"></param>
    public void OnFriendSendEnergyNotice_bw(long roleId)
    {
       
        socket_struct.StructFriend friend = FindFriend(roleId);
        if (friend != null)
        {
            friend.got_energy = 0;
        }
         Game.FriendSendEnergyNotice_bw     (roleId); 
    }

    /// <summary>
    /// 处理好友被签名
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="SignLab"></param>
    public void OnFriendSign(int roleId, string SignLab)
    {
        // Only the first entry with this roleId gets the new sign_state, and the refresh
        // notification fires even when no entry matches.
        foreach (socket_struct.StructFriend friend in Game.FriendInfoList.friends)
        {
            if (friend.roleId == roleId)
            {
                friend.sign_state = SignLab;
                break;
            }
        }
        Game.MonitorSetFriendList_bw();
    }

    /// <summary>
    /// 处理添加好友，把好友申请添加到好友列表中，并添加全局消息提示
    /// </summary>
    public void OnFriendApply(socket_struct.S2CStructFriendApplyList req)
    { 
        // Each applicant is merged into the main friend list by roleId: existing entries get only
        // the new state, new ones are appended, and a global AddFriend message is queued for every
        // applicant either way. No refresh notification is sent here and m_FriendApplys is not
        // touched.
        bool exist = false;
        foreach (socket_struct.StructFriend friend in req.friends)
        {
            // Reset for each applicant so a match found for one does not carry over to the next.
            exist = false;
            foreach (socket_struct.StructFriend temp in Game.FriendInfoList.friends)
            {
                if (temp.roleId == friend.roleId)
                {
                    temp.state = friend.state;
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                Game.FriendInfoList.friends.Add(friend);
            }
            Game.GuideMgr.AddGlobalMessage(friend, GlobalMessageType.AddFriend);
        }
    }
    /// <summary>
    /// 处理添加好友的请求
    /// </summary>
    /// <param name="req"></param>
    public void OnFriendApplyDeal(socket_struct.StructFriend req)
    {
        // Clearing the flag stops ShowMessageBox from raising the prompt again; the next pending
        // application, if any, is shown directly below.
        m_bShowBox = false; 
        // Removes the first element equal to req under List.Remove's equality; if req is not
        // queued, the queue stays the same.
        m_FriendApplys.Remove(req); 
        if (m_FriendApplys.Count > 0)
        {
          Game.MonitorAddFriendApply_bw(this.m_FriendApplys[0], GlobalMessageType.AddFriend);
        } 
    }

    /// <summary>
    /// 设置好友是否可以相互祝福
    /// </summary>
    /// <param name="friendName"></param>
    public void OnSetGodLampState(string friendName)
    {
        // Matches by role_name rather than id; only the first friend with that name is changed,
        // and the notification is sent only when a match is found.
        for (int i = 0; i < Game.FriendInfoList.friends.Count; i++)
        {
            if (Game.FriendInfoList.friends[i].role_name == friendName)
            {
                Game.FriendInfoList.friends[i].can_bless = 0;
                Game.MonitorSetFriendList_bw();
                break;
            }
        }
    }

    /// <summary>
    /// 重置好友祝福状态
    /// </summary>
    /// <param name="roleIds"></param>
    public void OnFriendResetLamp(System.Collections.Generic.List<long> roleIds)
    {
        // Every friend whose roleId appears in roleIds gets can_bless = 1; the inner loop has no
        // break, so duplicate entries for one id are all updated. An empty roleIds skips this
        // step.
        for (int i = 0,max = roleIds.Count; i < max; i++)
        {
            for (int j = 0; j < Game.FriendInfoList.friends.Count; j++ )
            {
                if (Game.FriendInfoList.friends[j].roleId == roleIds[i])
                {
                    Game.FriendInfoList.friends[j].can_bless = 1;
                }
            }
        }
        // Regardless of roleIds, every friend's energy flags are then reset: canSend to 1 and
        // got_energy to -1.
        for (int i = 0; i < Game.FriendInfoList.friends.Count; i++)
        {
            Game.FriendInfoList.friends[i].canSend = 1;
            Game.FriendInfoList.friends[i].got_energy = -1;
        }
        Game.MonitorSetFriendList_bw();
    }

    /// <summary>
    /// 添加好友申请的弹框
    /// </summary>
    public void ShowMessageBox()
    {
        // Needs both a pending application and m_bShowBox; only the head of the queue is shown,
        // and it stays queued until OnFriendApplyDeal removes it.
        if (m_FriendApplys.Count > 0 && m_bShowBox)
        {
            Game.MonitorAddFriendApply_bw(this.m_FriendApplys[0], GlobalMessageType.AddFriend);
        }
    }

    /// <summary>
    /// 查看是否为自己的好友
    /// </summary>
    public bool IsMyFriend(string name)
    {
        for (int i = 0, max = Game.FriendInfoList.friends.Count; i < max; i++)
        {
            // A name match alone is not enough: the entry's state must be 1, so an applicant
            // merged in by OnFriendApply with another state gives false.
            if (Game.FriendInfoList.friends[i].role_name == name && Game.FriendInfoList.friends[i].state == 1)
            {
                return true;
            }
        }
        return false;
    }
}
