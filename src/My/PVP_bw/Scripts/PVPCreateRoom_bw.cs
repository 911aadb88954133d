/*
 * Drives the create-room dialog: Awake builds one label per level-limit row into the grid, and
 * arrow buttons step a row index. Two other buttons pick 1v1 or 2v2. OnClick checks bag space, the
 * chosen limit and the remaining daily PvP count, sends the room-open request and may open the
 * room window through _Room.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPCreateRoom_bw : MonoBehaviour
{
    /// <summary>
    /// Blocks repeat create requests until the component is disabled.
    /// </summary>
    private bool				_BCreating;
    /// <summary>
    /// Id of the chosen level-limit row; it stays 0 until an arrow button finds a row.
    /// </summary>
    private int					_PVPLimit;
    private int					_PVPMode;
    /// <summary>
    /// Incremented on every sent request to build the room name, for example "_Room1" and then
    /// "_Room2".
    /// </summary>
    private int					_RoomCount;
    public PVPMainWnd_bw		_Room;
    public int					_numType = 1;

    private List<PvpLevelLimitInfo> _Limit;
    public UIGrid _grid;
    public UIFont _mFont;

    //选择pvp类型
    public GameObject _btn1v1;
    public GameObject _btn2v2;

    //根据角色等级得到的等级限制
    private PvpLevelLimitInfo _lvLimitInfo;
    //当前等级限制
    private int curLvIndex;

    //标题，战斗方式，等级限制
    public UILabel _fightLabel;
    public UILabel _levelLabel;

    void Awake()
    {
        if(_fightLabel)
        {
          _fightLabel.text = ExlDataMgr.GetText( GCGameText_bw.GC_Text_4012 );
        }

        if(_levelLabel)
        {
          _levelLabel.text = ExlDataMgr.GetText( GCGameText_bw.GC_Text_4013 );
        }

        curLvIndex = 0;
        _Limit = new List<PvpLevelLimitInfo>();

        NGUITools.RemoveChildImmediate( _grid.transform );

        // Row matching the player's level; OnClick compares the chosen limit with its id.
        _lvLimitInfo = ExlField_PvpLvLimit.GetInfoByRoleLevel(Game.ClientRoleInfo.role_level);

        //添加标签
        int nRowCount = ExlDataMgr.PvpLvLimit.GetRowCount();
        for( int i = 0 ; i < nRowCount  ;  i++ )
        {
            //筛选等级数据
            PvpLevelLimitInfo info = ExlField_PvpLvLimit.GetInfoByNum(i);
            // Rows whose lookup returns null get no label and no _Limit entry, so _Limit positions
            // can differ from row numbers.
            if(info == null)
                continue;
            UILabel lbl = NGUITools.AddWidget< UILabel >( _grid.gameObject );
            lbl.font = _mFont;
            // Id 0 shows a text entry; other rows show a range such as "LV10 - LV20".
            if(info.id == 0)
            {
                lbl.text = ExlDataMgr.GetText( GCGameText_bw.GC_Text_4100 );
            }
            else
            {
                lbl.text = "LV" + info._minLevel + " - LV" + info._maxLevel;
            }
            lbl.transform.localScale = new Vector3( 24f , 24f , 1f );
            lbl.color = Color.white;
            lbl.depth = 9;
            lbl.MakePixelPerfect();

            _Limit.Add( info );
        }

        _grid.Reposition();
        // The 1v1 button starts selected to match the default _numType of 1. The mode starts at 2,
        // and OnPVPModeNormal switches it to 1.
        _btn1v1.GetComponent<PvpTypeButton>().Selected = true;
        _PVPMode = 2;
    }

    //按钮箭头，检测数据
    void OnSetLevelLimit( GameObject obj )
    {
        // "leftBtn" steps back, stopping at 0; any other sender steps forward with no upper stop.
        // If the lookup for the new index returns null, _PVPLimit keeps its previous value.
        if(obj.name == "leftBtn")
        {
            curLvIndex--;
            if(curLvIndex < 0)
            {
                curLvIndex = 0;
            }
        }
        else
        {
            curLvIndex ++ ;
        }

        PvpLevelLimitInfo info = ExlField_PvpLvLimit.GetInfoByNum(curLvIndex);
        if(info != null)
        {
            _PVPLimit = info.id;
        }
    }

    void OnDisable()
    {
        _BCreating = false;
    }
    void OnPVPModeNormal()
    {
        _PVPMode = 1;
    }
    void OnBtnClickOk()
    {
        // SetActive(false) runs OnDisable right away, which clears _BCreating before OnClick
        // checks it.
        gameObject.SetActive(false);
        OnClick();
    }
    void OnClickCancel()
    {
        gameObject.SetActive(false);
    }


    //设置pvp类型
    void SetPvpNumType(GameObject obj)
    {
        Debug.Log("SetPvpNumType obj=" + obj.name);
        // Objects other than the two type buttons leave _numType unchanged.
        if (obj == _btn1v1)
        {
            _numType = 1;
        }
        else if (obj == _btn2v2)
        {
            _numType = 2;
        }
    }
    /// <summary>
    /// Needs a free bag slot, a non-negative limit and daily PvP count left, and shows a message
    /// for each failed check. The request carries the room name, 1001, team size, limit id and
    /// mode. The room window opens only when the limit is 0 or matches the player's own level row.
    /// </summary>
    void OnClick()
    {
        if(_BCreating)
            return;

        ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(0);
        if (bag.GetEmptySlotNum_bw() == 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_2104);
            return;
        }


        if(_PVPLimit >= 0)
        {
            int count = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_PvP);
            if(count>0)
            {
                _RoomCount ++;
                Game.BattleVSPlayer.RoomName_bw = "_Room"+_RoomCount;
                GameSendMsg.PvpRoomOpen_bw(Game.BattleVSPlayer.RoomName_bw, 1001, _numType, _PVPLimit, _PVPMode);
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_4042);
                return;
            }
            _BCreating = true;

            if(_Room)
            {
                if(_PVPLimit == _lvLimitInfo.id || _PVPLimit == 0)
                {
                    _Room.ShowRoomWnd_bw();
                }
            }
        }
        else
        {
            Game.MonitorPromptCenter_bw( 0, ExlDataMgr.GetText(-10315), 4 );
        }
    }
}
