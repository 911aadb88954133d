/*
 * Fills one activity cell from a table row: its id, name, lock level text and icon, then a badge
 * count chosen by the row's badge type from live game state. Init_bw has to run before any click,
 * because OnClick sends the stored ActivityInfoId to the object named "Activities_bw(Clone)"
 * through SendMessage.
 */
using UnityEngine;
using System;

public class ActivitiesUIInfoMgr_bw : MonoBehaviour {

	public UILabel _BadgeNum;
	public GameObject _BadgeBG;

	public int ActivityInfoId;
	
	public UILabel _OpenLv;
	public UILabel _Name;
	public UITexture _Icon;
	public UISprite _Faguang;
	
	private int _CellType = -1;
	private int _ID = -1;
	public void Init_bw(ExlRow_bw linedata, int type, GameObject grid)
	{
		_CellType = type;
		_ID = int.Parse (linedata.GetRowField(ExlField_Activities.ID).ToString ());
		ActivityInfoId = _ID;
		_Name.text = linedata.GetRowField(ExlField_Activities.Name).ToString();

		// The lock level is also kept as an int because badge type 7 shows only once the role
		// level reaches it.
		int level = (int)linedata.GetRowField(ExlField_Activities.LvLock);
		_OpenLv.text = "LV " + linedata.GetRowField(ExlField_Activities.LvLock).ToString();
		string icon = linedata.GetRowField(ExlField_Activities.IconTex).ToString();
		_Icon.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(icon, _Icon);

		if ((Singleton<Game>.Instance.LimitActivityList != null && Singleton<Game>.Instance.LimitActivityList.Contains (_ID))
		    || linedata.GetRowField (ExlField_Activities.TimeInfo).ToString () == "-1")
		{
			if(type == 1)
				_OpenLv.color = Color.red;
		}
		else
		{
			if(type == 1)
				_OpenLv.color = Color.red;
		}

		// The badge is hidden and emptied first, so it shows only when a matching case finds
		// something; the default case and unmet conditions leave it hidden.
		_BadgeBG.SetActive (false);
		_BadgeNum.text = string.Empty;
		int BadgeType = (int)linedata.GetRowField(ExlField_Activities.BadgeType);
		switch(BadgeType)
		{
		case 1:
			// The two free counts are added, so 2 free money tries plus 1 free exploit try shows
			// "3".
			int AppleTreeNum = Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount + Singleton<Game>.Instance.CurAppleTreeFreeExploitCount;
			if(AppleTreeNum > 0)
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = AppleTreeNum.ToString();
			}
			break;
		case 3:
			if(Game.GbullMgr.PvaiBtnState) 
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = "1";
			}
			break;
		case 4:
			if(Game.GbullMgr.PvpBtnState) 
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = "1";
			}
			break;
		case 5:
			int garden = Singleton<Game>.Instance.CurGardenTidiCount;
			if(garden > 0)
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = garden.ToString();
			}
			break;
		case 2:
			bool boughtFund = Convert.ToBoolean( Singleton<Game>.Instance.GainDataCountByID_bw( GCPlayerCount_bw.GC_Buy_Fund_State ) );
			// This case returns instead of breaking; nothing follows the switch, and the badge
			// stays hidden from the reset above.
			if( !boughtFund )
				return;
			int count=0;
			// Counts fund rows whose Id is at or below the role level and is not in _FundLevel;
			// with level 30, ids 10, 20 and 40, and 10 already listed, the count is 1.
			for( int i=0; i < ExlDataMgr.Fund.GetRowCount(); ++i )
			{
				int id = (int)ExlDataMgr.Fund.GetFieldByRowAndNum(i, ExlField_Fund.Id);
				if( !Singleton<Game>.Instance._FundLevel.Contains(id)
				    && Game.ClientRoleInfo.role_level >= id )
				{
					count++;
				}
			}
			if (count > 0) 
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = count.ToString();
			}
			break;
		case 6:
			if( Singleton<Game>.Instance._TeamBattleSuportAwardReceive == 1 )
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = "1";
			}
			break;
		case 7:
			bool canRefresh = Game.VipMgr.CanRefresh();
			int myLevel = Game.ClientRoleInfo.role_level;
			if( canRefresh && myLevel >= level )
			{
				_BadgeBG.SetActive(true);
				_BadgeNum.text = "1";
			}
			break;
		default:
			break;
		}
	}
	
	void OnClick()
	{
		// The target is looked up by name on every click, so a missing object makes the click do
		// nothing, and DontRequireReceiver avoids an error when no ClickActInfo handler exists.
		GameObject ActivitiesUIInfoMgr = GameObject.Find("Activities_bw(Clone)");
		if (ActivitiesUIInfoMgr != null) 
			ActivitiesUIInfoMgr.SendMessage ("ClickActInfo", ActivityInfoId, SendMessageOptions.DontRequireReceiver);
	}
}
