/*
 * The layout is role_id 0, dir 8, dead 12, stop 16 and attack_role 28, 36 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 死亡转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeDead_bw
{
    public long role_id;
    public int dir;
    public int dead;
    public UnSafeVector_bw stop;
    public long attack_role;
}
