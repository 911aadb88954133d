/*
 * CityHallBtn_bw is serializable button data whose _MapColliderBegin is excluded from
 * serialization. CityHallMgr_bw keeps references to button groups and handles buying energy. It
 * refuses at maximum energy and allows a purchase only while the VIP Sinew allowance exceeds
 * today's count of day-count type 4. After confirmation it sends StaminaBuy_bw, with the price
 * shown from GetDiamondCost_bw.
 */
using System;
using UnityEngine;

[Serializable]
public class CityHallBtn_bw
{
	[NonSerialized]
	public Vector2 _MapColliderBegin;

	public bool _Enable;

	public Rect _BtnCollider;

	public GameObject _Label;

	public GameObject _Tar;
}

public class CityHallMgr_bw : MonoBehaviour
{
	public SimpleBtnMgr_bw _RightTopH;

	public MainCrossBtnMgr_bw _BottomH;

	public MainCrossBtnMgr_bw _BottomV;

	public CrossButtonMove_bw _CrossBtn;

	private static MessageBox.OnOK dm;

	private int GetDiamondCost_bw()
	{
		int result = 0;
		int num = 0;
		foreach (socket_struct.StructDayCount dayCountInfo in Singleton<Game>.Instance._DayCountInfoList)
		{
			if (dayCountInfo.type == 4)
			{
				num = dayCountInfo.count;
				break;
			}
		}
		// The price is for the next purchase, so a count of 5 becomes 6 and costs 40. Purchases
		// 1–5 cost 20, 6–20 cost 40, 21–45 cost 80 and anything higher costs 200. A missing entry
		// counts as 0 and so costs 20.
		num++;
		if (num > 0 && num <= 5)
		{
			return 20;
		}
		if (num > 5 && num <= 20)
		{
			return 40;
		}
		if (num > 20 && num <= 45)
		{
			return 80;
		}
		if (num > 45 && num <= 80)
		{
			return 200;
		}
		if (num > 80)
		{
			return 200;
		}
		return result;
	}

	private void AddEnergy()
	{
		MessageBox messageBox = new MessageBox();
		if (Game.ClientRoleInfo.energy >= GamePlayerConfig_bw.RoleMaxStrength)
		{
			messageBox.ShowSingleBtn(ExlDataMgr.GetText(-25202), base.gameObject);
			return;
		}
		int num = 0;
		foreach (socket_struct.StructDayCount dayCountInfo in Singleton<Game>.Instance._DayCountInfoList)
		{
			if (dayCountInfo.type == 4)
			{
				num = dayCountInfo.count;
				break;
			}
		}
		if (Game.VipMgr.Vip.Sinew > num)
		{
			messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_313), GetDiamondCost_bw().ToString()), base.gameObject, (MessageBox.OnOK)delegate
			{
				GameSendMsg.StaminaBuy_bw();
			}, null, -99999);
		}
		else
		{
			messageBox.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_49), base.gameObject);
		}
	}
}
