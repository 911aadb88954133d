/*
 * Drives the alchemy main screen. It has a row of angel buttons, a row of slots holding alchemy
 * items, currency and chip labels, a summon button and a power-patch button. OnEnable subscribes
 * three Game events and runs a full refresh; OnDisable removes them. When the god-power update
 * event arrives, Refresh_bw fills the slots from Game.AngelMgr by index. For pickup or sell
 * operations it also spawns flying sprites or floating price labels from the slots named in the
 * sequence. Awake runs Init_bw once before the first OnEnable, binding angel button data before
 * any refresh.
 */
using System.Collections;
using System.Collections.Generic;

using socket_struct;

using UnityEngine;

public class AngelMainUI_bw : MonoBehaviour
{
	public AngelMainAngelBtn_bw[] _Btns;
	public AngelMainShenLiBtn_bw[] _ShenLiBtn;

	/// <summary>
	/// Holds the label objects made by CreateLbL_bw and the flying sprites made by the non-101
	/// branch of CreateSpr_bw. They stay alive until DestroyEffects_bw destroys every non-null
	/// entry and clears the list.
	/// </summary>
	ArrayList _Effects                    = new ArrayList();
	public GameObject _PrefabSprShenli    = null;
	public GameObject _PrefabLblShenli    = null;
	public GameObject _MoveToObject;
	public AngelBlessMovePanel_bw _PanelMove;

	public AngelMainBlessBtn_bw _AngelMainBlessBtn;
	public Gold _CtrlGold;
	public Coin _CtrlCoin;
	public UILabel _Chip;
	public UIImageButton _BtnLowBier;

	//Vip Summon operate
	public GameObject btn_CallUp=null;

	public void DestroyEffects_bw()
	{
		for (int i = 0; i < _Effects.Count; ++i)
		{
			if (_Effects[i] == null)
				continue;
			Object.DestroyObject((GameObject)_Effects[i]);
		}
		_Effects.Clear();
	}

	/// <summary>
	/// Each entry in Seq is a slot index into _ShenLiBtn. A pickup creates one flying sprite per
	/// index, a sell creates one floating price label, and any other operation creates nothing. A
	/// null sequence, as sent from OnEnable, returns at once.
	/// </summary>
	void ShenLiEffect_bw(List<int> Seq, ENUM_ANGEL_OPERATE op)
	{
		if (Seq == null)
			return;
		foreach (int id in Seq)
		{
			if (op == ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_PICKUP)
			{
				CreateSpr_bw(id);
			}
			else if (op == ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_SELL)
			{
				CreateLbL_bw(id);
			}
		}
	}

	public void RefreshMoney_bw()
	{
		_CtrlCoin.Money = Game.ClientRoleInfo.crystal;
		_CtrlGold.Money = Game.ClientRoleInfo.gold;
	}

	public void OnClickLowBier_bw()
	{
		// The same test decides in OnEnable whether the button is enabled. The request is sent
		// only for a VIP who can summon or a role at or above OpenAlchemyAllRoleLevel.
		if (Game.VipMgr.Vip.CanSummon || Game.ClientRoleInfo.role_level >= GamePlayerConfig_bw.OpenAlchemyAllRoleLevel)
		{
			GameSendMsg.AlchemyPowerPatch_bw();
		}
	}

	void Refresh_bw(List<int> Seq, ENUM_ANGEL_OPERATE op)
	{
		if (Game.AngelMgr == null)
			return;
		if (Game.ClientRoleInfo == null)
			return;

		RefreshMoney_bw();
		// Effects are spawned before the slot loop below refreshes the slots. CreateSpr_bw and
		// CreateLbL_bw therefore read each slot's previous item, price and animation rather than
		// the updated contents.
		ShenLiEffect_bw(Seq, op);

		for (int i = 0; i < _ShenLiBtn.Length; ++i)
		{
			// Each slot is first marked empty. If AngelMgr has an item at the same index, the slot
			// gets its index, quality, item and animation; slot i always mirrors alchemy item i.
			_ShenLiBtn[i].Refresh_bw(false);
			ClientItemInfo item = Game.AngelMgr.GetAlchemyItem_bw(i);
			if (item != null)
			{
				_ShenLiBtn[i].Index        = i;
				_ShenLiBtn[i]._Quality     = item.GetItemQualityValue_bw();
				_ShenLiBtn[i].Refresh_bw(true);
				_ShenLiBtn[i].SetItem_bw(item);
				UISpriteAnimationEX_bw spAnim = _ShenLiBtn[i].GetSpriteAnimation_bw();
				if (item.GodPowerData != null)
					spAnim.SetAnim_bw(item.GodPowerData.GetSpecialEffectName_bw(), 0, item.GodPowerData.GetDisplaySpeed_bw());
			}
			else _ShenLiBtn[i].Refresh_bw(false);
		}

		for (int i = 0; i < _Btns.Length; ++i)
		{
			// An angel button whose alchemy data is null keeps whatever active state it already
			// had.
			AlchemyData_bw alchemy = Game.AngelMgr.GetAlchemy_bw(i);
			if (alchemy != null) _Btns[i].SetActive(alchemy.Active);
		}
	}

