/*
 * Keeps the city screen's currency widgets and stamina label in step with Game.ClientRoleInfo.
 * Awake subscribes five handlers to the Game singleton's events and fills every widget once. Each
 * handler rereads the current value from ClientRoleInfo instead of using an event argument, and
 * OnDestroy removes the same five handlers. Every setter does nothing while ClientRoleInfo is
 * null, so the widgets keep their previous values until a later event.
 */
using UnityEngine;

public class CityRoleInfo_bw : MonoBehaviour 
{
	/// <summary>
	/// Composite format for the stamina label: with energy 57 the label reads "57/200". The d
	/// specifier needs an integral value.
	/// </summary>
	public static string STAMINA_FOTMAT = "{0:d}/200";
	
	public Gold _DymondWidget;

	public Gold	_MoneyWidget;
	
	public Gold	_TicketWidget;
	
	public UILabel _StaminaLabel;

	private void SetStaminaLbl_bw()
	{
		if (Game.ClientRoleInfo != null)
		{
			_StaminaLabel.text = string.Format(STAMINA_FOTMAT, Game.ClientRoleInfo.energy);
		}
	}
	
	private void SetTicketLbl_bw()
	{
		if (Game.ClientRoleInfo != null)
        {
            // m_UpperLimitToCut is set before Money on every refresh; ticket and crystal use
            // 100000000 while the gold widget uses 100000.
            _TicketWidget.m_UpperLimitToCut = 100000000;
			_TicketWidget.Money = Game.ClientRoleInfo.ticket;
        }
	}

	private void SetCoinLbl_bw()
	{
	    if (Game.ClientRoleInfo != null)
        {
            _DymondWidget.m_UpperLimitToCut= 100000000;
			_DymondWidget.Money = Game.ClientRoleInfo.crystal;
        }
	}
	
	private void SetMoneyLbl_bw()
	{
		if (Game.ClientRoleInfo != null)
        {
			_MoneyWidget.m_UpperLimitToCut = 100000;
			_MoneyWidget.Money = Game.ClientRoleInfo.gold;
        }
	}

	/// <summary>
	/// The passed value is ignored; the label is rebuilt from ClientRoleInfo.energy.
	/// </summary>
	private void OnChangeStamina_bw(long st)
	{
		SetStaminaLbl_bw();
	}

	private void OnChangeTicket_bw()
	{
		SetTicketLbl_bw();
	}

	private void OnChangeDiamond_bw()
	{
		SetCoinLbl_bw();
	}
	
	private void ChangeMoneyDelegate()
	{
		SetMoneyLbl_bw();
	}

	/// <summary>
	/// 城市中第一次进入（进入城市会有这个事件）
	/// </summary>
	private void OnEnterCity_bw()
	{
		SetMoneyLbl_bw();
		
		SetCoinLbl_bw();
		
		SetTicketLbl_bw();
		
		SetStaminaLbl_bw();
	}

	void OnDestroy()
	{
		// Must mirror the subscriptions in Awake, or the singleton's events keep a reference to
		// this destroyed component and call into it.
		Singleton<Game>.Instance.ProcessEnterEvt -= OnEnterCity_bw;
		
		Singleton<Game>.Instance.ChangeMoneyEvt -= ChangeMoneyDelegate;

		Singleton<Game>.Instance.ChangeTicketEvt -= OnChangeTicket_bw;
		
		Singleton<Game>.Instance.ChangeDiamondEvt -= OnChangeDiamond_bw;
		
		Singleton<Game>.Instance.UpdateStaminaEvt -= OnChangeStamina_bw;
	}
	
	void Awake()
	{
		Singleton<Game>.Instance.ProcessEnterEvt += OnEnterCity_bw;
		
		Singleton<Game>.Instance.ChangeMoneyEvt += ChangeMoneyDelegate;
		
		Singleton<Game>.Instance.ChangeDiamondEvt += OnChangeDiamond_bw;
		
		Singleton<Game>.Instance.ChangeTicketEvt += OnChangeTicket_bw;
		
		Singleton<Game>.Instance.UpdateStaminaEvt += OnChangeStamina_bw;		
		
		// Fills the widgets at once instead of waiting for the next ProcessEnterEvt.
		OnEnterCity_bw();
	}
}
