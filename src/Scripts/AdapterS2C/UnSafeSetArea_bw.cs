using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 结算区域 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeSetArea_bw
{
    public long role_id;
    public int scene;
}
