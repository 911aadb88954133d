/*
 * With Pack = 4 each long sits on a 4-byte boundary: brush_index 0, role_id 4, scene 12, direction
 * 16, attack_role 20, id 28, pos 32, 44 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 添加怪物 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeAddMonster_bw
{
    public int brush_index;
    public long role_id;
    public int scene;
    public int direction;
    public long attack_role;
    public int id;
    public UnSafeVector_bw pos;
}
