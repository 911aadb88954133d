/*
 * Runs a scrolling message ticker made of two labels that take turns, plus a separate static tip
 * label. RollText queues strings in MsgList, with a parallel MsgIndexList of priority flags. Every
 * tenth frame, LateUpdate returns finished labels to the start edge. It gives the queue head to an
 * idle label once the other label has moved far enough left, and hides the ticker after both
 * labels stay idle while the queue is empty. SetText drives the static `_text` label and its
 * UIFade. Awake builds the rolling state only when `_ifRoll` is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipsMgr_bw : MonoBehaviour
{
	public int _Rollspeed = 200;
    public GameObject[] _addWidget;
    public UILabel _text;
	public UILabel _label1;
	public UILabel _label2;
	public UISprite _bgSprite;
	public bool _ifRoll;
	public int _MsgListCountMax = 10;
	public float _TimePromptHide = 0.4f;

/// Vars
	
	private bool disappear;
	private List<string>	MsgList;
	private List<bool>		MsgIndexList;
	private int		StartX;
	private int		SpaceMin = 200;
	private int		EndX;
	private int		PanelWidth;
	private bool	PromptShowing;
	private float	PromptHideCount;
	private RollPrompt[]	PromptList;
	private bool	hasClientText;
	private int _lastTextId = -1;
// Methods
	
	public int StartPosX
	{
		get
		{
			return StartX;
		}
	}
	
	void LateUpdate() 
	{
		if (_ifRoll ==false)
			return;
		// Queue logic runs only on every tenth frame. Scaling deltaTime by 10 approximates the
		// time since the last run, so `_TimePromptHide` is compared roughly against seconds when
		// frame times are steady.
		if (Time.frameCount%10==0)
		{
			resetDisableLabels();
			if (MsgList.Count== 0)
			{
				if (PromptShowing==false)
					return;
				// `_Float` true means a label is idle. The hide countdown runs only while both
				// labels are idle, and it restarts when either one is busy.
				if (PromptList[0]._Float && PromptList[1]._Float)
				{
					PromptHideCount += Time.deltaTime*10;
					if (PromptHideCount >= _TimePromptHide)
					{
						PromptHideCount=0;
						setvisible(false);
					}
				}
				else
					PromptHideCount =0;
			}
			else
			{
				if (!PromptShowing)
					setvisible(true); 
				// When both labels are idle, label 0 takes the next message at once and skips the
				// spacing check.
				if (PromptList[0]._Float && PromptList[1]._Float)
					SetNewPrompt(PromptList[0]);
				else
				{
					foreach(RollPrompt rp in PromptList)
					{
						if (rp._Float)
						{
							// An idle label starts only when its partner's right edge plus
							// SpaceMin has passed StartX. Example: partner at x -100 and width
							// 250, with SpaceMin 200, gives 350; that is below a StartX of 400, so
							// the next message starts.
							if(rp._Zother._label.transform.localPosition.x + rp._Zother.LabelWidth + SpaceMin < StartX)
							{
								SetNewPrompt(rp);
								break;
							}
						}
					}
				}
			}
		}
	}
	
	public void RollText(int textId, string text ,int color, bool makeBox)
	{
		if(_text.enabled )
			_text.enabled = false;
		if (text == string.Empty)
			return;
        // Text id 2130 jumps to the front with a priority flag. Id -1 is queued last as client
        // text. Any other id is queued behind the rest but ahead of pending client text.
        if (textId == 2130)
		{
			pushTextFront(text);
		}
        else if (textId == -1)
		{
			pushTextBack(text,true);
		}
		else
			pushTextBack(text,false);
	}
	
	void setvisible(bool ifvis)
	{	
		PromptShowing = ifvis;
		
		gameObject.SetActiveRecursively(ifvis);
	}
	
	void pushTextBack(string text, bool isLastIndex)
	{
		// When the queue holds `_MsgListCountMax` items, back-queued text is dropped.
		// pushTextFront does no such check.
		if (MsgList.Count >= _MsgListCountMax)
		{
			return;
		}
		if (isLastIndex)
		{
			MsgList.Add(text);
			hasClientText = true;
		}
		else if(hasClientText)
		{
			// Inserting at Count-1 keeps the pending client text as the last entry.
			MsgList.Insert(MsgList.Count-1,text);
		}
		else
			MsgList.Add(text);
		// The flag is appended rather than inserted. The lists still line up by value because
		// every back-queued entry carries false.
		MsgIndexList.Add(false);
	}
	
	void StartBgAlpha(float flo1,float flo2)
	{ // 背景颜色
		Color tempcolor = _bgSprite.color;
		tempcolor.a = flo1;
		_bgSprite.color = tempcolor;
		tempcolor = _bgSprite.color ;
		tempcolor.a = flo2;
		TweenColor.Begin(_bgSprite.gameObject,0.2f,tempcolor);
	}
	
	/// <summary>
	/// A label whose tween component is disabled is cleared, marked idle and moved back to StartX,
	/// ready for reuse.
	/// </summary>
	void resetDisableLabels()
	{
		foreach(RollPrompt rp in PromptList)
		{
			if (rp._LabTransf.enabled==false)
			{
				rp.reset(new Vector3(StartX,0,0));
			}
		}
	}
	
	void Awake()
	{
		if (_ifRoll)
		{
			// Uses the background sprite's x scale as the panel width. Example: width 800 gives
			// StartX 400 and EndX -400, the right and left edges.
			PanelWidth = (int)_bgSprite.transform.localScale.x;
			StartX = PanelWidth/2;
			EndX = -PanelWidth/2;
			PromptList = new RollPrompt[2];
			PromptList[0] = new RollPrompt(_label1, new Vector3(StartX, 0f,0));
			PromptList[1] = new RollPrompt(_label2, new Vector3(StartX, 0f,0));
			// Each label links to the other so that spacing and priority checks can look at the
			// partner.
			PromptList[0]._Zother = PromptList[1];
			PromptList[1]._Zother = PromptList[0];
			MsgList = new List<string>();
			MsgIndexList = new List<bool>();
		}
	}
	
	private void MakeBoxPretty(bool isShow)
	{
		foreach(GameObject obj in _addWidget)
		{
			obj.SetActive(isShow);
		}
        TweenTransform tweenTransf = gameObject.GetComponentInChildren<TweenTransform>();
		tweenTransf.enabled = isShow;
		if (isShow)
			tweenTransf.Reset();
	}
	
	private void pushTextFront(string text)
	{
		MsgList.Insert(0,text);
		MsgIndexList.Insert(0,true);
	}
	
	void TweenColorEnd()
	{
		gameObject.SetActiveRecursively(false);
	}

    public void End()
    {
        gameObject.SetActiveRecursively(false);
    }
	
	/// <summary>
	/// Moves the queue head onto `target`. A priority message uses common colour 2 and moves the
	/// ticker to z -20. A normal message uses colour 1, and the ticker can move back to z 20 when
	/// the partner is not showing priority text.
	/// </summary>
	public void SetNewPrompt(RollPrompt target)
	{
		target._label.text = MsgList[0];
		target._Float1 = MsgIndexList[0];
		if (target._Float1)
		{
			target._label.color = ChatConfig_bw._commonColor[2];
			gameObject.transform.localPosition = new Vector3(0, 0, -20);
		}
		else
		{
			target._label.color = ChatConfig_bw._commonColor[1];
			if (target._Zother._Float1 == false)
			{
				if (MsgIndexList.Count==0 || MsgIndexList[0] == false)
					gameObject.transform.localPosition = new Vector3(0, 0, 20);
			}
		}
		
		target._LabTransf.enabled = true;
		target._Float = false;
		// The end point puts the label's right edge at EndX, so the text leaves the panel
		// completely. The duration is distance divided by `_Rollspeed`. Example: from 400 with
		// width 300 and EndX -400, the end is -700, and 1100/200 gives 5.5.
		target._LabTransf.to.transform.localPosition = new Vector3(-target.LabelWidth + EndX, 0f,-1);
		target._LabTransf.duration = (target._LabTransf.from.transform.localPosition.x - target._LabTransf.to.transform.localPosition.x )/_Rollspeed;
			
		MsgList.RemoveAt(0);
		MsgIndexList.RemoveAt(0);
		// Clears the client-text marker once the queue empties, so later back inserts append
		// again.
		if (MsgList.Count == 0 && hasClientText)
		{
			hasClientText = false;
		}
	}
	
	void SetText( int textId, string text ,int color, bool makeBox)
	{
        // The colour is reapplied only when the text id changes or before the first SetText. A
        // repeated id keeps its current colour.
        if (_lastTextId != textId || !disappear)
		{
			_text.color = ChatConfig_bw._commonColor[color];
		}
		_lastTextId = textId;
		_text.text = text;
		disappear = true;
		MakeBoxPretty(makeBox);

        UIFade fade = this.gameObject.GetComponent<UIFade>();
        fade.ShowUI();
	}
	
	private TweenColor StartTipsAlpha( float flo1, float flo2)
	{
		Color tempcolor= _text.color;
		tempcolor.a = flo1;
		_text.color = tempcolor;
		tempcolor = _text.color ;
		tempcolor.a = flo2;
		return TweenColor.Begin(_text.gameObject, 0.2f, tempcolor);
	}

	public void SetText( int textId, string text ,int color)
	{
		SetText(textId, text,color, false);
	}
}

public class RollPrompt
{
	public UILabel _label;
	public bool _Float;
	public bool _Float1;
	public TweenTransform _LabTransf;
	public RollPrompt _Zother;
	
	/// <summary>
	/// A new label starts idle, with its tween disabled and both the label and the tween's start
	/// point at `stapos`.
	/// </summary>
	public RollPrompt(UILabel label, Vector3 stapos)
	{
		_Float = true;
		_label = label;
		if (_label != null)
		{
			_LabTransf = _label.GetComponent<TweenTransform>();
			_LabTransf.enabled = false;
			_label.transform.localPosition = stapos;
			_LabTransf.from.transform.localPosition = new Vector3(stapos.x, 0f, -1f);
		}
	}
	
	public int LabelWidth
	{
		get
		{
			// The cast applies to relativeSize.x before the multiplication. Example: 5.7 × font
			// size 20 gives 5 × 20 = 100.
			return (int)_label.relativeSize.x * _label.font.size;
		}
	}
	
	public void reset(Vector3 pos)
	{
		_label.text = string.Empty;
		_Float1 = false;
		_Float = true;
		_LabTransf.Reset();
		_label.transform.localPosition = pos;
	}
}
