/*
 * Drives the arena panel for fights against AI-controlled opponents. On enable it subscribes to
 * arena, diamond, disconnect and daily-award events, fills the static labels, hides the opponent
 * and battle-log slots, and requests the opponent list and the award state. Replies arrive through
 * the subscribed handlers. OnArenaOpened_bw takes the player's own entry out of the list, builds
 * the reward text for that rank, and fills the opponent slots in descending rank order.
 * RefreshRecord_bw draws the record list cached on Game.BattleVSPlayer. OnDisable removes the same
 * seven handlers OnEnable adds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class PVAI_bw : MonoBehaviour {
    public UIImageButton _RewardsBtn;
    public UILabel _RewardBtnLab;
    /// <summary>
    /// Opponent slots, filled from the first one on by OnArenaOpened_bw; OnEnable hides them all,
    /// so slots beyond the number of opponents received stay hidden.
    /// </summary>
    public PVAIRoleInfo_bw[] _Roles;
    /// <summary>
    /// Battle-log slots, one per entry of Game.BattleVSPlayer.RecordInfo, filled in order by
    /// RefreshRecord_bw; every log entry needs a slot.
    /// </summary>
    public GameObject[] _BattleInfos;

    public UILabel _AwardLabel;
    public UILabel _DesignationLabel;
    public UITexture _HalfRole;
    public UILabel _NameLabel;
    public UILabel _DiamondLabel;
    public UILabel _RankLabel;
    public UILabel _RankEXLabel;
    public UILabel _StarStoneLabel;
    public UILabel _StarStoneEXLabel;
    public UILabel _PKCountLabel;
    public UILabel _AddBtLabel;

    public GameObject _VipAddNumBtn;

    /// <summary>
    /// Player's own rank from the last opponent list; a negative rank is displayed as a fixed text
    /// instead of a number.
    /// </summary>
    private int _RoleOrder;
    /// <summary>
    /// _StrArenaAward holds the reward text for that rank and _SOrder the rank as displayed;
    /// OnOrderChanged_bw builds both and SetTitle_bw reads them.
    /// </summary>
    private string _StrArenaAward;
    private string _SOrder;

	// Use this for initialization
	void Awake () {
        // The portrait is optional in the prefab, but the name label below must be assigned.
        if (_HalfRole != null)
        {
            GetTextureByOccupation_bw(Game.ClientRoleInfo.profession);
        }
        _NameLabel.text = "Lv." + Game.ClientRoleInfo.role_level + " " + Game.ClientRoleInfo.role_name;
        
        // The battle record is requested only while none is cached; later openings reuse the
        // cached list through RefreshRecord_bw.
        if (Game.BattleVSPlayer.RecordInfo == null)
        {
            GameSendMsg.PvAIRecordGet_bw();
        }
	}

    void OnEnable()
    {
        // Each handler added here has a matching removal in OnDisable, so server events only reach
        // this panel while it is enabled.
        Game.BattleVSPlayer.StartArena += new BattleVSPlayer_bw.OnStartArena(OnArenaOpened_bw);
        Game.BattleVSPlayer.ArenaRecord += new BattleVSPlayer_bw.OnArenaRecord(OnArenaRecord_bw);
        Game.BattleVSPlayer.OverOfArena += new BattleVSPlayer_bw.OnOverOfArena(OnArenaEnded_bw);
        Game.BattleVSPlayer.ArenaChangedNumber += new BattleVSPlayer_bw.OnArenaChangedNumber(OnArenaCountChanged_bw);
        Game.Instance.ChangeDiamondEvt += new Game.ChangeDiamondDelegate(OnDiamondChanged_bw);
        Game.Instance.NetDisconnectEvt += new Game.DisconnectDelegate(CloseOnDisconnect_bw);
        Game.Instance.GetDailyAwardEvt += new Game.GetDailyAwardDelegate(RewardBtnState);
        // Sent only after RewardBtnState is subscribed to GetDailyAwardEvt, so that handler is in
        // place for whatever the event delivers; DrawgoBt sends the same message with 2, and
        // RewardBtnState looks for key 2.
        GameSendMsg.DailyAward_bw(-1);

        // The buy-more-fights button is always shown. Its image button is switched on only when
        // CanBuyPve allows another purchase; otherwise a system text appears and the button keeps
        // its earlier enable state.
        _VipAddNumBtn.gameObject.SetActiveRecursively(true);     

        if (Game.VipMgr.CanBuyPve())
        {
            _VipAddNumBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_49);
        }

        _StarStoneLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4049);
        _StarStoneEXLabel.text = Game.ClientRoleInfo.fine_stone.ToString();

        // The number of remaining fights comes from the per-day counter of type GC_Pvai.
        int pkCount = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_Pvai);

        _PKCountLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4007),pkCount);

        GameSendMsg.PvAIOpen_bw();

        // The slots are cleared here and re-shown only by OnArenaOpened_bw and RefreshRecord_bw,
        // so entries from an earlier opening do not linger.
        foreach (PVAIRoleInfo_bw ri_bw in _Roles)
        {
            ri_bw.gameObject.SetActiveRecursively(false);
        }

        foreach (GameObject go in _BattleInfos)
        {
            go.SetActiveRecursively(false);
        }

        // Draws whatever record list is already cached, so logs appear without waiting for a
        // reply.
        RefreshRecord_bw();
    }
    void OnDisable()
    {
        // Removing a freshly created delegate works because delegates compare equal by target and
        // method, so each line undoes its counterpart in OnEnable.
        Game.Instance.GetDailyAwardEvt -= new Game.GetDailyAwardDelegate(RewardBtnState);
        Game.BattleVSPlayer.StartArena -= new BattleVSPlayer_bw.OnStartArena(OnArenaOpened_bw);
        Game.BattleVSPlayer.ArenaRecord -= new BattleVSPlayer_bw.OnArenaRecord(OnArenaRecord_bw);
        Game.BattleVSPlayer.OverOfArena -= new BattleVSPlayer_bw.OnOverOfArena(OnArenaEnded_bw);
        Game.BattleVSPlayer.ArenaChangedNumber -= new BattleVSPlayer_bw.OnArenaChangedNumber(OnArenaCountChanged_bw);
        Game.Instance.ChangeDiamondEvt -= new Game.ChangeDiamondDelegate(OnDiamondChanged_bw);
        Game.Instance.NetDisconnectEvt -= new Game.DisconnectDelegate(CloseOnDisconnect_bw);
    }

    //网络断开的时候界面返回
    private void CloseOnDisconnect_bw()
    {
        //close top UI_bw
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        // Frees assets left unreferenced once the top panel has been closed on disconnect.
        Resources.UnloadUnusedAssets();
    }
    void OnDiamondChanged_bw()
    {
    }
    /// <summary>
    /// Professions 0, 1 and 2 each map to one portrait texture. Any other value leaves the texture
    /// null; the portrait is resized and put on depth 1 either way.
    /// </summary>
    void GetTextureByOccupation_bw(int occupation)
    {
        Texture2D texture = null;
        if (occupation == 0)
        {
            texture = Resources.Load("Textures/NPC/half/l_half_01") as Texture2D;
        }
        else if (occupation == 1)
        {
            texture = Resources.Load("Textures/NPC/half/l_half_03") as Texture2D;
        }
        else if (occupation == 2)
        {
            texture = Resources.Load("Textures/NPC/half/l_half_02") as Texture2D;
        }

        _HalfRole.material.mainTexture = texture;
        _HalfRole.MakePixelPerfect();
        _HalfRole.depth = 1;
    }

    /// <summary>
    /// Sorts by descending rank: ranks 3, 7, 5 come out as 7, 5, 3, so the largest rank number
    /// fills the first slot.
    /// </summary>
    int PlayerSort(StructPvaiPlayer player1, StructPvaiPlayer player2)
    {
        return player2.rank.CompareTo(player1.rank);
    }

    public void OnArenaOpened_bw(List<StructPvaiPlayer> players)
    {
        // Finds the player's own entry, uses its rank for the reward title, and removes it so only
        // opponents are displayed; the break right after RemoveAt keeps the shifted indices from
        // being visited.
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].playerInfo.role_id == Game.ClientRoleInfo.role_id)
            {
                // Must run before SetTitle_bw, which formats the values this call produces. If the
                // player is not in the list, the title keeps its previous text.
                OnOrderChanged_bw(players[i].rank);
                players.RemoveAt(i);
                SetTitle_bw();
                break;
            }
        }
        // Sorting and removal change the caller's list itself.
        players.Sort(PlayerSort);

        int count = 0;
        // Slots are filled from the first one on, so the list may hold no more opponents than
        // _Roles has slots.
        foreach (StructPvaiPlayer player in players)
        {
            PVAIRoleInfo_bw ri_bw = _Roles[count];
            ri_bw.gameObject.SetActiveRecursively(true);
            ri_bw.Init_bw(player);
            count++;
        }
    }
    /// <summary>
    /// count is the new number of fights left. Each change also records one more purchase with the
    /// VIP manager before the label and button state are refreshed.
    /// </summary>
    public void OnArenaCountChanged_bw(int count)
    {
        Game.VipMgr.AddBuyPveNum();
        _PKCountLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4007),count);
        if (Game.VipMgr.CanBuyPve())
        {
            _VipAddNumBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_49);
        }
    }
    /// <summary>
    /// The records argument is not read; RefreshRecord_bw draws from
    /// Game.BattleVSPlayer.RecordInfo.
    /// </summary>
    public void OnArenaRecord_bw(List<StructPvaiLog> records)
    {
        RefreshRecord_bw();
    }
    public void OnArenaEnded_bw(S2CStructPvaiEnd end)
    {
        // Logs are redrawn after every fight, but only results 1 and 4 also request a fresh
        // opponent list.
        RefreshRecord_bw();
        // request new request list
        if (end.result == 1 || end.result == 4)
        {
            GameSendMsg.PvAIOpen_bw();
        }
    }

    void RefreshRecord_bw()
    {
        // Skipped while the panel is inactive; OnEnable calls this again when the panel is shown.
        if (this.gameObject == null || !this.gameObject.active)
        {
            return;
        }
        if (Game.BattleVSPlayer.RecordInfo == null)
        {
            return;
        }
        int count = 0;
        // Each log takes the next slot and log.type picks the message template; types outside 1 to
        // 4 leave the slot's label text unchanged.
        foreach (StructPvaiLog log in Game.BattleVSPlayer.RecordInfo)
        {
            GameObject go = _BattleInfos[count];
            go.SetActiveRecursively(true);
            UILabel info = go.GetComponentInChildren<UILabel>();
            // Text Info
            // attack of the other
            if (log.type == 1)
            {
                // If the rank did not change, the template carries only the opponent name;
                // otherwise the new rank is filled in too.
                if (log.before_rank == log.rank)
                {
                    info.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4037), log.opponent);
                }
                else
                {
                    info.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4022), log.opponent, log.rank);
                }
            }
            else if (log.type == 2)
            {
                info.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4023), log.opponent);
            }
            else if (log.type == 3)
            {
                info.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4024), log.opponent);
            }
            else if (log.type == 4)
            {
                // A negative rank is replaced by a fixed text inside template 4040.
                if (log.rank < 0)
                {
                    info.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4040), log.opponent, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4038));
                }
                else
                {
                    info.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4025), log.opponent, log.rank.ToString());
                }
            }
            count++;
        }
    }

    private void AddArenaCount_bw()
    {
        if (Game.VipMgr.CanBuyPve())
        {
            // The price is five per purchase, counting the one being bought, capped at 200. With 3
            // already bought it is 4 × 5 = 20; with 40 bought it would be 205 and becomes 200.
            long awardCount = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvaiCount) + 1;
            long price = awardCount * 5;
            price = price > 200 ? 200 : price;
            MessageBox promptbox = new MessageBox();
            // The purchase request is sent from the dialog's callback rather than here.
            promptbox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_6004), price), this.gameObject, delegate()
            {

                GameSendMsg.PvAICountAddition_bw();
               
            });
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9441);
        }
    }

    // get string array for display arena award
    string GetArenaAward_bw(Encourage_bw awardType, string param1, int param2)
    {
        // Builds one reward fragment, each ending in two spaces so fragments can be joined.
        // Experience, Gold and RongYu put their label before param1, Stone puts it after, and
        // unknown types give an empty string.
        string str = string.Empty;
        switch (awardType)
        {
            case Encourage_bw.Experience:
                str += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + " " + param1 + "  ";
                break;
            case Encourage_bw.Gold:
                str += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + " " + param1 + "  ";
                break;
            case Encourage_bw.Item:
                // For items, param1 is a comma-separated list of item IDs. Entries that do not
                // parse as integers are skipped, and each item shown carries the same count,
                // param2.
                string[] itemInfos = param1.Split(',');
                foreach (string itemInfo in itemInfos)
                {
                    int itemID = 0;
                    if (int.TryParse(itemInfo, out itemID))
                    {
                        int role_name = (int)ExlDataMgr.Item.GetField(itemID, ExlField_Item.UseRole_1);
                        // An item is shown if its UseRole_1 is -1, or exactly 1 shifted by the
                        // profession number; for profession 2 only the value 4 matches.
                        if (role_name == -1 || role_name == (1 << Game.ClientRoleInfo.profession))
                        {
                            // The bracketed hex code colours the count and [-] ends the colour, in
                            // NGUI label markup.
                            str += String.Format("{0}[6fff20]x{1:D}[-]  ", (string)ExlDataMgr.Item.GetField(itemID, ExlField_Item.ItemName), param2);
                        }
                    }
                }
                break;
            case Encourage_bw.RongYu:
                str += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + " " + param1 + "  ";
                break;
            case Encourage_bw.Stone:
                str += param1 + " " + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006) + "  ";
                break;
            default:
                break;
        }

        return str;
    }
    void OnOrderChanged_bw(int order)
    {
        _RoleOrder = order;
        // A negative rank is displayed as a fixed text rather than a number.
        _SOrder = order.ToString();
        if (order < 0)
        {
            _SOrder = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4039);
        }
        _StrArenaAward = string.Empty;
        // Takes the first reward row whose LvMin to LvMax range contains the rank, falling back to
        // the last row. With rows 1–10 and 11–50, rank 15 picks the second row, and rank -1 also
        // ends on the last row.
        for (int i = 0; i < ExlDataMgr.CompetReward.GetRowCount(); i++)
        {
            int minOrder = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.LvMin);
            int maxOrder = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.LvMax);
            // A negative LvMax means the row has no upper bound.
            if (maxOrder < 0) maxOrder = 99999;
            if (i == (ExlDataMgr.CompetReward.GetRowCount() - 1) || ((order >= minOrder) && (order <= maxOrder)))
            {
                // Every one of the RewardNum reward columns of the chosen row is appended, in
                // column order.
                for (int j = 0; j < ExlField_CompetReward.RewardNum; j++)
                {
                    int type = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.RewardType[j]);
                    string param1 = (string)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Reward_Param1[j]);
                    int param2 = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Reward_Param2[j]);
                    _StrArenaAward += GetArenaAward_bw((Encourage_bw)type, param1, param2);
                }
                break;
            }
        }
    }

    void SetTitle_bw()
    {
        // label text
        _AwardLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4032),_SOrder, _StrArenaAward);
    }

    void DrawgoBt()
    {
        GameSendMsg.DailyAward_bw(2);
    }

    /// <summary>
    /// Maps the award state for key 2: 0 enables the button with text 9424, 1 disables it with text
    /// 3404, and any other value disables it with text 9424.
    /// </summary>
    void BtnValue(int keyValue)
    {
        if (keyValue == 0)
        {
            _RewardBtnLab.text = Game.GetText((int)GCGameText_bw.GC_Text_9424).ToString();
            _RewardsBtn.enable = true;
        }
        else if (keyValue == 1)
        {
            _RewardBtnLab.text = Game.GetText((int)GCGameText_bw.GC_Text_3404).ToString();
            _RewardsBtn.enable = false;
        }
        else
        {
            _RewardBtnLab.text = Game.GetText((int)GCGameText_bw.GC_Text_9424).ToString();
            _RewardsBtn.enable = false;
        }
    }
    void RewardBtnState(int preaward, List<StructKeyValue> curaward, List<StructReward> awardtype, int arenarank)
    {
        // preaward 0 returns at once. A negative value still updates the button but opens no
        // message box.
        if (preaward == 0) return;
       
        // Only entries with key 2 drive the button; if there are several, the last one wins.
        for (int index = 0; index < curaward.Count; index++)
        {
            int key = (int)curaward[index].key;
            int value = (int)curaward[index].value;
            if (key == 2)
            {
                BtnValue(value);
            }
        }

        // Any positive preaward opens a message box. Only the value 2 fills its title and detail,
        // formatting the rank and award list into text 6009; other positive values show empty
        // strings.
        if (preaward > 0)
        {
            string title2 = string.Empty;

            string detail = string.Empty;
           
            if (preaward == 2)
            {
                string title1 = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6009);

                title2 = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9119);
                
                detail = string.Format(title1, arenarank, RewardList.BuildStrByPBAward(awardtype));
            }

            GameObject parent = gameObject;

            AutoMessageBox newMessage = new AutoMessageBox();
            newMessage.Show(detail, title2, parent, parent,-500);
        }
       
    }
}
