public class GCMoveType_bw
{
	/// <summary>
	/// Values 1–3. GC_Intermiss here is 2, while the player state of the same name is 11.
	/// </summary>
	public const int GC_CommonMove = 1; // 普通移动
	public const int GC_Intermiss  = 2; // 瞬移
	public const int GC_Flash	   = 3; // 残影
}
