using System.Runtime.InteropServices;

/// <summary>
/// 播放特效转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeEffect_bw
{
    public int id;
    public UnSafeVector_bw pos;
}
