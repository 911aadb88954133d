/// <summary>
/// Three entity kind codes, 1 to 3. No code is zero.
/// </summary>
public class GCPlayerType_bw
{
	public const int GC_Player		= 1;
	public const int GC_GuaiWu		= 2;
	public const int GC_Boss		= 3;
}
