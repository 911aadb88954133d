/*
 * Base component for battle actors. It holds the session id, attack target and player data, and
 * looks up sibling components when first needed: the sprite renderer, sprite animation and action
 * manager. Start resolves all three and applies the renderer, so an object without a sprite
 * renderer fails there. Two visibility properties share the renderer: Visible also activates or
 * deactivates the game object, while visible re-applies the renderer when it is shown.
 */
using System;
using UnityEngine;
using EasyMotion2D;

public class BaseMgr_bw : MonoBehaviour {

	protected SpriteAnimation _spriteAnimation;
	protected EasyMotion2D.SpriteRenderer _spriteRender;
	public long _sessionId;
	protected bool _ifSendMsg;
    protected bool _ifWorking;
	private int _attackTarget;
    /// <summary>
    /// Built on first use of SetSplitChars_bw as a single ';' separator.
    /// </summary>
    private char[] _spliteChars;
    protected ActionMgr_bw _actionMgrField;
    protected PlayerPojo_bw _playerPojo;

    [SerializeField]
    private bool _ifTownScene;

    public PlayerPojo_bw PlayerPojo
    {
        get
        {
            return _playerPojo;
        }
        set
        {
            _playerPojo = value;
        }
    }

	public EasyMotion2D.SpriteRenderer SpriteRender {
		get {
			if(_spriteRender == null)
			{
				_spriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
			}
			return _spriteRender;
		}
		set {
			_spriteRender = value;
		}
	}
	
	public long SessionId {
		get {
			return _sessionId;
		}
		set {
			_sessionId = value;
		}
	}
	
	public bool IfSendMessage {
		get {
			return _ifSendMsg;
		}
		set {
			_ifSendMsg = value;
		}
	}

    /// <summary>
    /// Splits on ';' and parses each piece as an int. Empty pieces stay 0, so "3;;5" gives [3, 0,
    /// 5]. Null input gives null, and a non-numeric piece makes int.Parse throw.
    /// </summary>
    public int[] SetSplitChars_bw(string v)
    {
        if (_spliteChars == null)
        {
            _spliteChars = new char[1];
            _spliteChars[0] = ';';
        }
        if (v != null)
        {
            string[] s = v.Split(_spliteChars);
            if (s != null && s.Length > 0)
            {
                int[] result = new int[s.Length];
                for (int i = 0; i < s.Length; i ++)
                {
                    string st = s[i];
                    if(st != null && st != string.Empty)
                    {
                        result[i] = int.Parse(st);
                    }
                }
                return result;
            }
        }
        return null;
    }

    public bool Working
    {
        get
        {
            return _ifWorking;
        }
        set
        {
            _ifWorking = value;
        }
    }
	
	public bool Visible {
		get {
            if (SpriteRender == null)
            {
                SpriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
            }
			return SpriteRender.visible;
		}
		set {
            if (SpriteRender == null)
            {
                SpriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
            }
			SpriteRender.visible = value;
			// Hiding deactivates the whole game object, which stops its scripts from updating.
			// Showing restores alpha to 255, so a faded actor appears fully opaque.
			gameObject.active = value;
			if (value)
			{
				SpriteRender.color.a = 255;
			}
		}
	}
	
	// Use this for initialization
	public void Start () {
		{
			if(_spriteAnimation == null)
			{
				_spriteAnimation = GetComponent<SpriteAnimation>();
			}
			if(_spriteRender == null)
			{
				_spriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
			}
            if (_actionMgrField == null)
            {
                _actionMgrField = GetComponent<ActionMgr_bw>();
            }
			_spriteRender.Apply();
		}
	}

    /**
     * 为了兼容旧版本提供的相关操作。
     */
    public ActionMgr_bw _actionMgr
    {

        // Fetched from the same game object on first access and cached in _actionMgrField, which
        // Start also fills.
        get {
            if (_actionMgrField == null)
            {
                _actionMgrField = GetComponent<ActionMgr_bw>();
            }
            return _actionMgrField;
        }
    }

	public int Target {
		get {
			return _attackTarget;
		}
		set {
			_attackTarget = value;
		}
	}

	public bool visible 
	{
		get {
            if (SpriteRender == null)
            {
                SpriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
            }
			return SpriteRender.visible;
		}
		set {
            if (SpriteRender == null)
            {
                SpriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
            }
			SpriteRender.visible = value;
			// Unlike Visible, this leaves the game object active, and calls Apply after restoring
			// alpha so the change is drawn.
			if (value)
			{
				SpriteRender.color.a = 255;
				SpriteRender.Apply();
			}
		}
	}

    /// <summary>
    /// Backed by a serialized field, so it can also be set in the inspector.
    /// </summary>
    public bool TownScene
    {
        get
        {
            return _ifTownScene;
        }
        set
        {
            _ifTownScene = value;
        }
    }
}
