using UnityEngine;

/*
 * 	BulletMoveType CONST
 */

/// <summary>
/// Bullet move type.
/// </summary>
public class BulletMoveType_bw
{
	/// <summary>
	/// Plain int constants numbered from 1, compared by value.
	/// </summary>
	public const int COMMON = 1;
	public const int TARGET_RANDOM = 2;
	public const int TARGET = 3;
}
