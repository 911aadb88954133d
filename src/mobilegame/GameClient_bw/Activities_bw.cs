/*
 * Builds one cell for each Activities table row. It passes 1 as the cell state when the role level
 * is below the row's LvLock, otherwise 0. ClickActInfo looks up the row by id and ignores locked
 * rows. When IsScene is 1 it sends SysName as a message to UIMainMgr_bw; otherwise it opens the
 * panel named SysName through UICommonCtrl.
 */
using UnityEngine;

/// <summary>
/// 活动大厅(Activities_bw): 玩法表每行一个 ActivitiesUIInfoMgr_bw(未到强制开启等级的为类型1);
/// 点击一个活动按它那一行打开: 场景玩法(IsScene)由主城大厅的入口 SysName 加载场景, 其他打开 SysName 界面
/// </summary>
public class Activities_bw : MonoBehaviour
{
	public UIGrid _Grid;
	public GameObject _CellPrefab;

	void Start()
	{
		for (int i = 0; i < ExlDataMgr.Activities.GetRowCount(); i++)
		{
			ExlRow_bw row = ExlDataMgr.Activities.GetRowByNum(i);
			GameObject go = NGUITools.AddChild(_Grid.gameObject, _CellPrefab);
			// The lock state is captured when the cell is built. ClickActInfo re-checks it against
			// the current level.
			go.GetComponent<ActivitiesUIInfoMgr_bw>().Init_bw(row, IsLocked(row) ? 1 : 0, _Grid.gameObject);
		}
		_Grid.Reposition();
	}

	bool IsLocked(ExlRow_bw row)
	{
		return Game.ClientRoleInfo.role_level < (int)row.GetRowField(ExlField_Activities.LvLock);
	}

	void ClickActInfo(int id)
	{
		ExlRow_bw row = ExlDataMgr.Activities.GetRowByIndex(id);
		if (IsLocked(row))
		{
			return;
		}
		string sysName = row.GetRowField(ExlField_Activities.SysName).ToString();
		// Both branches rely on finding an object named "UI Root (2D)" that has the needed
		// component among its children.
		GameObject pGo = GameObject.Find("UI Root (2D)");
		if ((int)row.GetRowField(ExlField_Activities.IsScene) == 1)
		{
			pGo.GetComponentInChildren<UIMainMgr_bw>().SendMessage(sysName);
		}
		else
		{
			pGo.GetComponentInChildren<UICommonCtrl>().OpenNewPanelPrefab_bw(sysName);
		}
	}
}
