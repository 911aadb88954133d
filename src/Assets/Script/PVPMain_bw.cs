/*
 * Each handler loads its scene asynchronously and passes the matching client status in the same
 * call.
 */
using UnityEngine;

/// <summary>
/// 主城的PVP入口(PVPMain): 竞技场页(PvpAsyncPage)和PVP大厅页(PvpPage)的按钮和新手引导的PVP步骤都发到这里, 加载各自的场景
/// </summary>
public class PVPMain_bw : MonoBehaviour
{
	// 打开竞技场(异步PVP)
	public void OpenPvpAsync()
	{
		Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleAIUI", GameClientStatus_bw.GC_PvplayerAsync);
	}

	// 打开PVP大厅
	public void OpenPvpHall()
	{
		Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattlePlayerUI", GameClientStatus_bw.GC_PvplayerUI);
	}
}
