using UnityEngine;

/// <summary>
/// EPVE-MORE房间状态
/// </summary>
public class EPVERoomStatus
{
    /// <summary>
    /// Plain int constants from 1 to 7, so room state fields compare against them directly.
    /// </summary>
    public const int ROOM_STATE_OPEN      = 1;		// 开放
    public const int ROOM_STATE_CLOSED    = 2;		// 关闭
    public const int ROOM_STATE_FULL      = 3;		// 已满
    public const int ROOM_STATE_LOAD      = 4;		// 加载
    public const int ROOM_STATE_FIGHT     = 5;		// 战斗
    public const int ROOM_STATE_FIGHT_END = 6;		// 战斗结束
    public const int ROOM_STATE_AWARD     = 7;		// 领奖
}
