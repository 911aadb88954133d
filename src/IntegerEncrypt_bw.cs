/// <summary>
/// 加密存放的整数(防内存修改): 数值与随机密钥异或后保存, 读写时与int隐式互转
/// </summary>
public struct IntegerEncrypt_bw
{
    private static readonly System.Random _keyRandom = new System.Random();

    private int _key;
    private int _data;

    public IntegerEncrypt_bw(int value)
    {
        // The key is at least 1, so _data never equals the plain value; each int assignment draws
        // a fresh key.
        _key = _keyRandom.Next(1, int.MaxValue);
        _data = value ^ _key;
    }

    public int Value
    {
        // XOR twice with the same key restores the value, e.g. 5 ^ 3 = 6 and 6 ^ 3 = 5.
        get { return _data ^ _key; }
    }

    public static implicit operator IntegerEncrypt_bw(int value)
    {
        return new IntegerEncrypt_bw(value);
    }

    public static implicit operator int(IntegerEncrypt_bw v)
    {
        return v._data ^ v._key;
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
