using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 玩家位置 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafePlayerPos_bw
{
    public long player_id;
    public int scene;
    public UnSafeVector_bw pos;
}
