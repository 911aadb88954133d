/*
 * Runs one character's animation graph on a SpriteAnimation and manages pooled effect sprites.
 * Load deserializes a tree from a Resources asset. The caller then sets _SpriteAnimation before
 * Start, which initializes the nodes and picks the current state. Each frame, Update advances the
 * state, counts down any pause, and expires timed effects. Effects come from a pool: GetEffectNode
 * reuses an inactive object or creates one, PlayEffectAnimation_bw configures and plays it, and
 * bone-bound effects are registered with an AttachMgr_bw on the sprite object.
 */
using System;
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;

[Serializable]
public class CartoonTree_bw
{
	public List<CartoonNode_bw> _AnimationNodeList = new List<CartoonNode_bw>();

	public List<string> _InputList = new List<string>();

	[NonSerialized]
	private bool m_fSetColored;

	[NonSerialized]
	private EquipMgr_bw _EquipMgr;

	[NonSerialized]
	private int _CartoonId;

	[NonSerialized]
	private string _CurrInput;

	[NonSerialized]
	public SpriteAnimation _SpriteAnimation;

	[NonSerialized]
	public SpriteRenderer _Renderer;

	[NonSerialized]
	public Transform _SpriteTrans;

	[NonSerialized]
	private float _Scale = 1f;

	[NonSerialized]
	private float _PauseTime;

	[NonSerialized]
	public CartoonTrigger_bw _CartoonTriggerStart;

	[NonSerialized]
	public CartoonTrigger_bw _CartoonTriggerEnd;

	/// <summary>
	/// Static, so it is loaded once and shared by every tree.
	/// </summary>
	[NonSerialized]
	private static SpriteRenderModeStruct_bw _SpriteRenderMode;

	[NonSerialized]
	private List<CartoonEffectNode_bw> _EffectList;

	[NonSerialized]
	private AttachMgr_bw _AttachMgr;

	[NonSerialized]
	public CartoonStatus_bw _CurrentState;

	public string _Name { get; set; }

	public EquipMgr_bw EquipMgr_bw
	{
		get
		{
			return _EquipMgr;
		}
	}

	/// <summary>
	/// Binary deserialization does not run this constructor, so a loaded tree keeps its saved input
	/// list.
	/// </summary>
	public CartoonTree_bw()
	{
		_InputList.Add("none");
	}

	/// <summary>
	/// Hidden effects become inactive, which makes them available to GetEffectNode again.
	/// </summary>
	public void RemoveEffect()
	{
		if (_EffectList != null)
		{
			foreach (CartoonEffectNode_bw effect in _EffectList)
			{
				if (effect != null)
				{
					if (effect.renderer != null)
					{
						effect.renderer.visible = false;
					}
					effect.obj.SetActiveRecursively(false);
				}
			}
		}
	}

	private void OnLoad()
	{
		foreach (CartoonNode_bw animationNode in _AnimationNodeList)
		{
			animationNode.OnLoad();
		}
	}

	public bool SetColored
	{
		get
		{
			return m_fSetColored;
		}
		set
		{
			m_fSetColored = value;
		}
	}

	public void OnSave()
	{
		foreach (CartoonNode_bw animationNode in _AnimationNodeList)
		{
			animationNode.OnSave();
		}
	}

	public void SetDefaultEquip(string strBody, string strWeapon)
	{
		if (_EquipMgr == null)
		{
			_EquipMgr = new EquipMgr_bw();
		}
		_EquipMgr.SetTemplate(strBody, strWeapon);
	}

	public void SetEquip(string strBody, string strWeapon)
	{
		if (_EquipMgr == null)
		{
			_EquipMgr = new EquipMgr_bw();
		}
		_EquipMgr.SetEquipment(strBody, strWeapon);
	}

	/// <summary>
	/// Stops and clears all clips and lets every node rebuild its clips. It then replays the last
	/// accepted input with the stored triggers so the current animation resumes.
	/// </summary>
	public void ChangeEquip()
	{
		if (_EquipMgr == null)
		{
			_EquipMgr = new EquipMgr_bw();
		}
		if (_EquipMgr != null)
		{
			_SpriteAnimation.StopAll();
			_SpriteAnimation.Clear();
			foreach (CartoonNode_bw animationNode in _AnimationNodeList)
			{
				animationNode.ChangeClip();
			}
			ChangeState(_CurrInput, _CartoonTriggerStart, _CartoonTriggerEnd);
		}
	}