	void OnStoneSuccess_bw()
	{ 
		// The purchase is counted with VipMgr before RefreshInfo_bw, whose summon-button
		// visibility depends on CanBuyVocation.
		Game.VipMgr.AddBuyVocationNum();
		RefreshInfo_bw();
	}

	void OnGodPowerUpdate_bw(List<int> Seq, ENUM_ANGEL_OPERATE op)
	{
		Refresh_bw(Seq, op);
	}

	public void OnClickPickup_bw()
	{
		GameSendMsg.AlchemyPowerPickUp_bw(-1);
	}

    void GoldNot( int type, string name )
    {
        GameObject parent = GameObject.Find( "AlchemyMainUI" );

        // _finestone works as a one-shot flag. The notice is created only when AlchemyMainUI
        // exists and the flag is false. The flag is set first, so later error events add no second
        // notice while it stays true.
        if ( parent != null && Game.DragonPearlMgr._finestone == false )
        {
            Game.DragonPearlMgr._finestone = true;
            GameObject itemObj = Resources.Load( "PrefabN/UI/Petanimal/PetMoneyOrItemNotm" ) as GameObject;
            GameObject bingGameObject = NGUITools.AddChild( parent, itemObj );
            PetMoneyOrItemNotmUI _PetNotmUI = bingGameObject.GetComponent<PetMoneyOrItemNotmUI>();
            _PetNotmUI.count = type;
            _PetNotmUI.Name.text = name;

            Vector3 pos = bingGameObject.transform.localPosition;
            pos.z = -150;
            bingGameObject.transform.localPosition = pos;
        }
    }

    void OnDisable()
    {
        Game.Instance.GetErrorGoldNot -= GoldNot;
        Game.Instance.UpdateGodPowerEvt -= OnGodPowerUpdate_bw;
        Game.Instance.LifeStoneSuccess -= OnStoneSuccess_bw;

	}

	void Init_bw()
	{
		// Runs only from Awake, so angel buttons are bound to their data once. Buttons whose data
		// is null at that moment are never initialised here.
		for (int i = 0; i < _Btns.Length; ++i)
		{
			if (Game.AngelMgr != null)
			{
				AlchemyData_bw alchemy = Game.AngelMgr.GetAlchemy_bw(i);
				if (alchemy != null) _Btns[i].Init_bw(alchemy, i);
			}
		}

		for (int i = 0; i < _ShenLiBtn.Length; ++i)
		{
			_ShenLiBtn[i].Init_bw();
			_ShenLiBtn[i].Refresh_bw(false);
		}
	}

	void OnEnable()
	{
        Game.Instance.GetErrorGoldNot += GoldNot;
        Game.Instance.UpdateGodPowerEvt += OnGodPowerUpdate_bw;
        Game.Instance.LifeStoneSuccess += OnStoneSuccess_bw;

		// A null sequence with the NONE operation refreshes money, slots and angel buttons without
		// spawning any effect.
		Refresh_bw(null, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);

		// Mirrors the condition in OnClickLowBier_bw, so the button is disabled exactly when a
		// click would send nothing.
		if(!Game.VipMgr.Vip.CanSummon && Game.ClientRoleInfo.role_level < GamePlayerConfig_bw.OpenAlchemyAllRoleLevel)
		{
			_BtnLowBier.GetComponent<UIImageButton>().enable = false;
		}
		else
		{
			_BtnLowBier.GetComponent<UIImageButton>().enable = true;
		}

		RefreshChip();
		RefreshInfo_bw();
	}

	#region  CallUpUpdatePart

	void CallUpBtnOnClick()
	{
		MessageBox MB = new MessageBox();

		// Text 5425 is formatted with 100 as its only argument, and this object is passed to the
		// message box as both target objects.
		string comment =Game.GetText(5425);
        comment = string.Format( comment, 100);

        MB.Show( comment , gameObject, gameObject, -100 );
    }

	void OnMessageBoxClickOK()
	{
		GameSendMsg.AlchemyNpcActive_bw();
	}

	public void RefreshInfo_bw()
	{
		int vocation = Game.VipMgr.Vip.Vocation;

		// SetActive is called only when the current state differs, so repeated refreshes leave the
		// summon button untouched when nothing changed.
		if (Game.VipMgr.CanBuyVocation())
		{
			if(!btn_CallUp.activeSelf)
				btn_CallUp.SetActive(true);
		}
		else
		{
			if(btn_CallUp.activeSelf)
				btn_CallUp.SetActive(false);
		}
	}

	#endregion

	void Awake()
	{
		Init_bw();
	}

	void Update()
	{
    }


	void RefreshChip()
	{
		_Chip.text = Game.ClientRoleInfo.chip.ToString();
	}

