/*
 * Field order fixes the byte layout: role_id 0, direction 8, move_speed 12, stop 16, 28 bytes in
 * all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 过渡(待机)转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeChangeWait_bw
{
    public long role_id;
    public int direction;
    public float move_speed;
    public UnSafeVector_bw stop;
}
