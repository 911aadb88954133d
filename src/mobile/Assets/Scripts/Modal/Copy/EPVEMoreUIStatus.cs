using UnityEngine;

/// <summary>
/// EPVEMore UI界面状态
/// </summary>
public class EPVEMoreUIStatus
{
	/// <summary>
	/// PVEMoreMgr_bw stores these in _RoomStatus and also assigns 3 and 4 as bare literals.
	/// </summary>
	public const int E_DA_TING = 1;				// 大厅
	public const int E_CREATE = 2;				// 创建房间
	public const int E_ROOM   = 3;				// 房间
	public const int E_START_GAME = 4;			// 开始游戏
}