	void CreateLbL_bw(int SeqId)
	{
		// The label is placed at the slot's local position under the slot's parent, scaled by 20,
		// and moved 34 units upward. Its text is format 5206 filled with the item's sold price. If
		// the slot has no item or the text row is missing, the prefab's own text stays.
		Vector3 vBtnPos = _ShenLiBtn[SeqId].gameObject.transform.localPosition;
		GameObject newLbl = Object.Instantiate(_PrefabLblShenli, vBtnPos, Quaternion.identity) as GameObject;
		Transform newLblxf = newLbl.transform;
		newLblxf.parent = _ShenLiBtn[SeqId].transform.parent;
		newLblxf.localPosition = vBtnPos;
		newLblxf.localScale = 20.0f * Vector3.one;

		AngelmainShenLiLbL_bw shenliLbL = newLbl.GetComponent<AngelmainShenLiLbL_bw>();

		Vector3 vFromPos = new Vector3(vBtnPos.x, vBtnPos.y, vBtnPos.z);
		Vector3 vToPos = new Vector3(vFromPos.x, vFromPos.y + 34.0f, vFromPos.z);

		shenliLbL.Init_bw(vFromPos, vToPos);

		UILabel labelRif = newLbl.GetComponent<UILabel>();
		ClientItemInfo itemInfo = _ShenLiBtn[SeqId].GetItem_bw();
		if (itemInfo != null)
		{
			ExlRow_bw text = ExlDataMgr.Text.GetRowByIndex(5206);
			if (text != null)
				labelRif.text = string.Format((string)text.GetRowField(ExlField_Text.m_nText), itemInfo.GetItemSoldPrice_bw());
		}

		_Effects.Add(newLbl);
	}

	public void OnClickOneKeyFuse()
	{
		GameSendMsg.SendLifeStoneTempBagFuse();
	}

	void CreateSpr_bw(int SeqId)
	{
		// World position is used because the sprite is reparented to _PanelMove, not to the slot's
		// parent. Items with function 101 fly to the chip label at speed 450 and are not added to
		// _Effects. All other items fly to _MoveToObject with a copy of the slot's animation.
		Vector3 vBtnPos = _ShenLiBtn[SeqId].gameObject.transform.position;
		GameObject newSpr = Object.Instantiate(_PrefabSprShenli, vBtnPos, Quaternion.identity) as GameObject;
		Transform newSprxf = newSpr.transform;
		newSprxf.parent = _PanelMove.gameObject.transform;
		newSprxf.position = vBtnPos;
		newSprxf.localScale = Vector3.one;

		AngelMainShenLiSpr_bw shenliSpr = newSpr.GetComponentInChildren<AngelMainShenLiSpr_bw>();

		ClientItemInfo itemInfo = _ShenLiBtn[SeqId].GetItem_bw();
		string sprName = string.Empty;
		if (itemInfo.GetItemFunc_bw() != 101)
		{
			// Quality 1 items hide the inner sprite and keep only the item icon; other qualities
			// show the god-power icon in it.
			if (itemInfo.GetItemQualityValue_bw() == 1)
			{
				sprName = itemInfo.GetItemIconStr_bw();
				shenliSpr._ShenLiSpr.gameObject.SetActive(false);
			}
			else
			{
				sprName = itemInfo.GodPowerData.GetItemIconStr_bw();
				shenliSpr._ShenLiSpr.spriteName = sprName;
			}
			UISpriteAnimationEX_bw sprAnim = _ShenLiBtn[SeqId].GetSpriteAnimation_bw();
			UISpriteAnimationEX_bw newAnim = newSpr.GetComponentInChildren<UISpriteAnimationEX_bw>();
			newAnim.SetAnim_bw(sprAnim._NamePrefix, sprAnim.ColorSeq, sprAnim.Fps);

			Vector3 vFromPos = newSpr.transform.localPosition;
			// Adds the target's and its parent's local positions, so the destination is expressed
			// one level above the target's parent.
			Vector3 vToPos = _MoveToObject.transform.localPosition + _MoveToObject.transform.parent.localPosition;

			shenliSpr.Init_bw(vFromPos, vToPos);

			_Effects.Add(newSpr);
		}
		else
		{
			sprName = itemInfo.GetItemIconStr_bw();
			shenliSpr._ShenLiSpr.spriteName = sprName;

			UISpriteAnimationEX_bw sprAnim = _ShenLiBtn[SeqId].GetSpriteAnimation_bw();
			UISpriteAnimationEX_bw newAnim = newSpr.GetComponentInChildren<UISpriteAnimationEX_bw>();

			Vector3 vFromPos = newSpr.transform.localPosition;
			// Both ends of the path are set to z = −100, so the sprite moves in a single depth
			// plane.
			vFromPos.z = -100;

			Vector3 vToPos = _Chip.transform.localPosition + _Chip.transform.parent.localPosition;
			vToPos.z = -100;

			shenliSpr._Speed = 450;

			shenliSpr.Init_bw(vFromPos, vToPos);
			// RefreshChip on this object is registered as the sprite's callback, so the chip label
			// is updated through that method rather than here.
			shenliSpr.SendCallBack(gameObject, "RefreshChip");
		}
	}
}
