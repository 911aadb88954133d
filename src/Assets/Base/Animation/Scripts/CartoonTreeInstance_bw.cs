/*
 * Runtime of a shared CartoonTree_bw for one character; the constructor makes one node instance
 * per tree node. Start initializes the chosen nodes for a table row, makes the first state
 * instance current and starts it; ChangeState and Update forward to that state. It also keeps a
 * pool of effect GameObjects: GetEffectNode reuses an inactive one or creates one,
 * PlayEffectAnimation_bw sets it up and plays it, Update hides it when its time runs out, and
 * CacheEffect returns it. Pause covers both the effects and the current state, and bone-bound
 * effects are registered with an AttachMgr_bw.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

public class CartoonTreeInstance_bw
{
	/// <summary>
	/// Read and written through SetColored.
	/// </summary>
	private bool m_fSetColored;
    // Equip
    private EquipMgr_bw _EquipMgr;
    private float _CartoonLength;
    private int    _CartoonId;
	public CartoonStatusInstance_bw _CurrState;
    private string _curInput;
    public CartoonTrigger_bw _CartoonTrigger;
	protected CartoonTree_bw _CartoonTree;
    // CartoonNode
    public List<CartoonNodeInstance_bw> _CartoonNodes = new List<CartoonNodeInstance_bw>();
    private AttachMgr_bw _AttachMgr;
    public CartoonTrigger_bw _CartoonEnd;
	private List<CartoonEffectNode_bw> _EffectList;
	public EasyMotion2D.SpriteRenderer _Renderer;
	public Transform _SpriteTransform;
	/// <summary>
	/// Loaded once from Resources by the first Start and shared by all instances;
	/// PlayEffectAnimation_bw reads its _Additive and _AlphaBlend settings.
	/// </summary>
	private static SpriteRenderModeStruct_bw _RenderMode;
	public SpriteAnimation _Animation;
	private float _PauseTime;
	private float _Scale = 1.0f;

	public CartoonTreeInstance_bw(CartoonTree_bw tree)
	{
		_CartoonTree = tree;
		foreach (CartoonNode_bw node in tree._AnimationNodeList)
		{
		    _CartoonNodes.Add(node.InstanceNode());
		}
	}

	/// <summary>
	/// Builds a manually played effect object and registers it in the pool. It starts hidden and
	/// inactive, which is what marks it free for GetEffectNode.
	/// </summary>
	public CartoonEffectNode_bw CreateEffectNode()
	{
		CartoonEffectNode_bw node = new CartoonEffectNode_bw();
		node.obj = new GameObject("AnimationEffect");
		node.animation = node.obj.AddComponent<SpriteAnimation>();
		node.animation.smoothAnimation = false;
		node.animation.playAutomatically = false;
        node.animation.updateMode = SpriteRendererUpdateMode.Pixels;
		node.renderer = node.obj.GetComponent<EasyMotion2D.SpriteRenderer>();
		if (_EffectList == null)
		{
			_EffectList = new List<CartoonEffectNode_bw>();
		}
		_EffectList.Add(node);
		SetEffectNodeVisible(node, false);
		return node;
	}

	//! 暂停动画
	public void Pause(float fTime)
	{
		_PauseTime = fTime;
		for (int i = 0; _EffectList != null && i < _EffectList.Count; i++)
		{
			var node = _EffectList[i];
			if (node != null && !string.IsNullOrEmpty(node.strAnimationName) && node.animation != null)
			{
				node.animation.Pause(node.strAnimationName);
			}
		}
		_CurrState.Pause(fTime);
	}
    //! 是否正在Pause
    public bool IsPause
    {
        get
        {
            if (_PauseTime > 0)
            {
                return true;
            }
            return false;
        }
    }
	//! 继续播放动画
	public void UnPause()
	{
	    _PauseTime = 0f;
		for (int i = 0; _EffectList != null && i < _EffectList.Count; i++)
		{
			var node = _EffectList[i];
			if (node != null && !string.IsNullOrEmpty(node.strAnimationName) && node.animation != null)
			{
				node.animation.Resume(node.strAnimationName);
			}
		}
		if (_CurrState != null)
		{
			_CurrState.UnPause();
		}
	}

	//! 改变部件，把衣服和武器套在身上
	public void ChangeEquip()
	{
		if (_EquipMgr == null)
		{
			_EquipMgr = new EquipMgr_bw();
		}
		if (_EquipMgr != null)
		{
			_Animation.StopAll();
			_Animation.Clear();
			foreach (CartoonNodeInstance_bw node in _CartoonNodes)
			{
				node.ChangeClip();
			}
			ChangeState(_curInput, _CartoonTrigger, _CartoonEnd);
		}
	}

	//! 改变状态
	public void ChangeState( string strMessage, CartoonTrigger_bw animationStart, CartoonTrigger_bw animationEnd)
	{
		if (_CurrState == null)
		{
			return;
		}
		if (_PauseTime > 0f)
		{
			UnPause();
		}
		if (_CurrState.Contain(strMessage))
		{
			_curInput = strMessage;
			_CartoonTrigger = animationStart;
			_CurrState.ChangeState(strMessage, false, animationStart);
			_CartoonEnd = animationEnd;
		}
	}

	//! 动画播放
	public void Update()
	{
		if (_CurrState == null)
		{
			return;
		}
		// 状态动画播放
		_CurrState.Update(_PauseTime);
		// Pause检测
		if (_PauseTime > 0f)
		{
			_PauseTime -= Time.smoothDeltaTime;
			if (_PauseTime <= 0f)
			{
				UnPause();
			}
			else
			{
				return;
			}
		}
		// 动作特效播放
		if (_EffectList == null)
		{
			return;
		}
		for (int i = 0; i < _EffectList.Count; i++)
		{
			var node = _EffectList[i];
			if (!node.renderer.visible)
			{
				continue;
			}
			node.fCurrentTime += Time.smoothDeltaTime;
			if (!Mathf.Approximately(-1.0f, node.fLength))
			{
				if (node.fCurrentTime > node.fLength)
				{
					if (node.strComponent != null)
					{
						UnBindObject(node);
					}
					SetEffectNodeVisible(node, false);
				}
			}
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

    public bool StrsContains(string[] values, string value)
    {
        if (values != null)
        {
            foreach (var str in values)
            {
                if (str == value)
                {
                    return true;
                }
            }
        }
        return false;
    }  

    /// <summary>
    /// isBlackClip plays a fallback stand clip and returns without initializing any node or
    /// starting a state. Otherwise a null or empty nodeNames initializes every node, and a
    /// non-empty one initializes only the names it lists.
    /// </summary>
    public void Start(int index, bool isBlackClip, params string[] nodeNames)
	{
        if (_RenderMode == null)
		{
            _RenderMode = Resources.Load("RenderModeSetting/RenderMode") as SpriteRenderModeStruct_bw;
        }
		if (_EffectList == null)
		{
			_EffectList = new List<CartoonEffectNode_bw>();
		}
		_Renderer = _Animation.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>();
		_SpriteTransform = _Animation.gameObject.transform;
		_Animation.Clear();
        if (isBlackClip)
        {
            var temp = Resources.Load("DefaultAsset/weizhi/weizhi_stand") as SpriteAnimationClip;
            _Animation.AddClip(temp);
            _Animation.Play(temp.name);
            return;
        }
        else
        {
            foreach (CartoonNodeInstance_bw node in _CartoonNodes)
            {
                if (nodeNames == null || nodeNames.Length <= 0 || StrsContains(nodeNames, node._CartoonNode._Name) || node == null)
                {
                    node.Init(this, index);
                    if (_CurrState == null)
                    {
                        // The `as` cast leaves _CurrState null for a non-state node, so the first
                        // initialized state instance becomes current.
                        _CurrState = node as CartoonStatusInstance_bw;
                    }
                }
            }
        }
        _CurrState.Start (null);

        _CartoonId = index;
	}

	/// <summary>
	/// Copies vdir into the local scale of the current state's effect renderers and turns on their
	/// smooth animation.
	/// </summary>
	public void SetEffectDir(Vector2 vdir)
	{
		if (_CurrState != null && _CurrState._EffectNodeList != null)
		{
			foreach (CartoonEffectNode_bw effectNode in _CurrState._EffectNodeList)
			{
				if (effectNode != null)
				{
					effectNode.renderer.localScale = vdir;
					effectNode.animation.smoothAnimation = true;
				}
			}
		}
	}

	//! 释放所有特效资源
	public void DestoryAll_bw()
	{
		if (_EffectList != null)
		{
			for (int i = 0; i < _EffectList.Count; i++)
			{
				CartoonEffectNode_bw obj = _EffectList[i];
				GameObject.Destroy(obj.obj);
				obj = null;
				_EffectList[i] = null;
			}
			_EffectList.Clear();
			_EffectList = null;
		}
	}

	//! 设置角色显示透明度
	public void SetAlpha(float value)
	{
		if (_Renderer != null)
		{
			_Renderer.color.a = value;
		}
	}

    public void SetRenderMode(SpriteRenderModeSetting mode)
    {
        if (_Renderer != null)
        {
            _Renderer.renderMode = mode;
        }
    }

	//! 去掉播放中的特效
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

	public float Length
	{
		get
		{
			return _CartoonLength;
		}
	}

	public EquipMgr_bw EquipMgr_bw
	{
		get
		{
			return _EquipMgr;
		}
	}

	//! 特效缩放
	public float Scale
	{
		// The value is stored and applied only when the pool exists; otherwise it is dropped.
		// PlayEffectAnimation_bw also applies a positive _Scale to each effect it plays.
		set
		{
			if(_EffectList != null)
			{
				 _Scale = value;
				 foreach (CartoonEffectNode_bw effect in _EffectList)
				 {
					 if(effect != null)
					 {
						 effect.renderer.scaleFactor = _Scale;
					 }
				 }
			}
		}
		get
		{
			return _Scale;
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
    
	public CartoonNodeInstance_bw GetAnimInsByAnimNode(CartoonNode_bw node)
	{
		if (_CartoonNodes != null && null != node)
		{
			foreach (CartoonNodeInstance_bw anim in _CartoonNodes)
			{
				if (null != anim && anim._CartoonNode == node)
				{
					return anim;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns an effect to the pool by hiding it and removing it from bone binding when it was
	/// bound.
	/// </summary>
	public void CacheEffect(CartoonEffectNode_bw node)
	{
		SetEffectNodeVisible(node, false);
		if (node.strComponent != null)
		{
			UnBindObject(node);
		}
	}

	/// <summary>
	/// Hiding also stops the effect's animations; the GameObject's active flag doubles as the
	/// pool's free marker.
	/// </summary>
	public void SetEffectNodeVisible(CartoonEffectNode_bw node, bool vis)
	{
		if (node != null)
		{
			if (!vis)
			{
				node.animation.StopAll();
			}
			node.renderer.visible = vis;
			node.obj.SetActiveRecursively(vis);
		}
	}

	//! 动画特效播放
	public CartoonEffectNode_bw PlayEffectAnimation_bw(SpriteAnimationClip clip, SpriteRenderMode renderMode, float fTime, int depthoffset, string strBone, float fOffetX, float fOffetY)
	{
		CartoonEffectNode_bw node = GetEffectNode(clip.name);
		if (node == null)
		{
			return null;
		}
		SetEffectNodeVisible(node, true);
		node.strAnimationName = clip.name;
		SpriteAnimation animNode;
		EasyMotion2D.SpriteRenderer renderNode = node.obj.GetComponent<EasyMotion2D.SpriteRenderer>();
		animNode = node.obj.GetComponent<SpriteAnimation>();
        renderNode.updateMode = SpriteRendererUpdateMode.Pixels;
		animNode.updateMode = SpriteRendererUpdateMode.Pixels;
		renderNode.localScale = this._Renderer.localScale;
		renderNode.depth = this._Renderer.depth + depthoffset;
		node.renderer = renderNode;
		node.depthOffset = depthoffset;
		node.transform = node.obj.transform;
		node.transform.position = this._SpriteTransform.position;
		node.strComponent = strBone;
		node.fOffsetX = fOffetX;
		node.fOffsetY = fOffetY;
		node.animation = animNode;
		if (_Scale > 0f)
		{
			node.renderer.scaleFactor = _Scale;
		}
		node.strAnimationName = clip.name;
		switch (renderMode)
		{
		case SpriteRenderMode.Additive:
			renderNode.renderMode = _RenderMode._Additive;
			break;
		case SpriteRenderMode.AlphaBlend:
            renderNode.renderMode = _RenderMode._AlphaBlend;
			break;
		}
		animNode.Clear();
		animNode.AddClip(clip);
		animNode.StopAll();
		animNode.Play(clip.name);
		// A time of 0 means the effect lasts exactly one clip length; -1 makes it never expire in
		// Update.
		node.fLength = Mathf.Approximately(fTime, 0f) ? clip.length : fTime;
		node.fCurrentTime = 0f;
		if (strBone != null)
		{
			BindObject(node);
		}
		return node;
	}

	/// <summary>
	/// Returns the first inactive pooled node, or a new one when none is free.
	/// </summary>
	public CartoonEffectNode_bw GetEffectNode(string effectName)
	{
		if (effectName == null)
		{
			return null;
		}
		if (_EffectList == null)
		{
			_EffectList = new List<CartoonEffectNode_bw>();
		}
        foreach (CartoonEffectNode_bw anims in _EffectList)
        {
            if (anims != null && anims.obj.active == false)
            {
                return anims;
            }
        }

        var node = CreateEffectNode();
        return node;
	}

	/// <summary>
	/// The attach manager is found or added on the character lazily; the renderer is assigned only
	/// when the component is newly added.
	/// </summary>
	private void BindObject(CartoonEffectNode_bw node)
	{
		if (_AttachMgr == null)
		{
			_AttachMgr = _Animation.gameObject.GetComponent<AttachMgr_bw>();
			if (_AttachMgr == null)
			{
				_AttachMgr = _Animation.gameObject.AddComponent<AttachMgr_bw>();
				_AttachMgr._BindSpriteRenderer = _Renderer;
			}
		}
		_AttachMgr._EffectNodeList.Add(node);
	}

	private void UnBindObject(CartoonEffectNode_bw node)
	{
		_AttachMgr._EffectNodeList.Remove(node);
	}
}
