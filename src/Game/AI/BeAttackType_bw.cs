/*
 * Integer constants for four attack categories, numbered zero to three.
 */
using UnityEngine;

public class BeAttackType_bw  {

	public const int COMMON = 0;
	public const int SKILL = 1;
	public const int AIATTACK = 2;
	public const int NO = 3;
}
