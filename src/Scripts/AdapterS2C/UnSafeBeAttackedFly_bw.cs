/*
 * Here change_dir is a 4-byte int, unlike the one-byte bool in the fly-move struct; the layout
 * totals 40 bytes.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 受击击飞转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBeAttackedFly_bw
{
    public long role_id;
    public int use_time;
    public int width;
    public int height;
    public int dir;
    public int change_dir;
    public UnSafeVector_bw stop;
}
