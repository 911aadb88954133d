/// <summary>
/// 客户端职业 (角色表ID)
/// </summary>
public enum GCJob_bw
{
    GC_SWORD = 1,   //剑
    GC_BLADE = 2,   //刀
    GC_AXE = 3,     //斧
    GC_BOW = 4,     //弓
}
