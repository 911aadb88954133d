using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 初始化场景 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeInitGame_bw
{
    public int scene;
}
