/*
 * Toggles automatic fighting from a button. Each click flips a flag that starts false and passes
 * it to the battle manager, found by the BattleMgr object name if unassigned, then swaps the
 * button and label sprites to match.
 */
using UnityEngine;

public class BattleAutoFightMgr : MonoBehaviour
{
	//手动控制或自动控制
	//自动控制可以智能的完成战斗
	public BattleMgr_bw battleMgr;
	public UISprite bg;
	public UISprite lab;
	private bool autoFightFlag;
	
	void Start ()
    {
		autoFightFlag = false;
	}
	
	void Update ()
    {
		
	}

	private void OnAutoFightBtnClick()
    {
		if (battleMgr == null)
		{
			battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
		}
		
		autoFightFlag = !autoFightFlag;
		battleMgr.PlayerAutoFight(autoFightFlag);
		
		if (autoFightFlag)
		{
			bg.spriteName = "autoFight2";
			lab.spriteName = "zhandou_1";
		}
		else
		{
			bg.spriteName = "autoFight1";
			lab.spriteName = "tuoguan_1";
		}	
	}
}
