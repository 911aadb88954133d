/*
 * Shows scripted dialog from the Plot table one segment at a time, with a typewriter effect.
 * DisplayDialog_bw loads a plot row, and ParseDialogStr_bw splits it on '{' into segments.
 * DialogSpeak_bw reads each segment as a speaker id, an optional position flag and the text, and
 * DialogSpeakStart_bw uses these to lay out the aside, left or right slot. Update then reveals one
 * more character each time the interval passes. A click first completes the current line, then
 * moves to the next segment; after the last one it hides the panel and notifies the battle
 * manager. In movie mode a countdown makes the same step on its own.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One speaker slot holding a head texture, a name label and a content label; each setter does
/// nothing while its widget is unassigned.
/// </summary>
public class UIDialogInfo_bw : MonoBehaviour
{

    public UITexture _headTx2D;
    public UILabel _nameLab;
    public UILabel _contentLab;

    /// <summary>
    /// Any change of state also activates the parent object, so the parent is left active even when
    /// the slot is hidden.
    /// </summary>
    public bool Visible
    {
        get { return gameObject.active; }
        set
        {
            if (value != gameObject.active) {
                gameObject.SetActiveRecursively(value);
                gameObject.transform.parent.gameObject.SetActive(true);
            }
        }
    }

    public void SetDialogContent_bw(string cont)
    {
        if (_contentLab != null) {
            _contentLab.text = cont;
        }
    }

    public void SetDialogName_bw(string name)
    {
        if (_nameLab != null) {
            _nameLab.text = name;
        }
    }

    public void SetDialogHeadImg_bw(string name)
    {
        if (_headTx2D != null) {
            // The name is a Resources path, and the loaded asset is cast to Texture.
            _headTx2D.material.mainTexture = (Texture)Resources.Load(name);
        }
    }
}

public class UIDialogPanel_bw : MonoBehaviour
{	
	/// <summary>
	/// Cache of NPC configs keyed by id, created lazily by GetNpcPojo_bw.
	/// </summary>
	private Dictionary<int,NpcPojo_bw> _npcPoList;
	
	public PlayerOperatorMgr_bw _playerOperatorMgr;
	public BattleMgr_bw _battleMgr;

	/// <summary>
	/// Segments from ParseDialogStr_bw, each of the form "id}text", optionally with "(flag)".
	/// </summary>
	private string[] _dialogChars;
	public GameObject _bgImgGameObject;
	
	public UIDialogInfo_bw _asideDialogInfo;
	public UIDialogInfo_bw _leftDialogInfo;
	public UIDialogInfo_bw _rightDialogInfo;
    public UISlicedSprite _bgImg;
    /// <summary>
    /// Both intervals are milliseconds, compared in Update with server time: this one is used when
    /// the position flag is 0 or below, the next when it is above 0. DisplayMovieDialog overwrites
    /// this one.
    /// </summary>
    public float _perWordInterval = 100f;
    public float _SpeakWordInterval = 50f;
	
	/// <summary>
	/// Index into _dialogChars of the segment now shown.
	/// </summary>
	private int _currentIndex;

	/// <summary>
	/// True while Update still has characters of the current line to reveal.
	/// </summary>
	private bool _ifDisplay = false;
	/// <summary>
	/// The full current line; _currentSpeakAllWord below is the part revealed so far, and comparing
	/// their lengths tells a click whether the line is finished.
	/// </summary>
	private string _currentSpeakOneWord;
	private string _currentSpeakAllWord;
	private int _dialogerHalfImgId;
	/// <summary>
	/// Below 0 means aside, 1 left slot, 2 right slot; any other value, including the default 0,
	/// takes the last branch of DialogSpeakStart_bw.
	/// </summary>
	private int _dialogerHalfImgPositionFlag;
	private int _currentSunIndex;
	/// <summary>
	/// Server time in milliseconds of the last SetContent_bw call.
	/// </summary>
	private long _currentTime;

	/// <summary>
	/// In movie mode clicks are ignored and Update advances the dialog.
	/// </summary>
	private bool _ifMoviPlaying;
    /// <summary>
    /// Seconds before auto-advance; the current value counts down by Time.deltaTime and is reset to
    /// the total.
    /// </summary>
    private float _totalDisappearTime;
    private float _currentDisappearTime;
	
	public void DestroyAll_bw()
     {
         if (_asideDialogInfo != null)
         {
             Destroy(_asideDialogInfo.gameObject);
         	_asideDialogInfo = null;
         }

		if (_rightDialogInfo != null)
         {
			 // Head textures are cleared on the left and right slots only.
			 if(_rightDialogInfo._headTx2D.material.mainTexture != null){
				 _rightDialogInfo._headTx2D.material.mainTexture = null; 
			 }
             Destroy(_rightDialogInfo.gameObject);
         	_rightDialogInfo = null;
         }
         if (_leftDialogInfo != null)
         {
             Destroy(_leftDialogInfo.gameObject);
			 if(_leftDialogInfo._headTx2D.material.mainTexture != null){
				 _leftDialogInfo._headTx2D.material.mainTexture = null; 
			 }
         	_leftDialogInfo = null;
         }

         if (_playerOperatorMgr != null){
           _playerOperatorMgr = null;
         }
         if (_battleMgr != null){
           _battleMgr = null;
         }
         if (_dialogChars != null){
           _dialogChars = null;
         }
         if (_npcPoList != null){
           _npcPoList.Clear();
         }
         _npcPoList = null;
         if (_bgImg != null)
         {
             Destroy(_bgImg.gameObject);
         	_bgImg = null;
         }
         if(_bgImgGameObject != null){
             Destroy(_bgImgGameObject);
             _bgImgGameObject = null;
         }
			 
         //self
         Destroy(this.gameObject);
     }

	/// <summary>
	/// Example: "{5}Hello{0}(1)Hi" loses its leading "{" and splits into "5}Hello" and "0}(1)Hi".
	/// Input of length 0 or 1 leaves _dialogChars unchanged.
	/// </summary>
	public void ParseDialogStr_bw(string v)
	{
		if(v != null && v.Length > 1){
			v = v.Replace("#Paragraph",string.Empty);
			if(v.StartsWith("{")){
				v = v.Substring(1,v.Length-1);
			}
	        _dialogChars = v.Split('{');	
		}
	}
	
	/// <summary>
	/// Returns the cached config, or loads it from the NPC table and caches it. Returns null for an
	/// id of 0 or below, a missing table or a missing row; misses are not cached.
	/// </summary>
	NpcPojo_bw GetNpcPojo_bw(int id)
	{
	    if ((_npcPoList != null) && (_npcPoList.ContainsKey(id)))
	    {
	        return _npcPoList[id];
	    }
	    else if ((id > 0) && ( ExlDataMgr.NPC != null))
	    {
	        if (_npcPoList == null)
	        {
	            _npcPoList = new Dictionary<int,NpcPojo_bw>();
	        }
	        ExlRow_bw npcRow = ExlDataMgr.NPC.GetRowByIndex(id);
	        if (npcRow != null)
	        {
	            NpcPojo_bw pojo = new NpcPojo_bw();
	            pojo.LoadConfig_bw(ExlDataMgr.NPC, npcRow);
	            _npcPoList.Add(id, pojo);
	            return pojo;
	        }
	    }
	
	    return null;
	}
	
	void OnClick()
	{
		if(_ifMoviPlaying){
			return;
		}
		OnDialogClick_bw();
	}
	
	/// <summary>
	/// The three branches are: finish the line, go to the next segment, or close.
	/// </summary>
	private void OnDialogClick_bw()
	{
		// The reveal is not finished yet, so the whole line is shown at once and typing stops.
		if(_currentSpeakAllWord != null && _currentSpeakAllWord.Length < _currentSpeakOneWord.Length)
		{
			_currentSpeakAllWord = _currentSpeakOneWord;
			SetContent_bw(_currentSpeakOneWord);
			_ifDisplay = false;
		}
		else if((_dialogChars!=null) && (_currentIndex + 1 < _dialogChars.Length))
		{
			++_currentIndex;
			DialogSpeak_bw(_dialogChars[_currentIndex]);
		}
		else
		{
			if(!Visible){
				return;
			}
			Visible = false;
			_ifMoviPlaying = false;			
			// Player input comes back only when no battle manager is set or it is not in auto
			// fight.
			if(_playerOperatorMgr != null && (_battleMgr == null || !_battleMgr._autoFight)){
				_playerOperatorMgr.OperateEnable_bw = true;
			}	
			if(_battleMgr != null){
				_battleMgr.BattleDialogPlayEnd_bw();
			}			
		}
	}

    /// <summary>
    /// pTime seconds spread over the first line gives milliseconds per character. For example, 2 s
    /// and 40 characters give 2/40*1000 = 50 ms. The value stays in force for the later segments
    /// too.
    /// </summary>
    public void DisplayMovieDialog(int id, float pTime, float dTime)
    {
		_totalDisappearTime = dTime;
		_currentDisappearTime = _totalDisappearTime;        
	    DisplayDialog_bw(id, true);
	    _perWordInterval = (float)pTime / _currentSpeakOneWord.Length * 1000;
    }
	
	public void DisplayDialog_bw(int id, bool inMovie = false)
	{
		_ifMoviPlaying = inMovie;
	    if ((id > 0) && (ExlDataMgr.Plot != null))
	    {
	        // Reset so that a plot string too short to parse leaves nothing to show, instead of
	        // the previous segments.
	        _dialogChars = null;
	        ExlRow_bw plotRow = ExlDataMgr.Plot.GetRowByIndex(id);
			string dialog = string.Empty;
			if(plotRow != null && plotRow.GetRowField(ExlField_Plot.Plot) != null)
			{
				dialog = plotRow.GetRowField(ExlField_Plot.Plot).ToString ();
			}
	        if (dialog != null && dialog != string.Empty)
	        {
				ParseDialogStr_bw(dialog);
				if (_dialogChars != null && _dialogChars.Length > 0)
            	{
            	    gameObject.active = true;
            	    // When no operator manager is assigned, it is taken from the battle's main
            	    // player object.
            	    if (_playerOperatorMgr == null && _battleMgr != null)
            	    {
            	        _playerOperatorMgr = _battleMgr._mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>();
            	    }
            	    if (_playerOperatorMgr != null)
            	    {
            	        _playerOperatorMgr.OperateEnable_bw = false;
            	    }
					if(_battleMgr != null){
						// The battle stays paused until the dialog end calls
						// BattleDialogPlayEnd_bw.
						_battleMgr.BattlePause_bw();	
					}								
            	    _currentIndex = 0;
    				Visible = true;
            	    DialogSpeak_bw(_dialogChars[_currentIndex]);
            	}	
	        }
	    }
	}

	/// <summary>
	/// Example: "3}:Hello" splits on '}' into "3" and ":Hello", giving id 3 and the text "Hello"
	/// once the ASCII or full-width colon is dropped. "3}(2)Hi" splits on the parentheses into
	/// "3}", "2" and "Hi", giving flag 2 and the text "Hi". The part before '}' must be an integer.
	/// </summary>
	public void DialogSpeak_bw(string s)
	{
        if (s != null && s != string.Empty )
        {
			if(s.EndsWith("\n") || s.EndsWith("\0")){
				s = s.Substring(0,s.Length-1);
			}
            string[] sl = s.Split('}');
			if(sl != null && sl.Length >=2){
				_dialogerHalfImgId = System.Convert.ToInt32(sl[0]);
				_currentSpeakOneWord = sl[1];
				if(_currentSpeakOneWord.StartsWith(":") || _currentSpeakOneWord.StartsWith("："))
				{
					_currentSpeakOneWord = _currentSpeakOneWord.Substring(1,_currentSpeakOneWord.Length -1);
				}
				string[] sls = s.Split(new char[2]{'(',')'});
				_dialogerHalfImgPositionFlag = 0;
				// Only exactly one pair of parentheses sets the flag; otherwise it stays 0.
				if(sls.Length == 3)
				{
					_dialogerHalfImgPositionFlag = int.Parse(sls[1]);
					_currentSpeakOneWord = sls[2];
				}
				DialogSpeakStart_bw(_dialogerHalfImgId,_dialogerHalfImgPositionFlag,_currentSpeakOneWord);
			}
           
        }
	}
	
	void Update()
	{
		if(_ifDisplay){
			
			// At most one step per frame, and only after the interval that matches the position
			// flag.
			long dt = Game.GainServerTimeInMills_bw() - _currentTime;
			if((_dialogerHalfImgPositionFlag <=0 && dt < _perWordInterval) || 
				(_dialogerHalfImgPositionFlag > 0 && dt < _SpeakWordInterval)
			)
			{
				return;
			}
			_currentSpeakAllWord += _currentSpeakOneWord.Substring(_currentSunIndex++,1);
			//判断'['后边有']'，否则呼叫关键词加转义字符后无法
			string[] sls = _currentSpeakAllWord.Split('[');
			// An open '[' without ']' in the revealed text makes the loop add characters until the
			// ']' arrives, plus one more, so a bracketed tag never shows half typed. Every '[' in
			// a line therefore needs a later ']'.
			if(sls.Length > 1 && !sls[sls.Length-1].Contains("]")){
				while( !sls[sls.Length-1].Contains("]") )
				{
					_currentSpeakAllWord += _currentSpeakOneWord.Substring(_currentSunIndex++,1);
					sls = _currentSpeakAllWord.Split('[');
				}				
				if(_currentSunIndex < _currentSpeakOneWord.Length){
					_currentSpeakAllWord += _currentSpeakOneWord.Substring(_currentSunIndex++,1);
				}
			}
			SetContent_bw(_currentSpeakAllWord);

			// Typing stops once every character is revealed.
			if(_currentSunIndex >= _currentSpeakOneWord.Length){
				_ifDisplay = false;
			}

		}

		if(_ifMoviPlaying)
        {
			if(!Visible){
				return;
			}
            // The countdown also runs while a line is still typing; at zero it resets and acts as
            // a click.
            if(_currentDisappearTime > 0){
                _currentDisappearTime -= Time.deltaTime;
            }
            else
            {
                _currentDisappearTime = _totalDisappearTime;
                OnDialogClick_bw();                
            }
        }		
	}

	/// <summary>
	/// The same text goes to all three slots, hidden ones included; a lone "[" is skipped. The
	/// reveal timer restarts here.
	/// </summary>
	public void SetContent_bw(string cont)
	{
        if (cont == "[")
        {
            return;
        }
		if(_asideDialogInfo != null)
		{
			_asideDialogInfo.SetDialogContent_bw(cont);
		}
		if(_leftDialogInfo != null)
		{
			_leftDialogInfo.SetDialogContent_bw(cont);
		}
		if(_rightDialogInfo != null)
		{
			_rightDialogInfo.SetDialogContent_bw(cont);
		}
		_currentTime = Game.GainServerTimeInMills_bw();
	}

	/// <summary>
	/// Maps the four professions to Role table rows 1 to 4; any other value gives 0, which makes
	/// GetPlayerImgStr_bw return null.
	/// </summary>
	private int GetIdByProfession_bw(int pro)
	{
		switch (pro) {
		case (int)BattlePlayer.Profession.Soldier:
			return 1;
		case (int)BattlePlayer.Profession.Shooter:
			return 2;
		case (int)BattlePlayer.Profession.Spirit:
			return 3;
		case (int)BattlePlayer.Profession.Priest:
			return 4;
		default:
			return 0;
		}
	}
	
	private string GetPlayerImgStr_bw(int profession)
	{
		int id = GetIdByProfession_bw(profession);
		if(id > 0 && ExlDataMgr.Role != null)
		{
			ExlRow_bw playerRow = ExlDataMgr.Role.GetRowByIndex(id);
			if (playerRow != null)
			{
				PlayerPojo_bw pojo = new PlayerPojo_bw();
				pojo.LoadConfig_bw(ExlDataMgr.Role, playerRow);
				return pojo.Game_Image;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Toggles only this panel's object, unlike the slot property, which also activates its parent.
	/// </summary>
	public bool Visible
    {
        get { return gameObject.active; }
        set
        {
            if (value != gameObject.active) {
                gameObject.SetActiveRecursively(value);
            }
        }
    }

	/// <summary>
	/// Replaces "#name#" with the player's role name and shows the first character at once. It then
	/// lays out the slots by flag: below 0 shows only the aside and hides the backgrounds; 1 or 2
	/// shows the left or right slot with a name and head; anything else hides the aside and left
	/// slot, shows the backgrounds, and sets no content.
	/// </summary>
	public void DialogSpeakStart_bw(int id, int falg, string s)
	{
		if(s == null || s == string.Empty){
			return;
		}
		//read name
		_currentSpeakOneWord = s.Replace("#name#",Game.ClientRoleInfo.role_name);
		_currentSunIndex = 0;
		_currentSpeakAllWord = _currentSpeakOneWord.Substring(_currentSunIndex,1);
		if(falg < 0)
		{
			if (_leftDialogInfo != null)
			{
				_leftDialogInfo.Visible = false;
			}
			if (_rightDialogInfo != null)
			{
				_rightDialogInfo.Visible = false;
			}
			if (_bgImgGameObject != null)
			{
				_bgImgGameObject.SetActiveRecursively(false);
			}
			if (_bgImg != null)
			{
				_bgImg.gameObject.SetActiveRecursively(false);
			}
			if (_asideDialogInfo != null)
			{
				_asideDialogInfo.Visible = true;
				SetContent_bw(_currentSpeakAllWord);
			}	
		}
		else if(falg == 1)
		{
			if(_asideDialogInfo != null){
				_asideDialogInfo.Visible = false;
			}
			if (_rightDialogInfo != null)
			{
				_rightDialogInfo.Visible = false;
			}
			if (_bgImgGameObject != null)
			{
				_bgImgGameObject.SetActiveRecursively(true);
			}
			if (_bgImg != null)
			{
				_bgImg.gameObject.SetActiveRecursively(true);
			}
			if (_leftDialogInfo != null)
			{
				_leftDialogInfo.Visible = true;
				// Id 0 means the player: the name comes from role info and the head image from the
				// Role table by profession. The head is hidden when the battle main player's
				// Game_Image is "-1" or "0".
				if(id == 0){
					_leftDialogInfo.SetDialogName_bw(Game.ClientRoleInfo.role_name);
					_leftDialogInfo.SetDialogHeadImg_bw(GetPlayerImgStr_bw(Game.ClientRoleInfo.profession));
					_leftDialogInfo._headTx2D.gameObject.SetActiveRecursively(true);
					if(_battleMgr != null && (_battleMgr._mainPlayerObject._moveMgr.PlayerPojo.Game_Image == "-1" ||
						           _battleMgr._mainPlayerObject._moveMgr.PlayerPojo.Game_Image == "0")){
						_leftDialogInfo._headTx2D.gameObject.SetActiveRecursively(false);
					}					
				}else{
					NpcPojo_bw pojo = GetNpcPojo_bw(id);
					if(pojo != null){
						_leftDialogInfo.SetDialogName_bw(pojo.Name);
						_leftDialogInfo.SetDialogHeadImg_bw(pojo.Tex_2);
						// A Tex_2 of "-1" or "0" hides the head widget.
						if(pojo.Tex_2 == "-1" || pojo.Tex_2 == "0"){
							_leftDialogInfo._headTx2D.gameObject.SetActiveRecursively(false);
						}
					}
				}
				SetContent_bw(_currentSpeakAllWord);
				
			}
		}
		else if(falg == 2)
		{
			if(_asideDialogInfo != null){
				_asideDialogInfo.Visible = false;
			}
			if(_leftDialogInfo != null){
				_leftDialogInfo.Visible = false;
			}
			if (_bgImgGameObject != null)
			{
				_bgImgGameObject.SetActiveRecursively(true);
			}
			if (_bgImg != null)
			{
				_bgImg.gameObject.SetActiveRecursively(true);
			}
			if (_rightDialogInfo != null)
			{
				_rightDialogInfo.Visible = true;
				if(id == 0){
					_rightDialogInfo.SetDialogName_bw(Game.ClientRoleInfo.role_name);
					_rightDialogInfo.SetDialogHeadImg_bw(GetPlayerImgStr_bw(Game.ClientRoleInfo.profession));
					_rightDialogInfo._headTx2D.gameObject.SetActiveRecursively(true);
					if(_battleMgr != null && (_battleMgr._mainPlayerObject._moveMgr.PlayerPojo.Game_Image == "-1" ||
						           _battleMgr._mainPlayerObject._moveMgr.PlayerPojo.Game_Image == "0")){
						_rightDialogInfo._headTx2D.gameObject.SetActiveRecursively(false);
					}					
				}else{
					NpcPojo_bw pojo = GetNpcPojo_bw(id);
					if(pojo != null){
						_rightDialogInfo.SetDialogName_bw(pojo.Name);
						_rightDialogInfo.SetDialogHeadImg_bw(pojo.Tex_2);
						if(pojo.Tex_2 == "-1" || pojo.Tex_2 == "0"){
							_rightDialogInfo._headTx2D.gameObject.SetActiveRecursively(false);
						}
					}
				}
				SetContent_bw(_currentSpeakAllWord);
				
			}
		}
		else
		{
			if(_asideDialogInfo != null){
				_asideDialogInfo.Visible = false;
			}
			if(_leftDialogInfo != null){
				_leftDialogInfo.Visible = false;
			}
			if (_bgImgGameObject != null)
			{
				_bgImgGameObject.SetActiveRecursively(true);
			}
			if (_bgImg != null)
			{
				_bgImg.gameObject.SetActiveRecursively(true);
			}
		}
		// The first character is already shown, so typing resumes at index 1, and a one-character
		// line ends here.
		++_currentSunIndex;
		_ifDisplay = _currentSunIndex < _currentSpeakOneWord.Length;
	}	
}
