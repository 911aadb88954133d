/*
 * Shows the end-of-battle summary panel for player-versus-player and player-versus-AI fights. Each
 * open method uses result data already stored on Game.BattleVSPlayer if it is there. If it is not,
 * the method subscribes to an event and opens the panel when the event fires. After the panel
 * opens, that data is marked as used: Present is set to null and Reputation to -1. Each time the
 * panel is enabled, a countdown restarts, and when it runs out OnClick runs. OnClick either hands
 * over to the PvP award panel or tears down the battle UI and loads the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleVSPlayerSummary_bw : MonoBehaviour
{
	public GameObject _pvpAward;
	public GameObject _exitObj; // 结束时弹出的框

	public GameObject _operateUI; // 战场操作界面
	public GameObject _battleVsPlayerGO;
	public GameObject _battleVsAIGO; 

	public UILabel _prestigeValue; // 声望值
	public UILabel _honorValue; // 名声值
	public UILabel _moneyValue; // 战场金币值
	public UILabel _starValue; // 星魂值
	public UILabel _friendValue;  // 桃花值

	public GameObject _faildSprite;
	public GameObject _winSprite;
	public GameObject _bgSprite;
	public GameObject _confirmBtn;

	private bool _ifWin = false;

	/// <summary>
	/// Number of seconds the panel stays up before OnClick runs by itself; it is copied into
	/// _timeLeft on every OnEnable.
	/// </summary>
	public float _battleEndTime = 5.0f;
	private float _timeLeft;
	

	private void Update()
	{
		_timeLeft -= Time.deltaTime;

		if( _timeLeft <= 0.0f )
		{
			// Subtracting deltaTime from positive infinity leaves it infinite, so OnClick fires
			// only once per enable.
			_timeLeft = float.PositiveInfinity;
			OnClick();
		}
	}
	
	
	/// <summary>
	/// Builds one reward line as a localized name, " + ", and the amount wrapped in NGUI colour
	/// markup. For example, type 2 with arg1 150.9 gives "&lt;money text&gt; + [ffd205]150[-]"
	/// because the cast truncates. Type 3 and any unlisted type return an empty string.
	/// </summary>
	private string GetAwardString( socket_struct.StructReward award )
	{
		int type = award.type;
		int value = (int)award.arg1;
		string awardStr = string.Empty;
		switch( type )
		{
		case 1://经验
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), value);
			break;
		case 2:// 金钱
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004), value);
			break;
		case 3: // 血量
			break;
		case 4:
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005), value);
			break;
		case 5:
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006), value);
			break;
		case 6: //声望
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_7006), value);
			break;
		case 7: // 名望
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText( GCGameText_bw.GC_Text_6005 ), value);
			break;
		case 8:
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]",  ExlDataMgr.GetText( GCGameText_bw.GC_Text_43 ), value);
			break;
		case 9:// 星魂
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_9169), value);
			break;
		case 11:// 桃花值 
			awardStr = string.Format("{0} + [ffd205]{1:d}[-]", ExlDataMgr.GetText(9605), value);
			break;
		default:
			break;
		}	
		
		return awardStr;
	}
	
	/// <summary>
	/// Handler for OverOfArena. It fills labels by position, not by type: the first reward goes to
	/// the money label and the second to the star label, and any further rewards are ignored. A
	/// result of 1 counts as a win.
	/// </summary>
	private void OnBattleVsAiEnd_bw( socket_struct.S2CStructPvaiEnd end )
	{
		int money   = 0;
		int star    = 0;
		bool win    = (end.result == 1) ? true : false;
		
		int index   = 0;
		foreach( socket_struct.StructReward award in end.rewards )
		{
			if( index == 0 )
			{
				_moneyValue.text	= GetAwardString( award );
			}
			else if( index == 1 )
			{
				_starValue.text		= GetAwardString( award );
			}	
			index++;
		}
		
		BattleVSAiOpen_bw( win, money, star );
	}

	/// <summary>
	/// When Present is null the data has not arrived, so the panel opens later from
	/// OnBattleVsAiEnd_bw. Otherwise Present is scanned by type: type 2 fills the money label and
	/// type 5 fills the star label.
	/// </summary>
	public void BattleVSAiOpen_bw( bool win )
	{
		if( Game.BattleVSPlayer.Present == null )
		{
			Game.BattleVSPlayer.OverOfArena += OnBattleVsAiEnd_bw;
		}
		else
		{
			int money = 0;
			int star  = 0;
			foreach( socket_struct.StructReward award in Game.BattleVSPlayer.Present )
			{
				if( award.type == 2 )
				{
					money = (int)award.arg1;
					_moneyValue.text = GetAwardString( award );
				}
				else if( award.type == 5 )
				{
					star  = (int)award.arg1;
					_starValue.text = GetAwardString( award );
				}
			}
			BattleVSAiOpen_bw( win, money, star );
		}
	}
	
	/// <summary>
	/// Activates the panel and its AI section, then shows the win or fail sprite.
	/// </summary>
	public void BattleVSAiOpen_bw( bool win, int money, int star )
	{
		gameObject.SetActive( true );
		_battleVsAIGO.SetActiveRecursively( true );

		_winSprite.SetActive( win );
		_faildSprite.SetActive( !win );
		
		// Clearing Present makes the next BattleVSAiOpen_bw(bool) call wait for fresh data from
		// the event.
		Game.BattleVSPlayer.Present = null;
	}
	
	
	// 界面关闭,注销事件
	void OnDestroy()
	{
		// Removing a handler that was never added is a no-op for C# events, so both removals are
		// harmless whichever open path ran.
		Game.BattleVSPlayer.OverOfArena -= OnBattleVsAiEnd_bw;
		Singleton<Game>.Instance.ChangePrestigeEvt -= OnPrestigeChange;
	}
	
	/// <summary>
	/// Every enable restarts the auto-close countdown and hides the battlefield operation UI while
	/// the summary is shown.
	/// </summary>
	void OnEnable()
	{
		_timeLeft = _battleEndTime;
		if( _operateUI != null )
		{
			_operateUI.SetActiveRecursively( false );
		}

		_bgSprite.SetActiveRecursively( true );
		_confirmBtn.SetActiveRecursively( true );
	}

	// 打开
	public void BattleVSPlayerOpen_bw( bool bWin, int reputation )
	{
		gameObject.SetActive( true );
		
		// 声望值 
		_prestigeValue.text = string.Empty;
		
		_battleVsPlayerGO.SetActiveRecursively( true );

		_prestigeValue.text = string.Empty;
		// Shows the reputation as plain digits; the labels filled by GetAwardString are not
		// touched here.
		_prestigeValue.text = reputation.ToString();

		_winSprite.SetActive( bWin );
		_faildSprite.SetActive( !bWin );
		// -1 marks the reputation as used, so a later BattleVSPlayerOpen_bw(bool) waits for the
		// next prestige change.
		Game.BattleVSPlayer.Reputation = -1;
	}
	
	public void BattleVSPlayerOpen_bw( bool bWin )
	{
		// -1 means the reputation has not arrived yet.
		if( Game.BattleVSPlayer.Reputation != -1 )
		{
			BattleVSPlayerOpen_bw( bWin, Game.BattleVSPlayer.Reputation );
		}
		else
		{
			// The win flag is kept so OnPrestigeChange can open the panel later with it.
			_ifWin = bWin;
			// 当人物声望改变时, 再开界面
			Singleton<Game>.Instance.ChangePrestigeEvt += OnPrestigeChange;
		}
	}
	

	
	/// <summary>
	/// Called by Update when the countdown expires. BattleType 2 hides this panel and shows
	/// _pvpAward. Any other type destroys every battle UI through the BattleMgr_bw found by object
	/// name, then starts an async load of "BattleAIUI".
	/// </summary>
	private void OnClick()
	{
		if( Game.CurSceneAttrInfo.BattleType != 2 )
		{
			GameObject battleMgr = GameObject.Find("BattleMgr");

			if( battleMgr != null )
			{
				BattleMgr_bw battle = battleMgr.GetComponent<BattleMgr_bw>();

				if( battle != null )
				{
					battle.BattleUIAllDestory_bw();
				}
			}
		}

		// 跨服车上
		if( Game.CurSceneAttrInfo.BattleType == 2 )
		{
			this.gameObject.SetActiveRecursively( false );
			_pvpAward.SetActiveRecursively( true );
		}

		// 其他
		else
		{
			// 先预加载
			Singleton<Game>.Instance.LoadSceneLevelAsync_bw( "BattleAIUI", GameClientStatus_bw.GC_PvplayerAsync );
		}
	}

	/// <summary> 当人物声望改变时 </summary>
	public void OnPrestigeChange( int honor )
	{
		// The honor argument is ignored; the value shown is read from
		// Game.BattleVSPlayer.Reputation. Unsubscribing right after makes this a one-shot
		// callback.
		BattleVSPlayerOpen_bw( _ifWin, Game.BattleVSPlayer.Reputation );
		Singleton<Game>.Instance.ChangePrestigeEvt -= OnPrestigeChange;
	}


	/// <summary>
	/// Lists every reward in the prestige label, each preceded by a space. Two rewards give " A B",
	/// and an empty list leaves the label empty.
	/// </summary>
	public void BattleVSPlayerOpen_bw( bool bWin, List<socket_struct.StructReward> awardlist )
	{
		gameObject.SetActive( true );
		_battleVsPlayerGO.SetActiveRecursively( true );

		// 声望值 
		_prestigeValue.text = string.Empty;
				
		// 逐个物品显示
		foreach (socket_struct.StructReward award in awardlist)
		{
			_prestigeValue.text += " " + GetAwardString( award );
		}
		
		_winSprite.SetActive( bWin );
		_faildSprite.SetActive( !bWin );
		Game.BattleVSPlayer.Reputation = -1;
	}
}
