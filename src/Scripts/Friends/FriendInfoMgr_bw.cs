/*
 * Displays one row of the friend list and animates its markers. SetFriendInfo_bw stores the
 * friend's name, id and online flag, fills the labels, and decides whether the lamp button and
 * _TiLiLabel are shown. Update then pulses the alpha of whichever of them is enabled. OnClick
 * stores the id in FriendMgr.TiliroleId and reports _Index to _FriendUIMgr as the selection,
 * OnClickLamp sends a bless to the stored name, and OnClickFriendName_bw passes the stored data
 * and the row's positions to _FriendUIMgr.
 */
using UnityEngine;

public class FriendInfoMgr_bw : MonoBehaviour
{
	private bool bol = false;
	private bool bolT = false;
	public UILabel _TiLiLabel;
	public UISprite _Black;
	public FriendUIMgr_bw _FriendUIMgr;
	public UIImageButton _LampBtn;
	public UISprite _LampBtnBack;
	public UISprite _ChooseSprite;
	public int _Index;
	public UILabel		_NameLabel;
	public UILabel		_CareerLabel;
	public UILabel 	_LevelLabel;
	public UILabel _SignatureInfoLab;
	public UILabel _SignatureLab;
	public UISprite		_HeadIcon;

	private string _RoleName;
	private long _RoleId;
	private bool _Online;
	private bool _disappear;
	private bool _tili;
	/// <summary>
	/// tick_time and lab_time hold the current alpha of _LampBtnBack and _TiLiLabel, and tSpeed is
	/// in alpha units per second.
	/// </summary>
	private float tick_time = 1.0f;
	private float lab_time = 1.0f;
	private float tSpeed = 2.0f; 
	
	private void OnClick()    //点击
	{		
		// The role id is recorded on every click, but the selection callback fires only when this
		// row is not already marked.
		Singleton<Game>.Instance._FriendMgr.TiliroleId = _RoleId;
		if (_ChooseSprite.gameObject.active == false)
		{
			_ChooseSprite.gameObject.SetActiveRecursively(true);
			_FriendUIMgr.OnSelected_bw(_Index);
		}
	}
	
	private void OnClickLamp()
	{
		GameSendMsg.SendBlessToFriend(_RoleName);
	}
	
	private void OnClickFriendName_bw()
	{
        _FriendUIMgr.SetCurFriendData_bw(_RoleName, _RoleId, _Online);
		float y = this.transform.localPosition.y;
		float _ff = this.gameObject.transform.parent.localPosition.y;
        _FriendUIMgr.SetChooseFrame_bw((int)y,(int)_ff);
	}
	
	//设置数据
	public void SetFriendInfo_bw(long roleid, string name, int Profession, int canWish, int Level, int isOnline, long fight_capacity ,string sign_state,int canSend,int GotEnergy) 
	{
		string prefix = "[666666]";
				 
        // Only isOnline 1 counts as online; any other value greys the text with [666666] and shows
        // the _Black overlay at half alpha.
        if (isOnline == 1)  //已登录
        {
		    prefix = string.Empty;
			_Black.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
		else	//已离线
		{		
			prefix = "[666666]";
			_Black.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		}
   
		_RoleName = name; 
		_RoleId = roleid;
		_Online = (isOnline == 1);
		
		_NameLabel.text = prefix + name;
		_LevelLabel.text = prefix + "Lv" + Level.ToString();
        long fight_capacityData = fight_capacity; 
        _CareerLabel.text = prefix + ExlDataMgr.GetText(9607)+ " " + fight_capacityData.ToString();
        _SignatureLab.text = prefix + ExlDataMgr.GetText(9598);
		if(sign_state!=string.Empty)
		{
			_SignatureInfoLab.text= prefix + sign_state;	
		}
	    else
	    {
		    _SignatureInfoLab.text = prefix + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9624);	
	    }
		
        _HeadIcon.spriteName = "role" + Profession;	
		// _disappear and _tili switch the pulsing in Update on or off; the lamp appears only for a
		// friend who is online and has canWish 1.
		if (canWish == 1 && isOnline == 1)
		{
			_LampBtn.gameObject.SetActiveRecursively(true);
			_disappear = true;
		}
		else
		{
			_LampBtn.gameObject.SetActiveRecursively(false);
			_disappear = false;
		}
		
		_ChooseSprite.gameObject.SetActiveRecursively(false);
		
		if(GotEnergy == 0)
		{
			_TiLiLabel.gameObject.SetActive(true);
			_tili = true;
			}
		else
		{
			_TiLiLabel.gameObject.SetActive(false);
			_tili =false;
			}					
	}
	
	void Update () 
	{ 
		// Alpha ramps down at 2 per second from 1 to about 0.1, taking roughly 0.45 s, then back
		// up to 1, so a full cycle lasts about 0.9 s; the last step down can go slightly below
		// 0.1.
		if(_disappear)
		{
            if (_LampBtnBack.color.a >= 0.0f && bol == false)
            {
			    tick_time -= tSpeed * Time.deltaTime;
				if(tick_time <= 0.1f)
				{
					bol = true;	
				}
				_LampBtnBack.color = new Color(1.0f, 1.0f, 1.0f, tick_time);
            }
            else if (_LampBtnBack.color.a <= 1.0f && bol == true)
            {
			    tick_time += tSpeed * Time.deltaTime;
				if(tick_time>=1.0f)
				{
					bol = false;	
				}				
				_LampBtnBack.color = new Color(1.0f, 1.0f, 1.0f, tick_time);
            }
		}		
		
		if(_tili)
		{
            // Same pulse for _TiLiLabel, drawn in red, with its own timer and direction flag.
            if (_TiLiLabel.color.a >= 0.0f && bolT == false)
            {
			    lab_time -= tSpeed * Time.deltaTime;
				if(lab_time <= 0.1f)
				{
					bolT = true;	
				}
				_TiLiLabel.color = new Color(1.0f, 0.0f, 0.0f, lab_time);
            }
            else if (_TiLiLabel.color.a <= 1.0f && bolT == true)
            {
			    lab_time += tSpeed * Time.deltaTime;
				if(lab_time>=1.0f)
				{
					bolT = false;	
				}				
				_TiLiLabel.color = new Color(1.0f, 0.0f, 0.0f, lab_time);
            }
		}				
	}	
}
