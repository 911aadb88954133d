using System.Runtime.InteropServices;

/// <summary>
/// 受击变色转发 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeBeAttackedColorChage_bw
{
    public long role_id;
}
