/*
 * Shows a stat comparison between the player and the opponent for life, attack and defence. Each
 * value is drawn as a slider fill and as a percentage label. The player's bars are tinted by
 * whether they beat the opponent. A hint line then names the stat where the opponent leads the
 * most. Clicking leaves the battle scene.
 */
using UnityEngine;

public class ChallengeUI_bw : MonoBehaviour 
{
	public UILabel _LabelSelfLife;
	public UILabel _labelSelfAttack;
	public UILabel _LabelSelfDefent; 
	
	public UILabel _LabelOtherLife;
	public UILabel _labelOtherAttack;
	public UILabel _LabelOtherDefent; 

	public UILabel _LabelText;
	
	public UISlider _BarSelfLife;
	public UISlider _BarSelfAttack;
	public UISlider _BarSelfDefent;
	
	public UISprite _SpriteSelfLife;
	public UISprite _SpriteSelfAttack;
	public UISprite _SpriteSelfDefent;

	public UISlider _BarOtherLife;
	public UISlider _BarOtherAttack;
	public UISlider _BarOtherDefent;
	
	public UISprite _SpriteShengLi;
	public UISprite _SpriteShiBai; 
	
	/// <summary>
	/// Text ids passed to ExlDataMgr.GetText for the hint: life, attack and defence respectively.
	/// </summary>
	public int _AddLifeTextId;
	public int _AddAttackTextId;
	public int _AddDefentTextId;

	/// <summary>
	/// Sprite names put on the player's bar sprites: the first when the player is strictly ahead,
	/// the second otherwise.
	/// </summary>
	public string _GoodColor = "barLv";
	public string _NoGoodColor = "barHong"; 
	

	
	public void Open( bool win, float selfLife, float selfAttack, float selfDefent, float otherLeft, float otherAttack, float otherDefent )
	{
		_SpriteShengLi.gameObject.SetActive(false);
		_SpriteShiBai.gameObject.SetActive(false);
		
		if (win) {
			_SpriteShengLi.gameObject.SetActive(true);
		} else {
			_SpriteShiBai.gameObject.SetActive(true);
		}
		
		
		// Each bar is guarded by the null check on its matching label, not on the bar itself.
		if (_LabelSelfLife != null) {
			_BarSelfLife.sliderValue = selfLife;
			SetLabelColor(_SpriteSelfLife, selfLife, otherLeft);
		}
		
		if (_labelSelfAttack != null) {
			_BarSelfAttack.sliderValue = selfAttack;
			SetLabelColor(_SpriteSelfAttack, selfAttack, otherAttack);
		}
		
		if (_LabelSelfDefent != null) {
			_BarSelfDefent.sliderValue = selfDefent;
			SetLabelColor(_SpriteSelfDefent, selfDefent, otherDefent);
		}

		if (_LabelOtherLife != null) {
			_BarOtherLife.sliderValue = otherLeft;
		}
		
		if (_labelOtherAttack != null) {
			_BarOtherAttack.sliderValue = otherAttack;
		}
		
		if (_LabelOtherDefent != null) {
			_BarOtherDefent.sliderValue = otherDefent;
		}

		SetLabelValue( _LabelSelfLife,  selfLife       );
	   	SetLabelValue( _labelSelfAttack, selfAttack    );
		SetLabelValue( _LabelSelfDefent, selfDefent    );
		
		SetLabelValue( _LabelOtherLife,    otherLeft   );
	   	SetLabelValue( _labelOtherAttack,  otherAttack );
		SetLabelValue( _LabelOtherDefent,  otherDefent );
		
		DisplayLabelText( selfLife, otherLeft, selfAttack, otherAttack, selfDefent, otherDefent );
	}
	
	/// <summary>
	/// Values are fractions. For example, 0.4567 gives 456.7, floored to 456, divided by 10 to
	/// 45.6, shown as "45.6%".
	/// </summary>
	private void SetLabelValue(UILabel label, float num) {
		if (label != null) {
			label.text = (Mathf.Floor (num * 1000)/10).ToString() + "%";
		}
	}
	
	/// <summary>
	/// The comparison is strict, so a tie gets the not-good colour.
	/// </summary>
	private void SetLabelColor(UISprite sprite, float value1, float value2) {
		if (sprite != null) {
			if (value1 > value2) {
				sprite.spriteName = _GoodColor;
			} else {
				sprite.spriteName = _NoGoodColor;
			}
		}
	}
	
	//判断提示信息
	private void DisplayLabelText(float value11, float value12, float value21, float value22, float value31, float value32) {
		_LabelText.text = string.Empty;
		
		//没有变化时
		float key = 0.0f;

		float value1 = value12 - value11;
		float value2 = value22 - value21;
		float value3 = value32 - value31;
		
		
		// If the opponent leads in nothing, the hint stays empty.
		if (value1 <= 0.0f && value2 <= 0.0f && value3 <= 0.0f) {
			return;
		}

		// Picks the biggest lead: life by default, attack if its lead beats life's, and defence if
		// its lead beats both. For example, leads of 0.1, 0.3 and 0.2 give key 2, the attack text.
		// Ties favour life over attack, and defence must strictly exceed the maximum.
		key = 1.0f;
		//血量判断
		if (value1 < value2) {
			key = 2.0f;
		}
		//物攻判断
		if (value3 > Mathf.Max(value1, value2)) {
			key = 3.0f;
		}
		
		if (key == 1.0f) {
			_LabelText.text = ExlDataMgr.GetText(_AddLifeTextId);
		} else if (key == 2.0f) {
			_LabelText.text = ExlDataMgr.GetText(_AddAttackTextId);
		} else if (key == 3.0f) {
			_LabelText.text = ExlDataMgr.GetText(_AddDefentTextId);
		}
	}

	/// <summary>
	/// Leaves the battle scene through the BattleMgr_bw singleton.
	/// </summary>
	void OnClick()
	{
		BattleMgr_bw.Instance.ExitBattleScene_bw();
	}
}
