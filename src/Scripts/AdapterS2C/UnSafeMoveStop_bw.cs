/*
 * Two vectors follow role_id: pos at 8 and dir at 20, 32 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 停止行走转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeMoveStop_bw
{
    public long role_id;
    public UnSafeVector_bw pos;
    public UnSafeVector_bw dir;
}
