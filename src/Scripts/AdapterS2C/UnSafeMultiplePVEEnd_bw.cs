using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 结束 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeMultiplePVEEnd_bw
{
    public int state;
    public int level;
    public int use_time;
    public int monster_num;
}
