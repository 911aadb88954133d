/*
 * Plays one animation state of a character's animation tree. Init reads the state's clip path and
 * up to three effect columns from the Cartoon table row. It loads the clip into the tree's
 * SpriteAnimation, dressed by the equipment manager when there is one, and builds the effect list.
 * Start plays or cross-fades the clip, fixes the state's duration, launches the effects and fires
 * the tree's one-shot start trigger. Update advances time, then loops, runs a deferred transition
 * or fires the tree's one-shot end trigger, and tints the renderer. ChangeState walks non-state
 * nodes along a connection to the next state instance and makes it the tree's current state.
 */
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;

/// <summary>
/// 动画状态节点的实例: 按 CartoonStatus_bw 的配置在所属动画树实例上播放一个动作(及其特效),
/// 播完按连接切到下一个状态
/// </summary>
public class CartoonStatusInstance_bw : CartoonNodeInstance_bw
{
    public List<CartoonEffectNode_bw> _EffectNodeList = new List<CartoonEffectNode_bw>();
    public float _ChangeColorTime;

    private List<EffectSpriteClip_bw> _EffectClipList = new List<EffectSpriteClip_bw>();
    private string _CurrClipFilePath;
    private string _CurrCartoonStr;
    private SpriteAnimationState _SpriteAnimationState;
    private CartoonTrigger_bw _NextTriggerStart;
    /// <summary>
    /// "none" means no transition is waiting. ChangeState stores a message here when it cannot
    /// switch yet, and Update replays it once the clip has run out.
    /// </summary>
    private string _LateMsg = "none";
    private float _CurrentTime;
    private float _ClipLength;

    public CartoonStatusInstance_bw(CartoonStatus_bw node) : base(node)
    {
        // Starts as the configured name; ChangeClip replaces it with the name of the clip actually
        // loaded.
        _CartoonName = node._CartoonName;
    }

    /// <summary>
    /// 当前动作名
    /// </summary>
    public string _CartoonName { get; set; }

    CartoonStatus_bw Status
    {
        get { return (CartoonStatus_bw)_CartoonNode; }
    }

    public override void Init(CartoonTreeInstance_bw tree, int index)
    {
        base.Init(tree, index);
        _EffectClipList.Clear();
        _EffectNodeList.Clear();
        // The column named after this node holds the clip path. When it is null the state gets
        // neither a clip nor effects.
        object clip = ExlDataMgr.Cartoon.GetField(index, _CartoonNode._Name);
        if (clip != null)
        {
            _CurrClipFilePath = ((string)clip).Trim();
            ChangeClip();
            // Each effect column gets its own depth offset (-1, -2, -3), which Start passes on to
            // PlayEffectAnimation_bw.
            CreateEffectClip(index, "_SE_01", -1);
            CreateEffectClip(index, "_SE_02", -2);
            CreateEffectClip(index, "_SE_03", -3);
        }
    }

