/// <summary>
/// Codes 0 to 4, one per class. E_MAX is 5, one past the last code, which equals the code count.
/// </summary>
public class GCPlayerZhiye_bw
{
	public const int GC_Qishi	 = 0;  // 骑士
	public const int GC_Yeren	 = 1;  // 野人
	public const int GC_Nvqiang	 = 2;  // 女枪
	public const int GC_Sheshou	 = 3;  // 射手
	public const int GC_Fashi	 = 4;  // 法师
    public const int E_MAX       = 5;   
    
}
