/*
 * Six ints in a fixed order give 24 bytes; the meaning of the three values depends on buffer_id.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 单个buff (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBuffer_bw
{
    public int buffer_id;
    public int value1;
    public int value2;
    public int value3;
    public int buffer_level;
    public int buffer_time;
}