	/// <summary>
	/// Requires _SpriteAnimation to be set. With isBlackClip it plays a placeholder clip and
	/// returns early, leaving the state and _CartoonId untouched.
	/// </summary>
	public void Start(int index, bool isBlackClip, params string[] nodeNames)
	{
		if (_SpriteRenderMode == null)
		{
			_SpriteRenderMode = Resources.Load("RenderModeSetting/RenderMode") as SpriteRenderModeStruct_bw;
		}
		if (_EffectList == null)
		{
			_EffectList = new List<CartoonEffectNode_bw>();
		}
		_Renderer = _SpriteAnimation.gameObject.GetComponent<SpriteRenderer>();
		_SpriteTrans = _SpriteAnimation.gameObject.transform;
		_SpriteAnimation.Clear();
		if (isBlackClip)
		{
			SpriteAnimationClip spriteAnimationClip = Resources.Load("DefaultAsset/weizhi/weizhi_stand") as SpriteAnimationClip;
			_SpriteAnimation.AddClip(spriteAnimationClip);
			_SpriteAnimation.Play(spriteAnimationClip.name);
			return;
		}
		foreach (CartoonNode_bw animationNode in _AnimationNodeList)
		{
			// A null or empty nodeNames initializes every node; otherwise only nodes whose names
			// are listed are initialized.
			if (animationNode != null && (nodeNames == null || nodeNames.Length <= 0 || StrsContains(nodeNames, animationNode._Name)))
			{
				animationNode.Init(this, index);
				// The `as` cast yields null for nodes that are not CartoonStatus_bw, so the first
				// selected status node becomes the current state. A state left from an earlier
				// Start is kept, and at least one status node must be selected or the next call
				// fails.
				if (_CurrentState == null)
				{
					_CurrentState = animationNode as CartoonStatus_bw;
				}
			}
		}
		_CurrentState.Start(null);
		_CartoonId = index;
	}

