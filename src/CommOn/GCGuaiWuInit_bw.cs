public class GCGuaiWuInit_bw
{
	/// <summary>
	/// Values skip 2 and 3. 6 and 8 are both right-random but are separate codes.
	/// </summary>
	public const int GC_RL_Random		= 1;		// 左右随机
	public const int GC_Guding			= 4;		// 固定位置
	public const int GC_Yuxian			= 5;		// 预先添加
	public const int GC_R_Random		= 6;		// 右侧随机
	public const int GC_R_Guding		= 7;		// 右侧固定    同GC_Guding的固定
    public const int E_RIGHT_RANDOM     = 8;        // 右侧随机
    public const int E_LEFT_LOCATION    = 9;
    public const int E_LEFT_RANDOM      = 10;       // 左侧随机
}
