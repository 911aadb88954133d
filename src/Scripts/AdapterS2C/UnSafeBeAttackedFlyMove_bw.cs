/*
 * change_dir is marshaled as one byte at offset 16, so stopPosition is padded to 20; the layout
 * totals 32 bytes.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 受击击飞位移转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBeAttackedFlyMove_bw
{
    public long role_id;
    public float speed;
    public int dir;
    [MarshalAs(UnmanagedType.I1)]
    public bool change_dir;
    public UnSafeVector_bw stopPosition;
}