	/// <summary>
	/// Linear search with ordinal string equality; a null array gives false.
	/// </summary>
	public bool StrsContains(string[] values, string value)
	{
		if (values != null)
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == value)
				{
					return true;
				}
			}
		}
		return false;
	}

	private void BindObject(CartoonEffectNode_bw node)
	{
		// Finds or adds one AttachMgr_bw on the sprite object. _BindSpriteRenderer is set only
		// when the component is newly added here.
		if (_AttachMgr == null)
		{
			_AttachMgr = _SpriteAnimation.gameObject.GetComponent<AttachMgr_bw>();
			if (_AttachMgr == null)
			{
				_AttachMgr = _SpriteAnimation.gameObject.AddComponent<AttachMgr_bw>();
				_AttachMgr._BindSpriteRenderer = _Renderer;
			}
		}
		_AttachMgr._EffectNodeList.Add(node);
	}

	public void Update()
	{
		if (_CurrentState == null)
		{
			return;
		}
		// The state updates even while paused; only effect timing below is frozen.
		_CurrentState.Update();
		if (_PauseTime > 0f)
		{
			// The pause counts down by smoothed frame time and resumes in the frame it runs out. A
			// 0.1 pause with 0.05 frames unpauses on the second frame, and effects are timed in
			// that same frame.
			_PauseTime -= Time.smoothDeltaTime;
			if (_PauseTime > 0f)
			{
				return;
			}
			UnPause();
		}
		if (_EffectList == null)
		{
			return;
		}
		for (int i = 0; i < _EffectList.Count; i++)
		{
			CartoonEffectNode_bw effectNode = _EffectList[i];
			if (effectNode.renderer.visible)
			{
				effectNode.fCurrentTime += Time.smoothDeltaTime;
				// A length of -1 never expires. With fLength 0.5, an effect hides on the first
				// frame its elapsed time passes 0.5, and its bone binding is removed first.
				if (!Mathf.Approximately(-1f, effectNode.fLength) && effectNode.fCurrentTime > effectNode.fLength)
				{
					if (effectNode.strComponent != null)
					{
						UnBindObject(effectNode);
					}
					SetEffectNodeVisible(effectNode, false);
				}
			}
		}
	}

	public void SetEffectNodeVisible(CartoonEffectNode_bw node, bool vis)
	{
		if (node != null)
		{
			node.renderer.visible = vis;
			node.obj.SetActiveRecursively(vis);
		}
	}

	/// <summary>
	/// Destroys every effect object and drops the list; later calls to CreateEffectNode or
	/// GetEffectNode start a new one.
	/// </summary>
	public void DestoryAll_bw()
	{
		if (_EffectList != null)
		{
			for (int i = 0; i < _EffectList.Count; i++)
			{
				CartoonEffectNode_bw effectNode = _EffectList[i];
				UnityEngine.Object.Destroy(effectNode.obj);
				effectNode = null;
				_EffectList[i] = null;
			}
			_EffectList.Clear();
			_EffectList = null;
		}
	}

	/// <summary>
	/// Returns an effect to the pool: it is hidden, deactivated and unbound.
	/// </summary>
	public void CacheEffect(CartoonEffectNode_bw node)
	{
		SetEffectNodeVisible(node, false);
		if (node.strComponent != null)
		{
			UnBindObject(node);
		}
	}

	public void ChangeState(string strMessage, CartoonTrigger_bw animationStart, CartoonTrigger_bw animationEnd)
	{
		if (_CurrentState != null)
		{
			// Any pause is cancelled even when the state then rejects the message.
			if (_PauseTime > 0f)
			{
				UnPause();
			}
			// Messages the current state does not contain are ignored, and the stored input and
			// triggers keep their old values.
			if (_CurrentState.Contain(strMessage))
			{
				_CurrInput = strMessage;
				_CartoonTriggerStart = animationStart;
				_CurrentState.ChangeState(strMessage, false, animationStart);
				_CartoonTriggerEnd = animationEnd;
			}
		}
	}

	/// <summary>
	/// Builds a new pooled effect object whose SpriteAnimation does not autoplay and is updated
	/// manually. It is added to the list hidden and inactive.
	/// </summary>
	public CartoonEffectNode_bw CreateEffectNode()
	{
		CartoonEffectNode_bw effectNode = new CartoonEffectNode_bw();
		effectNode.obj = new GameObject("AnimationEffect");
		effectNode.animation = effectNode.obj.AddComponent<SpriteAnimation>();
		effectNode.animation.smoothAnimation = false;
		effectNode.animation.playAutomatically = false;
		effectNode.animation.updateMode = SpriteRendererUpdateMode.Manual;
		effectNode.renderer = effectNode.obj.GetComponent<SpriteRenderer>();
		if (_EffectList == null)
		{
			_EffectList = new List<CartoonEffectNode_bw>();
		}
		_EffectList.Add(effectNode);
		SetEffectNodeVisible(effectNode, false);
		return effectNode;
	}

	public void SetColor(Color color)
	{
		_Renderer.color = color;
	}

	public void SetAlpha(float value)
	{
		_Renderer.color.a = value;
	}

	public void SetRenderMode(SpriteRenderModeSetting mode)
	{
		if (_Renderer != null)
		{
			_Renderer.renderMode = mode;
		}
	}

	/// <summary>
	/// The clip name only decides whether a pooled node is fetched; any inactive node can be
	/// reused. The effect copies the main sprite's scale, draws at the main depth plus depthoffset,
	/// and starts at the sprite's position.
	/// </summary>
	public CartoonEffectNode_bw PlayEffectAnimation_bw(SpriteAnimationClip clip, SpriteRenderMode renderMode, float fTime, int depthoffset, string strBone, float fOffetX, float fOffetY)
	{
		CartoonEffectNode_bw effectNode = GetEffectNode(clip.name);
		if (effectNode == null)
		{
			return null;
		}
		SetEffectNodeVisible(effectNode, true);
		effectNode.strAnimationName = clip.name;
		SpriteAnimation animation;
		SpriteRenderer renderer = effectNode.obj.GetComponent<SpriteRenderer>();
		animation = effectNode.obj.GetComponent<SpriteAnimation>();
		renderer.updateMode = SpriteRendererUpdateMode.Manual;
		animation.updateMode = SpriteRendererUpdateMode.Manual;
		renderer.localScale = _Renderer.localScale;
		renderer.depth = _Renderer.depth + depthoffset;
		effectNode.renderer = renderer;
		effectNode.depthOffset = depthoffset;
		effectNode.transform = effectNode.obj.transform;
		effectNode.transform.position = _SpriteTrans.position;
		effectNode.strComponent = strBone;
		effectNode.fOffsetX = fOffetX;
		effectNode.fOffsetY = fOffetY;
		effectNode.animation = animation;
		if (_Scale > 0f)
		{
			effectNode.renderer.scaleFactor = _Scale;
		}
		effectNode.strAnimationName = clip.name;
		// Only AlphaBlend and Additive change the blending; other modes keep the reused object's
		// previous setting.
		switch (renderMode)
		{
		case SpriteRenderMode.AlphaBlend:
			renderer.renderMode = _SpriteRenderMode._AlphaBlend;
			break;
		case SpriteRenderMode.Additive:
			renderer.renderMode = _SpriteRenderMode._Additive;
			break;
		}
		animation.Clear();
		animation.AddClip(clip);
		animation.StopAll();
		animation.Play(clip.name);
		// A zero fTime uses the clip's own length; for example, a 1.2 s clip expires after 1.2 s.
		// Pass -1 for no expiry.
		effectNode.fLength = ((!Mathf.Approximately(fTime, 0f)) ? fTime : clip.length);
		effectNode.fCurrentTime = 0f;
		// Only effects given a bone are registered with AttachMgr_bw.
		if (strBone != null)
		{
			BindObject(effectNode);
		}
		return effectNode;
	}

	/// <summary>
	/// Sets the countdown that Update consumes, pauses every pooled effect animation, and forwards
	/// the pause to the current state.
	/// </summary>
	public void Pause(float fTime)
	{
		_PauseTime = fTime;
		for (int i = 0; _EffectList != null && i < _EffectList.Count; i++)
		{
			CartoonEffectNode_bw effectNode = _EffectList[i];
			if (effectNode.animation != null)
			{
				effectNode.animation.Pause(effectNode.strAnimationName);
			}
		}
		_CurrentState.Pause(fTime);
	}

	/// <summary>
	/// Resumes every pooled effect. Called when the countdown in Update ends or by ChangeState.
	/// </summary>
	private void UnPause()
	{
		_PauseTime = 0f;
		for (int i = 0; _EffectList != null && i < _EffectList.Count; i++)
		{
			CartoonEffectNode_bw effectNode = _EffectList[i];
			effectNode.animation.Resume(effectNode.strAnimationName);
		}
	}

	/// <summary>
	/// Returns the first inactive pooled effect, otherwise a new one; a null name gives null.
	/// </summary>
	public CartoonEffectNode_bw GetEffectNode(string effectName)
	{
		if (effectName != null)
		{
			if (_EffectList == null)
			{
				_EffectList = new List<CartoonEffectNode_bw>();
			}
			foreach (CartoonEffectNode_bw effect in _EffectList)
			{
				if (effect != null && !effect.obj.active)
				{
					return effect;
				}
			}
			return CreateEffectNode();
		}
		return null;
	}

	/// <summary>
	/// Applies the direction as localScale only to the current state's effect nodes, not to the
	/// whole pool.
	/// </summary>
	public void SetEffectDir(Vector2 vdir)
	{
		if (_CurrentState != null && _CurrentState._EffectNodeList != null)
		{
			foreach (CartoonEffectNode_bw effectNode in _CurrentState._EffectNodeList)
			{
				if (effectNode != null)
				{
					effectNode.renderer.localScale = vdir;
					effectNode.animation.smoothAnimation = true;
				}
			}
		}
	}

	public float Scale
	{
		get
		{
			return _Scale;
		}
		// The new factor reaches every pooled effect. Effects played later get it from
		// PlayEffectAnimation_bw when it is positive.
		set
		{
			_Scale = value;
			foreach (CartoonEffectNode_bw effect in _EffectList)
			{
				if (effect != null)
				{
					effect.renderer.scaleFactor = _Scale;
				}
			}
		}
	}

	private void UnBindObject(CartoonEffectNode_bw node)
	{
		_AttachMgr._EffectNodeList.Remove(node);
	}

	/// <summary>
	/// Other nodes keep their input keys; only their links to the removed node are cleared.
	/// </summary>
	public void Remove(CartoonNode_bw removenode)
	{
		_AnimationNodeList.Remove(removenode);
		foreach (CartoonNode_bw animationNode in _AnimationNodeList)
		{
			foreach (KeyValuePair<string, CartoonConnect_bw> connect in animationNode._ConnectList)
			{
				if (connect.Value._CartoonConnectNode == removenode)
				{
					connect.Value._CartoonConnectNode = null;
				}
			}
		}
	}

	public void Remove(int index)
	{
		Remove(_AnimationNodeList[index]);
	}

	/// <summary>
	/// The resource path also becomes the tree's _Name.
	/// </summary>
	public static CartoonTree_bw Load(string strName)
	{
		CartoonTreeAsset_bw asset = Resources.Load(strName, typeof(CartoonTreeAsset_bw)) as CartoonTreeAsset_bw;
		CartoonTree_bw tree = asset.DeSerialize();
		tree._Name = strName;
		return tree;
	}

	public float Length
	{
		get
		{
			return _CurrentState.Length;
		}
	}
}
