/*
 * Holds the client-side state for arena and PVP rooms and relays incoming updates to listeners.
 * Each Do method is the entry point for one kind of update. A few of them first copy values into
 * private fields, such as counts, win and loss totals, the record list or rewards. Each Do method
 * then raises its matching event, but only when a handler is subscribed. The properties expose the
 * stored state, and Init seeds it in one step after Clear_bw resets the room flags and role list.
 * DoArenaRecord and DoOverOfArena work on the same record list and keep it at four entries at
 * most, newest first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;


    public class BattleVSPlayer_bw
    {
        /// <summary>
        /// There is one delegate per event below, and each event carries the same arguments its Do
        /// method receives.
        /// </summary>
        public delegate void OnArenaChangedNumber(int num);
        public delegate void OnArenaRecord(System.Collections.Generic.List<socket_struct.StructPvaiLog> records);
        public delegate void OnChangePVPLeftCount(int num);
        public delegate void OnChangeRoomPositon(long index, int pos);
        public delegate void OnCreatedRoom(int Index, int RoomId);
        public delegate void OnGainPresent(int type, long param0, int param1);
        public delegate void OnLeaveRoom(long player, long master);
        public delegate void OnOverOfArena(socket_struct.S2CStructPvaiEnd over);
        public delegate void OnPlayerPrepared(bool bPrepare, long index);
        public delegate void OnQuickJoinRoom(socket_struct.StructPvpBattleRoom room, System.Collections.Generic.List<socket_struct.StructBattleRoomPlayer> rolelist);
        public delegate void OnRefreshPvpInfo(socket_struct.StructPvpVictoryInfo data);
        public delegate void OnRefreshRoomList(int id, System.Collections.Generic.List<socket_struct.StructPvpBattleRoom> list);
        public delegate void OnRemovePlayer(long roleId);
        public delegate void OnRoomPlayers(System.Collections.Generic.List<socket_struct.StructBattleRoomPlayer> players, int size, int roomId);
        public delegate void OnStartArena(System.Collections.Generic.List<socket_struct.StructPvaiPlayer> players);

        /// <summary>
        /// This is the same count as the cap of four records that DoArenaRecord and DoOverOfArena
        /// apply.
        /// </summary>
        private const int _ArenaMaxRecord = 4;
        private bool _bRoomMaster;
        private bool _bReady;
        private string _strRoomName;
        private int _nPVPLeftCount;
        private int _nFailNumber;
        private int _nWinNumber;
        /// <summary>
        /// It is set by DoArenaChangedNumber and by Init from pvai_count.
        /// </summary>
        private int _ArenaNumber;
        private System.Collections.Generic.List<socket_struct.StructReward> _Present;
        /// <summary>
        /// It stays null until DoArenaRecord runs, and after that it is the caller's own list,
        /// trimmed and reversed in place rather than copied.
        /// </summary>
        private System.Collections.Generic.List<socket_struct.StructPvaiLog> _RecordInfo;
        /// <summary>
        /// It stays at -1 until a value is assigned through Reputation, because nothing else in
        /// this class changes it.
        /// </summary>
        private int _Reputation = -1;
        /// <summary>
        /// FindPvpRole searches this list, RoleList can replace it, and Clear_bw swaps in a fresh
        /// empty list.
        /// </summary>
        private List<PVPRoleCard_bw> _RoleList = new List<PVPRoleCard_bw>();

        /// <summary>
        /// A linear search returns the first card whose _Seat equals seat, or null when none
        /// matches or the list is empty. With duplicate seats, the earlier card in list order wins.
        /// </summary>
        public PVPRoleCard_bw FindPvpRole(int seat)
        {
            foreach (PVPRoleCard_bw v in _RoleList)
            {
                if (v._Seat == seat)
                {
                    return v;
                }
            }
            return null;
        }

        public event OnArenaChangedNumber ArenaChangedNumber;
        public event OnArenaRecord ArenaRecord;
        public event OnChangePVPLeftCount ChangePVPLeftCount;
        public event OnChangeRoomPositon ChangeRoomPositon;
        public event OnCreatedRoom CreatedRoom;
        public event OnGainPresent GainPresent;
        public event OnLeaveRoom LeaveRoom;
        public event OnOverOfArena OverOfArena;
        public event OnPlayerPrepared PlayerPrepared;
        public event OnQuickJoinRoom QuickJoinRoom;
        public event OnRefreshPvpInfo RefreshPvpInfo;
        public event OnRefreshRoomList RefreshRoomList;
        public event OnRemovePlayer RemovePlayer;
        public event OnRoomPlayers RoomPlayers;
        public event OnStartArena StartArena;

        /// <summary>
        /// The count is stored before the event is raised, so a handler that reads ArenaNumber
        /// already sees the new value.
        /// </summary>
        public void DoArenaChangedNumber(int num)
        {
            this._ArenaNumber = num;
            // An event with no subscribers is null, so this check keeps the call from throwing,
            // and every Do method below repeats it.
            if (this.ArenaChangedNumber != null)
            {
                this.ArenaChangedNumber(num);
            }
        }

        public void DoArenaRecord(System.Collections.Generic.List<StructPvaiLog> records)
        {
            // This keeps a reference to the caller's list rather than a copy, so the trimming and
            // reversal below also change records itself.
            this._RecordInfo = records;
            // Entries are dropped from the front so that only the last four remain. For six
            // entries a to f, RemoveRange(0, 2) leaves c, d, e, f.
            if (this._RecordInfo.Count > 4)
            {
                this._RecordInfo.RemoveRange(0, this._RecordInfo.Count - 4);
            }
            // Reversing gives f, e, d, c, so the last entry received comes first, which is the
            // order DoOverOfArena relies on when it inserts at index 0.
            this._RecordInfo.Reverse();
            if (this.ArenaRecord != null)
            {
                // Handlers receive records, which is the same list already trimmed and reversed.
                this.ArenaRecord(records);
            }
        }

        public void DoChangePVPLeftCount(int num)
        {
            this._nPVPLeftCount = num;
            if (this.ChangePVPLeftCount != null)
            {
                this.ChangePVPLeftCount(num);
            }
        }

        /// <summary>
        /// Apart from DoOverOfArena and DoRefreshPvpInfo, every Do method from here to DoStartArena
        /// stores nothing and only forwards its arguments to the event.
        /// </summary>
        public void DoChangeRoomPositon(long index, int pos)
        {
            if (this.ChangeRoomPositon != null)
            {
                this.ChangeRoomPositon(index, pos);
            }
        }

        public void DoCreatedRoom(int Index, int RoomId)
        {
            if (this.CreatedRoom != null)
            {
                this.CreatedRoom(Index, RoomId);
            }
        }

        public void DoGainPresent(int type, long param0, int param1)
        {
            if (this.GainPresent != null)
            {
                this.GainPresent(type, param0, param1);
            }
        }

        public void DoLeaveRoom(long player, long master)
        {
            if (this.LeaveRoom != null)
            {
                this.LeaveRoom(player, master);
            }
        }

        public void DoOverOfArena(socket_struct.S2CStructPvaiEnd over)
        {
            // This block is skipped when DoArenaRecord has not yet supplied a list. In that case
            // the result is not logged, but the rewards below are still stored.
            if (this._RecordInfo != null)
            {
                socket_struct.StructPvaiLog item = new socket_struct.StructPvaiLog();
                item.type = over.result;
                item.rank = over.rank;
                item.opponent = over.opponent;
                item.before_rank = over.before_rank;
                // The new result goes in front, which matches the newest-first order DoArenaRecord
                // leaves.
                this._RecordInfo.Insert(0, item);
                // With four records, the insert makes five, count is 1, and RemoveRange(4, 1)
                // drops the oldest entry at the end. With five or fewer entries nothing is
                // removed, and a count of zero or less goes unused.
                int count = this._RecordInfo.Count - 4;
                if (this._RecordInfo.Count > 4)
                {
                    this._RecordInfo.RemoveRange(4, count);
                }
            }
            // These rewards replace any earlier list and stay readable through Present after the
            // event.
            this._Present = over.rewards;
            if (this.OverOfArena != null)
            {
                this.OverOfArena(over);
            }
        }

        public void DoPlayerPrepared(bool bPrepare, long index)
        {
            if (this.PlayerPrepared != null)
            {
                this.PlayerPrepared(bPrepare, index);
            }
        }

        public void DoQuickJoinRoom(socket_struct.StructPvpBattleRoom room, System.Collections.Generic.List<socket_struct.StructBattleRoomPlayer> rolelist)
        {
            if (this.QuickJoinRoom != null)
            {
                this.QuickJoinRoom(room, rolelist);
            }
        }

        public void DoRefreshPvpInfo(socket_struct.StructPvpVictoryInfo data)
        {
            // The totals are stored before the event so that handlers reading WinNumber and
            // FailNumber see the new values.
            this._nFailNumber = data.lose_times;
            this._nWinNumber = data.win_times;
            if (this.RefreshPvpInfo != null)
            {
                this.RefreshPvpInfo(data);
            }
        }

        public void DoRefreshRoomList(int id, System.Collections.Generic.List<socket_struct.StructPvpBattleRoom> list)
        {
            if (this.RefreshRoomList != null)
            {
                this.RefreshRoomList(id, list);
            }
        }

        public void DoRemovePlayer(long roleId)
        {
            if (this.RemovePlayer != null)
            {
                this.RemovePlayer(roleId);
            }
        }

        public void DoRoomPlayers(System.Collections.Generic.List<socket_struct.StructBattleRoomPlayer> players, int size, int roomId)
        {
            if (this.RoomPlayers != null)
            {
                this.RoomPlayers(players, size, roomId);
            }
        }

        public void DoStartArena(System.Collections.Generic.List<socket_struct.StructPvaiPlayer> players)
        {
            if (this.StartArena != null)
            {
                this.StartArena(players);
            }
        }

        public System.Collections.Generic.List<socket_struct.StructReward> Present
        {
            get
            {
                return this._Present;
            }
            set
            {
                this._Present = value;
            }
        }

        /// <summary>
        /// This returns the live list rather than a copy, so a caller's changes also affect the
        /// list that DoOverOfArena inserts into.
        /// </summary>
        public System.Collections.Generic.List<socket_struct.StructPvaiLog> RecordInfo
        {
            get
            {
                return this._RecordInfo;
            }
        }


        public int FailNumber
        {
            get
            {
                return this._nFailNumber;
            }
        }

        public int WinNumber
        {
            get
            {
                return this._nWinNumber;
            }
        }

        public int ArenaNumber
        {
            get
            {
                return this._ArenaNumber;
            }
        }

        public int PVPLeftCount
        {
            get
            {
                return this._nPVPLeftCount;
            }
        }

        public bool bRoomMaster
        {
            get
            {
                return _bRoomMaster;
            }
            set
            {
                _bRoomMaster = value;
            }
        }

        public int Reputation
        {
            get
            {
                return _Reputation;
            }
            set
            {
                _Reputation = value;
            }
        }

        public string RoomName_bw
        {
            get
            {
                return _strRoomName;
            }
            set
            {
                _strRoomName = value;
            }
        }



        public bool Ready_bw
        {
            get
            {
                return _bReady;
            }
            set
            {
                _bReady = value;
            }
        }

        /// <summary>
        /// The setter replaces the list that FindPvpRole searches and that Clear_bw later clears.
        /// </summary>
        public List<PVPRoleCard_bw> RoleList
        {
            get
            {
                return _RoleList;
            }
            set
            {
                this._RoleList = value;
            }
        }

        /// <summary>
        /// Clear_bw runs first so that room flags and role cards from an earlier session are
        /// dropped. The four counts are then overwritten from data, while records, rewards, room
        /// name and Reputation keep their values.
        /// </summary>
        public void Init(S2CStructEnterInfo data)
        {
            this.Clear_bw();
            this._nPVPLeftCount = data.pvp_count;
            this._ArenaNumber = data.pvai_count;
            this._nWinNumber = data.pvp_victory_info.win_times;
            this._nFailNumber = data.pvp_victory_info.lose_times;
        }

        public void Clear_bw()
        {
            this._bRoomMaster = false;
            this._bReady = false;
            // The current list is cleared before it is replaced, so a caller still holding the old
            // list from RoleList also sees it empty.
            this._RoleList.Clear();
            _RoleList = new List<PVPRoleCard_bw>();
            foreach (PVPRoleCard_bw role in _RoleList)
            {
                role.Reset_bw();
            }
        }
    }
