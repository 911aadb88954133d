/*
 * isCatch is one byte at offset 28; Pack = 4 pads the whole struct to 32 bytes.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 开始技能转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeStartSkill_bw
{
    public long role_id;
    public int skill_id;
    public UnSafeVector_bw pos;
    public int dir;
    [MarshalAs(UnmanagedType.I1)]
    public bool isCatch;
}
