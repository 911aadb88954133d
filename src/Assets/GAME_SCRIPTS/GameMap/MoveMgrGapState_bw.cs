/// <summary>
/// Named integer codes for a move state and a gap state.
/// </summary>
public class MoveMgrGapState_bw 
{
	public const int MOVE = 1;
	public const int GAP = 2;
}
