/*
 * Holds the settings read when a battle scene is entered: scene id, room id, activity bonus, award
 * list, level and battle type. The two entry methods set the battle type and then ask Game to load
 * "BattleScene" asynchronously with a matching client status. EnterPveMoreGame sets type 1 and
 * also stores the room and scene ids. Enter sets type 0 only. Callers therefore set any other
 * property before calling either method.
 */
using System.Collections.Generic;
using socket_struct;
using static Game;


public class BattleProperties_bw
{
    public BattleProperties_bw()
    {
    }
    List<StructReward> _awardList;
    float _extra;
    /// <summary>
    /// Starts at 1 rather than 0, so an unset level reads as 1.
    /// </summary>
    int _battleLevel = 1;
    int _ifAward;
    int _battleType;
    bool _ifPveDuorenServer;

    public bool IfPveDuorenServer
    {
        get { return _ifPveDuorenServer; }
        set { _ifPveDuorenServer = value; }
    }

    
    float m_SpriteExpMultiple;

    int _roomId;
    public int RoomId
    {
        get { return _roomId; }
        set { _roomId = value; }
    }

    int _sceneId;
    public int ID
    {
        get
        {
            return _sceneId;
        }
        set
        {
            _sceneId = value;
        }
    }

    /**
     * 活动场景的活动加成
     * */
    public float BattleAdd
    {
        get { return _extra; }
        set
        {
            _extra = value;
        }
    }

    public List<StructReward> AwardList
    {
        get { return _awardList; }
        set { _awardList = value; }
    }

    public int BattleLevel
    {
        get
        {
            return _battleLevel;
        }
        set
        {
            _battleLevel = value;
        }
    }

    public int BattleType
    {
        get { return _battleType; }
        set { _battleType = value; }
    }

   

    /// <summary>
    /// Type, scene and room are stored before the load begins. The client status passed here is
    /// GC_PveMulity.
    /// </summary>
    public void EnterPveMoreGame(int rid, int sid)
    {
        _battleType = 1;
        _sceneId = sid;
        _roomId = rid;
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_PveMulity);
    }

    /// <summary>
    /// Leaves scene id and room id as they were, so a value from an earlier call stays set. The
    /// client status passed here is GC_Pve1.
    /// </summary>
    public void Enter()
    {
        _battleType = 0;
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_Pve1);
    }
	

    public int IfBattleAward
    {
        get { return _ifAward; }
        set { _ifAward = value; }
    }
	
	
}
