/*
 * changeUp takes one byte at offset 28 and is padded to 32 for attackActionMoveDistance, with pos
 * at 36, giving 48 bytes; reordering the fields shifts every offset.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 受击转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBeAttacked_bw
{
    public long role_id;
    public long attack_role;
    public int damage;
    public int direction;
    public int effect;
    [MarshalAs(UnmanagedType.I1)]
    public bool changeUp;
    public float attackActionMoveDistance;
    public UnSafeVector_bw pos;
}
