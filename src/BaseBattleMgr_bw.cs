/*
 * Gives derived managers a BattleMgr_bw reference, either assigned directly or found at Start from
 * the scene object named "BattleMgr".
 */
using UnityEngine;

public class BaseBattleMgr_bw : BaseMgr_bw {
	public BattleMgr_bw _battleMgr;
	new public void Start(){
		base.Start();
		// The lookup is skipped if the setter or inspector already assigned a reference before
		// Start.
		if(_battleMgr == null){
			GameObject battleMgrGO = GameObject.Find("BattleMgr");
			if(battleMgrGO != null){
				_battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
			}	
		}
	}
	public BattleMgr_bw BattleMgr{
		set{
			_battleMgr = value;
		}
	}
}
