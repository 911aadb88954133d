/*
 * Sequential layout with Pack = 4 puts the long at offset 4, not 8: cross_id 0, cross 4, scene 12,
 * pos 16, out_scene 28, direction 32, scale 36, number 40, 44 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 添加物件 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeAddCross_bw
{
    public int cross_id;
    public long cross;
    public int scene;
    public UnSafeVector_bw pos;
    public int out_scene;
    public int direction;
    public float scale;
    public int number;
}
