/// <summary>
/// 附带在攻击上的buff参数: 效果Id及覆盖表中数值的参数(-1表示沿用Sk_Buff表的值)
/// </summary>
public class BufferParamsPo_bw
{
    /// <summary>
    /// Defaults to BufferPojo_bw.Default (0, no buff). The value and level fields hold -1 and the
    /// time holds 0 until a parse fills them.
    /// </summary>
    public int _effectid = BufferPojo_bw.Default;
    public int _bufferValue1 = -1;
    public int _bufferValue2 = -1;
    public int _bufferValue3 = -1;
    public int _bufferLevel = -1;
    public int _bufferTime = 0;

    /// <summary>
    /// 从战斗房间广播的buff结构读取
    /// </summary>
    public void ParseBufferParam_bw(UnSafeBuffer_bw buffer)
    {
        // Every field is overwritten from the broadcast struct, including a -1 sent by the server.
        _effectid = buffer.buffer_id;
        _bufferValue1 = buffer.value1;
        _bufferValue2 = buffer.value2;
        _bufferValue3 = buffer.value3;
        _bufferLevel = buffer.buffer_level;
        _bufferTime = buffer.buffer_time;
    }
}
