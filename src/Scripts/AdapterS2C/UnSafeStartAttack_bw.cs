/*
 * The layout is role_id 0, attack_id 8, pos 12 and dir 24, 28 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 开始攻击转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeStartAttack_bw
{
    public long role_id;
    public int attack_id;
    public UnSafeVector_bw pos;
    public int dir;
}
