/*
 * Sequential Pack = 4 layout: scene_type 0, monster_id 4, role_id 8, scene 16, pos 20, out_scene
 * 32, direction 36, scale 40, next 44, 48 bytes in all.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 多人副本 场景初始化前的怪物/物件 (战斗房间广播的内存结构, 经UnSafeStructConverter收发)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct UnSafeInitScene_bw
{
    public int scene_type;
    public int monster_id;
    public long role_id;
    public int scene;
    public UnSafeVector_bw pos;
    public int out_scene;
    public int direction;
    public float scale;
    public int next;
}
