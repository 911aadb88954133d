using System.Collections.Generic;

/// <summary>
/// 头顶名字的层级分配: 按角色的y坐标取一个没被占用的层级, 靠下(y小)的角色名字层级值小, 画在上面
/// </summary>
public static class PlayerNameDepthControl
{
    private static HashSet<int> _UsedDepths = new HashSet<int>();

    /// <summary>
    /// 从y开始向上找一个空闲层级并占用
    /// </summary>
    public static int GetValidDepth(int y)
    {
        int depth = y;
        while (_UsedDepths.Contains(depth))
        {
            depth++;
        }
        _UsedDepths.Add(depth);
        return depth;
    }

    /// <summary>
    /// 释放层级(名字上的层级是取到的层级取负, 调用方传哪个都释放同一层级)
    /// </summary>
    public static void RemoveDepth(int depth)
    {
        _UsedDepths.Remove(System.Math.Abs(depth));
    }
}
