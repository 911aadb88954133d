/*
 * action_state is a fixed 64-byte ANSI buffer at offset 8, so pos sits at 72 and stop at 84, 96
 * bytes however long the string is.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 攻击停止点转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeStopAttack_bw
{
    public long role_id;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string action_state;
    public UnSafeVector_bw pos;
    public UnSafeVector_bw stop;
}