    //! 换装
    public override void ChangeClip()
    {
        // An empty path or "0" means the state has no clip, and _CartoonName keeps the configured
        // name.
        if (string.IsNullOrEmpty(_CurrClipFilePath) || _CurrClipFilePath == "0")
        {
            return;
        }
        string path = BundleDownLoadControl.GetDownLoadAssetPath(_CurrClipFilePath);
        SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(Object), false) as SpriteAnimationClip;
        if (clip != null)
        {
            RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path, clip);
            // Dressing up may return a different clip. That clip is the one added and named, so
            // Start looks it up by _CartoonName, not by the path.
            if (_ParentTree.EquipMgr_bw != null)
            {
                clip = _ParentTree.EquipMgr_bw.DressUp(clip);
            }
            _ParentTree._Animation.AddClip(clip);
            _CartoonName = clip.name;
        }
    }

    private void CreateEffectClip(int index, string str, int depthoffset)
    {
        object effectIndex = ExlDataMgr.Cartoon.GetField(index, _CartoonNode._Name + str);
        if (effectIndex == null)
        {
            return;
        }
        // A missing effect row skips this effect without error.
        ExlRow_bw effectRow = ExlDataMgr.SpecialEffects.GetRowByIndex((int)effectIndex);
        if (effectRow == null)
        {
            return;
        }
        EffectSpriteClip_bw effectClip = new EffectSpriteClip_bw();
        string path = BundleDownLoadControl.GetDownLoadAssetPath((string)effectRow.GetRowField(ExlField_SpecialEffects.Name));
        effectClip._EffectClip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(Object), false) as SpriteAnimationClip;
        RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path, effectClip._EffectClip);
        effectClip._Length = (float)effectRow.GetRowField(ExlField_SpecialEffects.PlayTime);
        // A Drawing value of 0 selects additive blending; any other value selects alpha blending.
        effectClip._EffectRenderMode = (int)effectRow.GetRowField(ExlField_SpecialEffects.Drawing) == 0 ? SpriteRenderMode.Additive : SpriteRenderMode.AlphaBlend;
        effectClip._ComponentStr = (string)effectRow.GetRowField(ExlField_SpecialEffects.Colligation);
        // "0" in the Colligation column means no component and is stored as null.
        if (effectClip._ComponentStr == "0")
        {
            effectClip._ComponentStr = null;
        }
        effectClip._Depth = depthoffset;
        effectClip._OffsetX = (float)effectRow.GetRowField(ExlField_SpecialEffects.Offset_X);
        effectClip._OffsetY = (float)effectRow.GetRowField(ExlField_SpecialEffects.Offset_Y);
        _EffectClipList.Add(effectClip);
    }

    public void Start(string strInput)
    {
        CartoonStatus_bw status = Status;
        _CurrentTime = 0f;
        _LateMsg = "none";
        if (!_ParentTree.SetColored && _ParentTree._Renderer != null)
        {
            _ParentTree._Renderer.color = Color.white;
        }
        // A non-null input overrides the state's own clip name, so the output of a preceding node
        // can choose the clip.
        _CurrCartoonStr = strInput != null ? strInput : _CartoonName;

        SpriteAnimation anim = _ParentTree._Animation;
        // With no playable clip the state still lasts _CustomTime seconds, so timing and
        // transitions keep working.
        if (_CurrCartoonStr == null || anim[_CurrCartoonStr] == null)
        {
            _ClipLength = status._CustomTime;
            _SpriteAnimationState = null;
        }
        else
        {
            anim.smoothAnimation = status._IsSmooth;
            // A cross-fade time set by the incoming connection blends into the clip over that many
            // seconds. Otherwise all clips stop and this one plays from the start.
            if (_ChangeColorTime > 0f)
            {
                anim.CrossFade(_CurrCartoonStr, _ChangeColorTime);
            }
            else
            {
                anim.StopAll();
                anim.Play(_CurrCartoonStr);
            }
            _SpriteAnimationState = anim[_CurrCartoonStr];
            // The duration is the larger of the custom time and the clip length: a custom time of
            // 1.5 with a 1.0 s clip gives 1.5.
            _ClipLength = status._CustomTime > _SpriteAnimationState.length ? status._CustomTime : _SpriteAnimationState.length;
        }
        foreach (EffectSpriteClip_bw clipinfo in _EffectClipList)
        {
            if (clipinfo._EffectClip != null)
            {
                CartoonEffectNode_bw node = _ParentTree.PlayEffectAnimation_bw(clipinfo._EffectClip, clipinfo._EffectRenderMode,
                    clipinfo._Length, clipinfo._Depth, clipinfo._ComponentStr, clipinfo._OffsetX, clipinfo._OffsetY);
                if (node != null)
                {
                    _EffectNodeList.Add(node);
                }
            }
        }
        // The trigger is cleared before it is called. It then fires only once, even if the
        // callback starts another state.
        if (_ParentTree._CartoonTrigger != null)
        {
            CartoonTrigger_bw trigger = _ParentTree._CartoonTrigger;
            _ParentTree._CartoonTrigger = null;
            trigger();
        }
    }

    /// <summary>
    /// 每帧推进; pauseTime > 0 时动画树处于暂停中
    /// </summary>
    public void Update(float pauseTime)
    {
        // While paused the timer does not advance, so durations count only unpaused frames.
        if (pauseTime > 0f)
        {
            return;
        }
        CartoonStatus_bw status = Status;
        _CurrentTime += Time.smoothDeltaTime;
        if (_CurrentTime >= _ClipLength)
        {
            if (status._IsLoop)
            {
                // A clip whose wrap mode is already Loop keeps playing while the timer keeps
                // growing, and ChangeState reads that as "clip finished". Any other clip is
                // restarted and the timer reset.
                if (_SpriteAnimationState != null && _SpriteAnimationState.wrapMode != WrapMode.Loop)
                {
                    _ParentTree._Animation.Play(_CurrCartoonStr);
                    _CurrentTime = 0f;
                }
            }
            else if (_LateMsg != "none")
            {
                // The stored callback becomes the tree's start trigger, so the next state's Start
                // fires it.
                _ParentTree._CartoonTrigger = _NextTriggerStart;
                _NextTriggerStart = null;
                ChangeState(_LateMsg, true, null);
            }
            else if (_CurrentTime >= _ClipLength + status._WaitingTime && _ParentTree._CartoonEnd != null)
            {
                // The end trigger waits an extra _WaitingTime after the clip: a 1.0 s clip with
                // 0.5 s of waiting fires at 1.5 s.
                CartoonTrigger_bw trigger = _ParentTree._CartoonEnd;
                _ParentTree._CartoonEnd = null;
                trigger();
            }
            return;
        }
        // Tinting is skipped when the tree has SetColored set, when there is no renderer, or when
        // the duration is zero, which would make the divisions below meaningless.
        if (_ParentTree.SetColored || _ParentTree._Renderer == null || _ClipLength <= 0f)
        {
            return;
        }
        float t;
        switch (status._ChangeColorMode)
        {
            case ChangeColorMode_bw.E_FCM_Out:
                // t is the weight of white. Out runs from 1 to 0, fading toward _ChangedColor, and
                // In runs from 0 to 1, fading back to white.
                t = 1f - _CurrentTime / _ClipLength;
                break;
            case ChangeColorMode_bw.E_FCM_In:
                t = _CurrentTime / _ClipLength;
                break;
            case ChangeColorMode_bw.E_FCM_Pingpong:
                float half = _ClipLength * 0.5f;
                // For a 2 s state t is 0.5 at 0.5 s, 0 (full tint) at 1 s, and 0.5 again at 1.5 s.
                t = _CurrentTime < half ? 1f - _CurrentTime / half : _CurrentTime / half - 1f;
                break;
            default:
                return;
        }
        Color c = status._ChangedColor;
        Color cur = _ParentTree._Renderer.color;
        // Only channels that differ from 1 in _ChangedColor are driven; the other channels keep
        // the renderer's current value.
        if (c.a != 1f) cur.a = c.a + t * (1f - c.a);
        if (c.r != 1f) cur.r = c.r + t * (1f - c.r);
        if (c.g != 1f) cur.g = c.g + t * (1f - c.g);
        if (c.b != 1f) cur.b = c.b + t * (1f - c.b);
        _ParentTree._Renderer.color = cur;
    }

    public bool Contain(string strMessage)
    {
        // A null message never matches a connection.
        return strMessage != null && _CartoonNode._ConnectList.ContainsKey(strMessage);
    }

    //! 状态切换
    public void ChangeState(string strMessage, bool bForce, CartoonTrigger_bw animationStart)
    {
        // Contain tests the same key, so call it before this.
        CartoonConnect_bw connect = _CartoonNode._ConnectList[strMessage];
        // Before _CanAcceptTime the message is dropped, not stored, even when bForce is set.
        if (_CurrentTime < connect._CanAcceptTime)
        {
            return;
        }
        // The state switches now when forced, when the connection is immediate, or when the clip
        // has already run out. Otherwise the message is stored for Update.
        if (bForce || connect._ImmediateChange || _CurrentTime > _ClipLength)
        {
            foreach (CartoonEffectNode_bw node in _EffectNodeList)
            {
                // Mid-clip every effect goes back to the tree's cache. After the clip, only
                // effects with length -1 do; the rest are just dropped from this list.
                if (_CurrentTime < _ClipLength || Mathf.Approximately(node.fLength, -1f))
                {
                    _ParentTree.CacheEffect(node);
                }
            }
            _EffectNodeList.Clear();

            string tempOutput = _CartoonNode._Output;
            // Each non-state node in between is started with the running output and then followed
            // along its "none" connection. The last output becomes the input of the target state.
            while (connect._CartoonConnectNode != null && !connect._CartoonConnectNode.IsState())
            {
                connect._CartoonConnectNode.Start(tempOutput);
                tempOutput = connect._CartoonConnectNode._Output;
                connect = connect._CartoonConnectNode._ConnectList["none"];
            }
            // If the chain does not end on a state instance, nothing switches, but the effect list
            // has already been emptied.
            CartoonStatusInstance_bw next = _ParentTree.GetAnimInsByAnimNode(connect._CartoonConnectNode) as CartoonStatusInstance_bw;
            if (next != null)
            {
                _NextTriggerStart = null;
                _ParentTree._CurrState = next;
                // The connection's cross-fade time is set on the next state before its Start reads
                // it.
                next._ChangeColorTime = connect._ChangeColorTime;
                next.Start(tempOutput);
            }
        }
        else if (connect._CartoonConnectNode != null)
        {
            // Update later replays this message with force once the clip ends, passing
            // animationStart on as the tree's start trigger.
            _LateMsg = strMessage;
            _NextTriggerStart = animationStart;
        }
    }

    public void Pause(float fTime)
    {
        // Pause and resume act by the clip name chosen in Start.
        _ParentTree._Animation.Pause(_CurrCartoonStr);
    }

    public void UnPause()
    {
        _ParentTree._Animation.Resume(_CurrCartoonStr);
    }
}
