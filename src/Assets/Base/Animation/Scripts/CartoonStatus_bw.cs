/*
 * A state node of a cartoon tree that plays one sprite clip plus up to three table-driven effect
 * clips. Init reads the clip path from a table row by node name, loads and dresses the clip, adds
 * it to the tree's sprite animation, and prepares the effect clips. Start plays the clip, sets the
 * state length, spawns effects and fires a pending start trigger. Update runs every frame: it
 * counts down pauses, loops the clip, applies a deferred transition, fires the end trigger, and
 * otherwise tints the tree renderer. ChangeState walks connections through non-state nodes to the
 * next state and starts it.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

[System.Serializable]
public class CartoonStatus_bw : CartoonNode_bw
{
	[System.NonSerialized]
	private float _PauseTime;
	[System.NonSerialized]
	private List<EffectSpriteClip_bw> _EffectClipList;
	[System.NonSerialized]
	public List<CartoonEffectNode_bw> _EffectNodeList;
	[System.NonSerialized]
	private string _CurrClipFilePath;
	[System.NonSerialized]
    private float _ChangeColorTime;
	[System.NonSerialized]
	private SpriteAnimationClip _EffectClip;
	[System.NonSerialized]
	public Color _ChangedColor = Color.white;
	[System.NonSerialized]
    private SpriteRenderMode _EffectRenderMode = SpriteRenderMode.AlphaBlend;
	[System.NonSerialized]
	private string _EffectFileStr;
	[System.NonSerialized]
	private string _EffectName;
	[System.NonSerialized]
	private float _EffectTime;
	[System.NonSerialized]
	private CartoonTree_bw _ParentTree;
	[System.NonSerialized]
	private string _CurrCartoonStr;
	[System.NonSerialized]
	private float _CurrentTime;
    [System.NonSerialized]
    private SpriteAnimationState _SpriteAnimationState;
	/// <summary>
	/// "none" means no deferred transition; any other value is a message that Update replays with
	/// force once the clip has ended.
	/// </summary>
	[System.NonSerialized]
	public string _LateMsg;
	/// <summary>
	/// State length in seconds, set by Start as the larger of _CustomTime and the clip length, or
	/// _CustomTime alone when there is no clip.
	/// </summary>
	[System.NonSerialized]
	private float _ClipLength;
    public string _CartoonName { get; set; }
	/// <summary>
	/// Serialized copies of _ChangedColor's channels; OnLoad and Init copy them into _ChangedColor,
	/// and OnSave copies them back.
	/// </summary>
	public float _ChangeColorG;
	public float _ChangeColorA;
	public float _ChangeColorB;
	public float _ChangeColorR;
	public bool _IsLoop;
	public ChangeColorMode_bw _ChangeColorMode;
    public bool _IsSmooth = true;
	/// <summary>
	/// Extra seconds after a non-looping clip ends before the tree's end trigger fires.
	/// </summary>
	public float _WaitingTime;
	/// <summary>
	/// Minimum state length; when no clip is found it is the whole length.
	/// </summary>
	public float _CustomTime;

	public override bool IsState()
	{
		return true;
	}

	//! 换装
	public override void ChangeClip()
	{
		// A path of "0" means the node has no clip, so nothing is loaded or added.
		if (_CurrClipFilePath != null && _CurrClipFilePath != string.Empty)
		{
			if (_CurrClipFilePath == "0")
			{
				return;
			}
			string path = BundleDownLoadControl.GetDownLoadAssetPath(_CurrClipFilePath);
			if (path != null && path != string.Empty)
			{
				SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(Object), false) as SpriteAnimationClip;
				if (clip != null)
				{
                    // 检查贴图是否存在，如果不存在则移除该动画.
                    RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path,clip);
					// The equipment manager may return a different clip; that returned clip is the
					// one added and whose name becomes _CartoonName.
					clip = _ParentTree.EquipMgr_bw.DressUp(clip);
					_ParentTree._SpriteAnimation.AddClip(clip);
				    _CartoonName = clip.name;
				}
			}
		}
	}

	public override void Update()
	{
		// Pause检测
		if (_PauseTime > 0f)
		{
            _PauseTime -= Time.smoothDeltaTime;
			if (_PauseTime <= 0f && _SpriteAnimationState.isPaused)
			{
				_PauseTime = 0f;
				_ParentTree._SpriteAnimation.Resume(_CurrCartoonStr);
			}
			else
			{
				return;
			}
		}
	    _CurrentTime += Time.smoothDeltaTime;
		if (_CurrentTime >= _ClipLength)
		{
			if (_IsLoop)
			{	// 循环动画经串
				// A loop whose sprite state is not itself in WrapMode.Loop is restarted by hand
				// with the timer reset. With WrapMode.Loop the animation loops itself,
				// _CurrentTime keeps growing past the length, and tinting stays off.
				if (null != _SpriteAnimationState && _SpriteAnimationState.wrapMode != WrapMode.Loop)
				{
					_ParentTree._SpriteAnimation.Play(_CurrCartoonStr);
					_CurrentTime = 0f;
				}
			}
			else
			{
				// A message stored by ChangeState is applied here with force, and the start
				// trigger saved with it is handed to the tree first so the next state's Start
				// consumes it.
				if (_LateMsg != "none")
				{
				    _ParentTree._CartoonTriggerStart = _NextTriggerStart;
				    _NextTriggerStart = null;
					ChangeState(_LateMsg, true, null);
					return;
				}
			    if (_CurrentTime >= _ClipLength + _WaitingTime)
			    {
			        // The trigger is cleared before it is invoked, so it fires only once, and any
			        // new end trigger it sets is kept.
			        if (_ParentTree._CartoonTriggerEnd != null)
			        {
			            var tempTrigger = _ParentTree._CartoonTriggerEnd;
			            _ParentTree._CartoonTriggerEnd = null;
			            tempTrigger();
			        }
			    }
			}
		}
		else
		{ // 颜色改变
		    // While the tree is marked SetColored, the color set from outside is left untouched.
		    if (_ParentTree != null && _ParentTree.SetColored)
		    {
		        return;
		    }
			switch (_ChangeColorMode)
			{
			case ChangeColorMode_bw.E_FCM_Out:
				// Out mode: the blend falls from 1 to 0, so each tinted channel moves from white
				// to its target. For example, with r = 0.2 at half the length, 0.2 + 0.5 × 0.8 =
				// 0.6. Channels whose target is 1 are skipped.
				float outBlend = 1f - _CurrentTime / _ClipLength;
			    if (_ChangedColor.a != 1f)
			    {
			        _ParentTree._Renderer.color.a = _ChangedColor.a + outBlend*(1f - _ChangedColor.a);
			    }
			    if (_ChangedColor.r != 1f)
			    {
			        _ParentTree._Renderer.color.r = _ChangedColor.r + outBlend * (1f - _ChangedColor.r);
			    }
                if (_ChangedColor.g != 1f)
                {
                    _ParentTree._Renderer.color.g = _ChangedColor.g + outBlend * (1f - _ChangedColor.g);
			    }
                if (_ChangedColor.b != 1f)
                {
                    _ParentTree._Renderer.color.b = _ChangedColor.b + outBlend * (1f - _ChangedColor.b);
			    }
			    break;
			case ChangeColorMode_bw.E_FCM_In:
				// In mode: the blend rises from 0 to 1, so each channel starts at its target and
				// ends white.
				float inBlend = _CurrentTime/_ClipLength;
                if (_ChangedColor.a != 1f)
                {
                    _ParentTree._Renderer.color.a = _ChangedColor.a + inBlend * (1f - _ChangedColor.a);
                }
                if (_ChangedColor.r != 1f)
                {
                    _ParentTree._Renderer.color.r = _ChangedColor.r + inBlend * (1f - _ChangedColor.r);
                }
                if (_ChangedColor.g != 1f)
                {
                    _ParentTree._Renderer.color.g = _ChangedColor.g + inBlend * (1f - _ChangedColor.g);
                }
                if (_ChangedColor.b != 1f)
                {
                    _ParentTree._Renderer.color.b = _ChangedColor.b + inBlend * (1f - _ChangedColor.b);
                }
                break;
			case ChangeColorMode_bw.E_FCM_Pingpong:
				// Ping-pong: the blend falls from 1 to 0 over the first half and rises back over
				// the second, giving white, then the target, then white. With length 2, both time
				// 0.5 and time 1.5 give a blend of 0.5.
				float pingpongBlend = 0f;
				float halfLength = _ClipLength*0.5f;
				if (_CurrentTime < halfLength)
				{
					pingpongBlend = 1f - _CurrentTime/halfLength;
				}
				else
				{
					pingpongBlend = _CurrentTime/halfLength - 1f;
				}
                if (_ChangedColor.a != 1f)
                {
                    _ParentTree._Renderer.color.a = _ChangedColor.a + pingpongBlend * (1f - _ChangedColor.a);
                }
                if (_ChangedColor.r != 1f)
                {
                    _ParentTree._Renderer.color.r = _ChangedColor.r + pingpongBlend * (1f - _ChangedColor.r);
                }
                if (_ChangedColor.g != 1f)
                {
                    _ParentTree._Renderer.color.g = _ChangedColor.g + pingpongBlend * (1f - _ChangedColor.g);
                }
                if (_ChangedColor.b != 1f)
                {
                    _ParentTree._Renderer.color.b = _ChangedColor.b + pingpongBlend * (1f - _ChangedColor.b);
                }
				break;
			}
		}
	}

    /// <summary>
    /// Reads column _Name + str of cartoon row index; its value is a row index into the
    /// special-effects table. From that row it loads the clip and reads play time, render mode (0
    /// is Additive, anything else AlphaBlend), attach component ("0" means none) and offsets.
    /// depthoffset is added to the character renderer's depth when the effect plays.
    /// </summary>
    private void CreateEffectClip(int index, string str, int depthoffset)
	{
        object effectIndex = ExlDataMgr.Cartoon.GetField(index, _Name + str);
		if (effectIndex == null)
		{
			return;
		}
		ExlRow_bw effectRow = ExlDataMgr.SpecialEffects.GetRowByIndex((int)effectIndex);
        if (effectRow != null)
        {
			EffectSpriteClip_bw effectClip = new EffectSpriteClip_bw();
            var path = BundleDownLoadControl.GetDownLoadAssetPath((string)effectRow.GetRowField(ExlField_SpecialEffects.Name));
		    effectClip._EffectClip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(Object), false) as SpriteAnimationClip;

            // 检查贴图是否存在，如果不存在则移除该动画.
            RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path, effectClip._EffectClip);

			effectClip._Length = (float)effectRow.GetRowField(ExlField_SpecialEffects.PlayTime);
			effectClip._EffectRenderMode = (int)effectRow.GetRowField(ExlField_SpecialEffects.Drawing) == 0 ? SpriteRenderMode.Additive : SpriteRenderMode.AlphaBlend;
            effectClip._ComponentStr = (string)effectRow.GetRowField(ExlField_SpecialEffects.Colligation);
			if (effectClip._ComponentStr == "0")
			{
				effectClip._ComponentStr = null;
			}
			effectClip._Depth = depthoffset;
			effectClip._OffsetX = (float)effectRow.GetRowField(ExlField_SpecialEffects.Offset_X);
            effectClip._OffsetY = (float)effectRow.GetRowField(ExlField_SpecialEffects.Offset_Y);

            _EffectClipList.Add(effectClip);
		}
	}

	public float Length
	{
		get
		{
			return _ClipLength;
		}
	}

	public override void OnLoad()
	{
		base.OnLoad();
		_ChangedColor.a = _ChangeColorA;
		_ChangedColor.r = _ChangeColorR;
		_ChangedColor.g = _ChangeColorG;
		_ChangedColor.b = _ChangeColorB;
	}

	public override void OnSave()
	{
		base.OnSave();
		_ChangeColorA = _ChangedColor.a;
		_ChangeColorR = _ChangedColor.r;
		_ChangeColorG = _ChangedColor.g;
		_ChangeColorB = _ChangedColor.b;
	}

	/// <summary>
	/// The effect lists are created only when null. Clip loading and effect setup run only when the
	/// cartoon row has a column for this node's name.
	/// </summary>
	public override void Init(CartoonTree_bw aniTree, int index)
	{
		base.Init(aniTree, index);
	    _ParentTree = aniTree;
		_ChangedColor.a = _ChangeColorA;
		_ChangedColor.r = _ChangeColorR;
		_ChangedColor.g = _ChangeColorG;
		_ChangedColor.b = _ChangeColorB;
		if (_EffectClipList == null)
		{
			_EffectClipList = new List<EffectSpriteClip_bw>();
		}
		if (_EffectNodeList == null)
		{
			_EffectNodeList = new List<CartoonEffectNode_bw>();
		}
        var clip = ExlDataMgr.Cartoon.GetField(index, _Name);
		if (clip != null)
		{
			this._CurrClipFilePath = (string)clip;
            // Trimming lets the "0" check and the path lookup see the bare value.
            this._CurrClipFilePath = this._CurrClipFilePath.Trim();
			this.ChangeClip();
			this.CreateEffectClip(index, "_SE_01", -1);
			this.CreateEffectClip(index, "_SE_02", -2);
			this.CreateEffectClip(index, "_SE_03", -3);
		}
	}

	public override CartoonNodeInstance_bw InstanceNode()
	{
		return new CartoonStatusInstance_bw(this);
	}

	/// <summary>
	/// strInput, such as an output passed along by ChangeState, overrides the node's own clip name.
	/// Renderer color is reset to white unless the tree is SetColored.
	/// </summary>
	public override void Start(string strInput)
	{
		_CurrentTime = 0.0f;
		_LateMsg = "none";
		if (_ParentTree != null && !_ParentTree.SetColored)
		{
            _ParentTree._Renderer.color.a = 1;
            _ParentTree._Renderer.color.r = 1;
            _ParentTree._Renderer.color.g = 1;
            _ParentTree._Renderer.color.b = 1;
		}
        if (strInput != null)
        {
            _CurrCartoonStr = strInput;
        }
        else
        {
            _CurrCartoonStr = _CartoonName;
        }

	    // With no playable clip the state runs on a timer of _CustomTime with no sprite state; a
	    // custom time of 0 ends it on the next Update.
	    if (null == _CurrCartoonStr || _ParentTree._SpriteAnimation[_CurrCartoonStr] == null)
	    {
	        _ClipLength = _CustomTime;
            _SpriteAnimationState = null;
	    }
	    else
	    {
	        _ParentTree._SpriteAnimation.smoothAnimation = _IsSmooth;
		    // _ChangeColorTime is set from the connection by the previous state's ChangeState;
		    // when positive, the clip cross-fades over that many seconds, otherwise everything is
		    // stopped and the clip plays outright.
		    if (_ChangeColorTime > 0f)
		    {
		        _ParentTree._SpriteAnimation.CrossFade(_CurrCartoonStr, _ChangeColorTime);
		    }
		    else
		    {
		        _ParentTree._SpriteAnimation.StopAll();
		        _ParentTree._SpriteAnimation.Play(_CurrCartoonStr);
		    }
		    _SpriteAnimationState = _ParentTree._SpriteAnimation[_CurrCartoonStr];
			// For example, a 0.8 s clip with a custom time of 1.2 gives a length of 1.2, holding
			// the last frame time before the clip counts as ended.
			_ClipLength = _CustomTime > _SpriteAnimationState.length ? _CustomTime : _SpriteAnimationState.length;
	    }
	    // Each spawned effect node is recorded so ChangeState can hand it back to the tree's pool.
	    foreach (EffectSpriteClip_bw clipinfo in _EffectClipList)
		{
			if (null != clipinfo._EffectClip)
			{
			    _EffectNodeList.Add(_ParentTree.PlayEffectAnimation_bw(clipinfo._EffectClip,
			        clipinfo._EffectRenderMode, clipinfo._Length, clipinfo._Depth, clipinfo._ComponentStr, clipinfo._OffsetX, clipinfo._OffsetY));
			}
		}
        // The start trigger is consumed once and cleared before it is invoked.
        if (_ParentTree._CartoonTriggerStart != null)
        {
            var tempTrigger = _ParentTree._CartoonTriggerStart;
			_ParentTree._CartoonTriggerStart = null;
            tempTrigger();
        }
	}

	public bool Contain(string strMessage)
	{
		return _ConnectList.ContainsKey(strMessage);
	}
	//! 状态切换
	public void ChangeState(string strMessage, bool bForce, CartoonTrigger_bw animationStart)
	{
		CartoonConnect_bw connect = _ConnectList[strMessage];
		// Requests that arrive before the connection's _CanAcceptTime are dropped, not deferred.
		if (_CurrentTime >= connect._CanAcceptTime)
		{
			// The transition runs now when forced, when the connection allows it at once, or when
			// the clip is already over; otherwise the message is stored in _LateMsg for Update to
			// apply at clip end.
			if (bForce || connect._ImmediateChange || _CurrentTime > _ClipLength)
			{
				// Before the clip ends, every effect is returned to the pool. After it ends, only
				// effects with length -1 are returned, because the tree's Update never expires
				// them; timed effects run out on their own.
				if (_CurrentTime < _ClipLength)
				{
					foreach (CartoonEffectNode_bw node in _EffectNodeList)
					{
						_ParentTree.CacheEffect(node);
					}
				}
				else
				{
					foreach (CartoonEffectNode_bw node in _EffectNodeList)
					{
						if (Mathf.Approximately(node.fLength, -1.0f))
						{
							_ParentTree.CacheEffect(node);
						}
					}
				}
				_EffectNodeList.Clear();

				// Non-state nodes are started in turn with the previous node's output and followed
				// through their "none" connection until a state or a null target is reached.
				string tempOutput = _Output;
				while (connect._CartoonConnectNode != null && !connect._CartoonConnectNode.IsState())
				{
					connect._CartoonConnectNode.Start(tempOutput);
					tempOutput = connect._CartoonConnectNode._Output;
					connect = connect._CartoonConnectNode._ConnectList["none"];
				}
				// When the chain ends at null, the current state stays as it is, although its
				// effect list has already been cleared.
				if (connect._CartoonConnectNode != null)
				{
				    _NextTriggerStart = null;
					_ParentTree._CurrentState = connect._CartoonConnectNode as CartoonStatus_bw; // 改变当前State
					_ParentTree._CurrentState._ChangeColorTime = connect._ChangeColorTime;
					_ParentTree._CurrentState.Start(tempOutput);
				}
			}
			else if (connect._CartoonConnectNode != null)
			{
				_LateMsg = strMessage;
                _NextTriggerStart = animationStart;
			}
		}
	}

	/// <summary>
	/// The tree animation is paused now, and Update resumes it after fTime seconds.
	/// </summary>
	public void Pause(float fTime)
	{
		_PauseTime = fTime;
		_ParentTree._SpriteAnimation.Pause(_CurrCartoonStr);
	}
}
