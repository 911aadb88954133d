/*
 * The layout is role_id 0, direction 8 and pos 12, 24 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 复活转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeRelive_bw
{
    public long role_id;
    public int direction;
    public UnSafeVector_bw pos;
}
