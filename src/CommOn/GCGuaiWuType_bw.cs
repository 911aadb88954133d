public class GCGuaiWuType_bw
{
	/// <summary>
	/// Ranks 1–3. Boss 3 equals GCPlayerType_bw.GC_Boss.
	/// </summary>
	public const int GC_Putong			= 1;		// 普通怪物
	public const int GC_Jingying		= 2;		// 精英怪物
	public const int GC_Boss			= 3;		// Boss怪物
}
