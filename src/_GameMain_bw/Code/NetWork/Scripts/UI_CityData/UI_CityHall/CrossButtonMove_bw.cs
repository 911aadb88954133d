/*
 * Serializable data pairing a background object and a cross-button manager with three positions.
 */
using System;
using UnityEngine;

[Serializable]
public class CrossBtnMoveGO
{
	public GameObject _BackGoj;

	public MainCrossBtnMgr_bw _Mgr;

	public Vector3 _DestPos;

	public Vector3 _OutSidePos;

	public Vector3 _InSidePos;
}
