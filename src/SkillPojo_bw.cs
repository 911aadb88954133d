/*
 * Holds one skill's settings on top of BaseBufferPojo_bw: cooldown, attack area, offset, movement,
 * pause, cost, icon and animation name. It also carries runtime flags such as BeginTime, EventOpen
 * and _valid. Most members are plain get/set properties. CoolDown changes its input on the way in,
 * and ParseValidSkill fills Id and Level from a PlayerSkillData_bw.
 */
using System.Collections.Generic;
using socket_struct;

public class SkillPojo_bw : BaseBufferPojo_bw
{
    #region fields

    public float _reduceCd;
    public List<SkillPojo_bw> _passives;
    private long _beginTime;
    private int _emitterId;
    private float _cd;
    private float _attackWidth;
    private float _attackHeight;
    private int _probability;
    private float _xDis;
    private int _isMove;
    private int _MoveSpeed;
    private int _skillType;
    private string _iconName;
    private int _isCatch;
    private int _event;
    private int _equipPosition;
    private int _isPause;
    private float _pauseTime;
    private int _endEffectId;
    private int _costMoney;
    private string _actionName;
    private int _unLock;
    private int _level;

    /// <summary>
    /// Both flags start true; _valid is a public field, while _eventOpen is reached through
    /// EventOpen.
    /// </summary>
    public bool _valid = true;

    private bool _eventOpen = true;

    #endregion

    public SkillPojo_bw()
    {
    }

    #region properties

    /// <summary>
    /// The setter stores value times 1000 and the getter returns the stored number, so setting 1.5
    /// reads back as 1500. Assigning CoolDown from another CoolDown read multiplies by 1000 again,
    /// giving 1500000.
    /// </summary>
    public float CoolDown
    {
        get { return _cd; }
        set { _cd = value * 1000; }
    }

    public int Pause
    {
        get { return _isPause; }
        set { _isPause = value; }
    }

    public float Pause_Time
    {
        get { return _pauseTime; }
        set { _pauseTime = value; }
    }

    public int EndEffect
    {
        get { return _endEffectId; }
        set { _endEffectId = value; }
    }

    public int Cost_Money
    {
        get { return _costMoney; }
        set { _costMoney = value; }
    }

    public int Things
    {
        get { return _event; }
        set { _event = value; }
    }

    public int Sk_Emitters
    {
        get { return _emitterId; }
        set { _emitterId = value; }
    }

    public float Att_Width
    {
        get { return _attackWidth; }
        set { _attackWidth = value; }
    }

    public float Att_Height
    {
        get { return _attackHeight; }
        set { _attackHeight = value; }
    }

    public int AI_Pro
    {
        get { return _probability; }
        set { _probability = value; }
    }

    public float Offset
    {
        get { return _xDis; }
        set { _xDis = value; }
    }

    public int UnLock
    {
        get { return _unLock; }
        set { _unLock = value; }
    }

    public int Skill_Type
    {
        get { return _skillType; }
        set { _skillType = value; }
    }

    public string Act_Name
    {
        get { return _actionName; }
        set { _actionName = value; }
    }

    public int Move
    {
        get { return _isMove; }
        set { _isMove = value; }
    }

    public int IsCatch
    {
        get { return _isCatch; }
        set { _isCatch = value; }
    }

    public string Icon
    {
        get { return _iconName; }
        set { _iconName = value; }
    }

    /// <summary>
    /// Copies the id from data.GetSkillId() into the base class's Id and data._skillLevel into
    /// Level; a null data leaves both unchanged.
    /// </summary>
    public void ParseValidSkill(PlayerSkillData_bw data)
    {
        if (data != null)
        {
            Id = data.GetSkillId();
            Level = data._skillLevel;
        }
    }

    public long BeginTime
    {
        get { return _beginTime; }
        set { _beginTime = value; }
    }

    public bool EventOpen
    {
        get { return _eventOpen; }
        set { _eventOpen = value; }
    }

    public int EquipPosition
    {
        get { return _equipPosition; }
        set { _equipPosition = value; }
    }

    /// <summary>
    /// Written directly or by ParseValidSkill; no range check is applied.
    /// </summary>
    public int Level
    {
        get { return _level; }
        set { _level = value; }
    }

    public int MoveSpeed
    {
        get { return _MoveSpeed; }
        set { _MoveSpeed = value; }
    }

    #endregion
}
