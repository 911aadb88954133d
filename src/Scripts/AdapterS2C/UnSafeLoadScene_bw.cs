using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 加载场景配置 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeLoadScene_bw
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string file_name;
}
