/// <summary>
/// buff数据(Sk_Buff表): Buff_1为效果类型, Buff_1_1~3为效果参数, Type_Time为持续秒数
/// </summary>
public class BufferPojo_bw : BaseBufferPojo_bw
{
    /// <summary>
    /// 无buff
    /// </summary>
    public const int Default = 0;

    #region fields
    private float _typeTime;
    /// <summary>
    /// Level starts at 1, not 0.
    /// </summary>
    private int _level = 1;
    /// <summary>
    /// BeginTime is in server milliseconds, while Type_Time is in seconds. Convert before
    /// comparing: a 5-second buff that starts at 10000 ms ends at 15000 ms.
    /// </summary>
    private long _beginTime;
    #endregion

    #region properties
    public float Type_Time
    {
        get { return _typeTime; }
        set { _typeTime = value; }
    }

    public int Level
    {
        get { return _level; }
        set { _level = value; }
    }

    /// <summary>
    /// 生效时间(服务器毫秒)
    /// </summary>
    public long BeginTime
    {
        get { return _beginTime; }
        set { _beginTime = value; }
    }
    #endregion
}
