/// <summary>
/// 带buff配置的数据基类(技能、子弹、buff表): 每行最多三个buff, Buff_n为效果类型, Buff_n_1~3为其参数
/// </summary>
public class BaseBufferPojo_bw : BasePojo_bw
{
    #region fields
    /// <summary>
    /// These are plain backing fields. BasePojo_bw's reflection loader sees only the public
    /// properties below, and it matches them to column names exactly (ordinal, case-sensitive).
    /// </summary>
    private int _buff1;
    private int _buff1Value1;
    private int _buff1Value2;
    private int _buff1Value3;
    private int _buff2;
    private int _buff2Value1;
    private int _buff2Value2;
    private int _buff2Value3;
    private int _buff3;
    private int _buff3Value1;
    private int _buff3Value2;
    private int _buff3Value3;
    #endregion

    #region properties
    /// <summary>
    /// LoadConfig_bw fills this from a column named exactly Buff_1. A blank cell converts to
    /// nothing and is skipped, so the property keeps its previous value, which is 0 on a new
    /// object.
    /// </summary>
    public int Buff_1
    {
        get { return _buff1; }
        set { _buff1 = value; }
    }

    public int Buff_1_1
    {
        get { return _buff1Value1; }
        set { _buff1Value1 = value; }
    }

    public int Buff_1_2
    {
        get { return _buff1Value2; }
        set { _buff1Value2 = value; }
    }

    public int Buff_1_3
    {
        get { return _buff1Value3; }
        set { _buff1Value3 = value; }
    }

    public int Buff_2
    {
        get { return _buff2; }
        set { _buff2 = value; }
    }

    public int Buff_2_1
    {
        get { return _buff2Value1; }
        set { _buff2Value1 = value; }
    }

    public int Buff_2_2
    {
        get { return _buff2Value2; }
        set { _buff2Value2 = value; }
    }

    public int Buff_2_3
    {
        get { return _buff2Value3; }
        set { _buff2Value3 = value; }
    }

    /// <summary>
    /// A row whose table lacks the third buff columns keeps Buff_3 and its parameters at 0, since
    /// only columns in the table's field list are assigned.
    /// </summary>
    public int Buff_3
    {
        get { return _buff3; }
        set { _buff3 = value; }
    }

    public int Buff_3_1
    {
        get { return _buff3Value1; }
        set { _buff3Value1 = value; }
    }

    public int Buff_3_2
    {
        get { return _buff3Value2; }
        set { _buff3Value2 = value; }
    }

    public int Buff_3_3
    {
        get { return _buff3Value3; }
        set { _buff3Value3 = value; }
    }
    #endregion
}
