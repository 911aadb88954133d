using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 清除物件 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeCrossClear_bw
{
    public int cross_id;
    public long cross;
    public long target_cross;
}
