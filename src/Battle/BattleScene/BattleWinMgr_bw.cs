/*
 * Plays the win action on the actor and calls the caller's callback when that action ends.
 */
using UnityEngine;
using EasyMotion2D;

public class BattleWinMgr_bw : BaseBattleMgr_bw {

	public delegate void PlayEndCallback();
	
	private BattleWinMgr_bw.PlayEndCallback _playEndCallback;
	
	private string _winName = "win";
	
	/**
	 * 播放胜利动画
	 */
	public void BattleWin_bw(BattleWinMgr_bw.PlayEndCallback callback, int c, int tc)
	{
		if(_actionMgr != null)
		//只要胜利判断不是胜利完成状态就可以播放
		{
			// A dead actor plays no win action, and its stored callback is left unchanged.
			if(_actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
			{
				_playEndCallback = callback;
                _actionMgr.PlayWinAction_bw(_winName, _actionMgr.CurrentDirection(), BattleWinEndHandler);
			}
		}
	}

	/// <summary>
	/// Fires only if BattleWin_bw has stored a callback.
	/// </summary>
	private void BattleWinEndHandler()
	{
		if(_playEndCallback != null)
		{
			_playEndCallback();
		}
	}
	
	// Use this for initialization
	private void Start()
	{
        base.Start();
        if (_actionMgrField == null)
        {
            _actionMgrField = GetComponent<ActionMgr_bw>();
        }
	}
}
