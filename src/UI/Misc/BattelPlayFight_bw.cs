/*
 * Plays a four-step fight intro of sprites and sounds, then removes itself. After Play_bw starts,
 * it waits 500 ms of server time and shows step 1. Each step scales its sprite down to normal size
 * while a sound plays. When a tween finishes, the same 500 ms wait re-arms before the next step.
 * After step 4 it hides, calls the end callback once and destroys its GameObject.
 */
using UnityEngine;
using EasyMotion2D;

public class BattelPlayFight_bw : MonoBehaviour 
{
	public delegate void PlayEndHandler();
	
	public Sprite        _fightSprite;
	public Sprite        _fight1Sprite;
	public Sprite        _fight2Sprite;
	public Sprite        _fight3Sprite;

	public AudioClip	 _fightAudio;
	public AudioClip	 _fight1Audio;
	public AudioClip	 _fight2Audio;
	public AudioClip	 _fight3Audio;
	
	/// <summary>
	/// The getter reports the text renderer's visibility; the setter toggles the whole object and
	/// the renderer together.
	/// </summary>
	public bool Visible
	{
		get
		{
			if( _fightTextRender != null )
			{
				return _fightTextRender.visible;
			}
			return false;
		}
		set
		{
			gameObject.SetActiveRecursively( value );
			if( _fightTextRender != null )
			{
				_fightTextRender.visible = value;
			}
		}
	}
	
	private PlayEndHandler _playEndHandler;
	
	/// <summary>
	/// -1 before playing, 0 once started, then 1 to 4 for the step currently shown.
	/// </summary>
	private int _status = -1;
	
	public Camera2D _camera2D;
	
	private AudioSource _audioSource;
	
	
	private BitmapFontTextRenderer _fightTextRender;
	
	private long _currentTime;
	
	/// <summary>
	/// Milliseconds between steps, compared against Game.GainServerTimeInMills_bw.
	/// </summary>
	private long _waitTime = 500;
	
	private bool _ifWaiting;
	
	/// <summary>
	/// Places the intro 50 units above and 20 units left of the Camera2D position.
	/// </summary>
	private void SetPosition_bw()
	{
		if( _camera2D == null )
		{
			_camera2D = GameObject.Find("Camera2D").GetComponent< Camera2D >();
		}
		
		if( _camera2D != null )
		{
			Vector3 pos = _camera2D.transform.position;
			pos.y += 50;
			pos.x -= 20;
			transform.position = pos;
		}
	}
	
	/// <summary>
	/// Stores the callback, clears the text and starts the first 500 ms wait at status 0.
	/// </summary>
	public void Play_bw( PlayEndHandler endHandler )
	{
		SetPosition_bw();		
		
		_playEndHandler = endHandler;
		
		if( _fightTextRender == null )
		{
			_fightTextRender = GetComponent< BitmapFontTextRenderer >();
		}
		
		if( _fightTextRender != null )
		{
			_fightTextRender.text = string.Empty;
		}
		
		_status = 0;
		_currentTime = Game.GainServerTimeInMills_bw();
		_ifWaiting = true;
		
		if( Visible == false )
		{
			Visible = true;
		}
	}


	
	// Use this for initialization
	void Awake () 
	{
		_fightTextRender = GetComponent< BitmapFontTextRenderer >();

		_camera2D = GameObject.Find("Camera2D").GetComponent< Camera2D >();
		
		_audioSource = GetComponent< AudioSource >();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( _ifWaiting )
		{
			// A wait started at 10000 ms fires its next step at 10500 ms or later.
			if( Game.GainServerTimeInMills_bw() - _currentTime >= _waitTime )
			{
				PlayNextFight_bw();
				// Clearing the flag allows one step per wait; FightPlayEndHandler sets it again
				// when the step's tween ends.
				_ifWaiting = false;
			}
		}
	}

	/// <summary>
	/// Shows one step. Without a text renderer nothing is shown and no tween starts, so no further
	/// step is triggered.
	/// </summary>
	private void Play_bw( int state )
	{
		if( _fightTextRender != null )
		{
			_status = state;
			if( Visible == false )
			{
				Visible = true;
			}
			
			TweenScale twain = TweenScale.Begin( gameObject, 0.3f, Vector3.one );
			twain.method = UITweener.Method.Acceler;
			twain.eventReceiver = this.gameObject;
			// This message name must match FightPlayEndHandler, which arms the wait for the next
			// step.
			twain.callWhenFinished = "FightPlayEndHandler";
			
			_fightTextRender.text = string.Empty;
			_fightTextRender.Clear();
			if( state == 1 )
			{
				// Steps 1 to 3 shrink from 4 times size to normal over 0.3 s; the final step
				// starts at 12 times size.
				twain.from = new Vector3( 4, 4, 4 );
				_fightTextRender.AttachSprite( _fight1Sprite );
			}
			else if( state == 2 )
			{
				twain.from = new Vector3( 4, 4, 4 );
				_fightTextRender.AttachSprite( _fight2Sprite );
			}
			else if( state == 3 )
			{
				twain.from = new Vector3( 4, 4, 4 );
				_fightTextRender.AttachSprite( _fight3Sprite );
			}
			else if( state == 4 )
			{
				twain.from = new Vector3( 12, 12, 12 );
				_fightTextRender.AttachSprite( _fightSprite );
			}
			
			//播放音频
			PlayAudioClip_bw( state );
		}
	}
	
	private void PlayNextFight_bw()
	{
		if( _status == 0 )
		{
			Play_bw( 1 );
		}
		else if( _status == 1 )
		{
			Play_bw( 2 );
		}
		else if( _status == 2 )
		{
			Play_bw( 3 );
		}
		else if( _status == 3 )
		{
			Play_bw( 4 );
		}
		else if( _status == 4 )
		{
			// Reached after step 4's tween and wait have finished.
			Visible = false;
			
			if( _playEndHandler != null )
			{
				_playEndHandler();
				_playEndHandler = null;
			}
			
			//清理对象
			_fight1Audio	= null;
			_fight2Audio	= null;
			_fight3Audio	= null;
			_fightAudio		= null;
			Destroy( gameObject );
		}
	}
	
	private void PlayAudioClip_bw( int state )
	{
		if( _audioSource != null )
		{
			// A "Music_Effect" preference of "Off" mutes the source before any clip plays.
			string music = PlayerPrefs.GetString("Music_Effect");
			if(!string.IsNullOrEmpty(music))
			{
				if(music.Equals("Off"))
				{
					_audioSource.mute = true;
				}
			}
			if( state == 1 )
			{
				if( _fight1Audio != null )
				{
					_audioSource.PlayOneShot(_fight1Audio);
				}
			}
			else if( state == 2 )
			{
				if( _fight2Audio != null )
				{
					_audioSource.PlayOneShot(_fight2Audio);
				}
			}
			else if( state == 3 )
			{
				if( _fight3Audio != null )
				{
					_audioSource.PlayOneShot(_fight3Audio);
				}
			}
			else if( state == 4 )
			{
				if( _fightAudio != null )
				{
					_audioSource.PlayOneShot(_fightAudio);
				}
			}
		}
	}
	
	/// <summary>
	/// Tween-finished callback that starts the next 500 ms wait.
	/// </summary>
	private void FightPlayEndHandler()
	{
		_currentTime = Game.GainServerTimeInMills_bw();
		_ifWaiting = true;
	}
}
