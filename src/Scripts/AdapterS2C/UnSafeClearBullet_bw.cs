using System.Runtime.InteropServices;

/// <summary>
/// 清除子弹转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeClearBullet_bw
{
    public long id;
}
