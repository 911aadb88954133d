/// <summary>
/// 位运算工具
/// </summary>
public static class GameMathUtil_bw
{
    /// <summary>第n位为1的掩码</summary>
    public static int BitMoveLeft(int n)
    {
        // For n = 3 this gives 8; C# uses only the low five bits of n.
        return 1 << n;
    }

    /// <summary>value中mask所指的位, 非0表示置位</summary>
    public static int CheckBit(int mask, int value)
    {
        // Returns the bits themselves: mask 8 with value 12 gives 8.
        return value & mask;
    }
}
