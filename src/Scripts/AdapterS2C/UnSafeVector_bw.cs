/*
 * Three floats with no padding, 12 bytes; every struct that embeds it takes those 12 bytes in
 * place.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 三维坐标 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeVector_bw
{
    public float x;
    public float y;
    public float z;
}
