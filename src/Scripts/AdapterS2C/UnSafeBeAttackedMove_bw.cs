/*
 * Field order fixes the byte layout: role_id 0, direction 8, change_direction 12, move_speed 16,
 * width 20, pos 24, 36 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 受击位移转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBeAttackedMove_bw
{
    public long role_id;
    public int direction;
    public int change_direction;
    public float move_speed;
    public float width;
    public UnSafeVector_bw pos;
}
