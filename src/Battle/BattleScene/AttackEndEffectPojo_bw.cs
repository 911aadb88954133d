/*
 * Holds one playing end-of-attack effect: its manager, start time, run time in milliseconds and
 * facing.
 */
using UnityEngine;

public class AttackEndEffectPojo_bw  {
	public EffectMgr_bw _effectMgr;
	public long _beginTime;
	public float _runTime;
	public int _direction;
	public EffectPojo_bw _effectPo;
}
