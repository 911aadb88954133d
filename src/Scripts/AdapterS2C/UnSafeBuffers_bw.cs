/*
 * Carries a fixed three buff slots after role_id: 8 + 3 × 24 = 80 bytes, whatever the number of
 * buffs in use.
 */
using System.Runtime.InteropServices;

/// <summary>
/// buff转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBuffers_bw
{
    public long role_id;
    public UnSafeBuffer_bw buf1;
    public UnSafeBuffer_bw buf2;
    public UnSafeBuffer_bw buf3;
}
