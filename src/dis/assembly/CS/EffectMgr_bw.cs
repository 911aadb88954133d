/*
 * Plays one-off sprite-animation effects with sound. An effect id is resolved through BattleMgr_bw
 * to a record giving clip name, play time and render mode. On first use the clip is loaded from a
 * downloaded asset bundle; the object is then placed, flipped and played. Update counts elapsed
 * time up to the total and then calls Stop_bw, which hides the effect and fires the optional end
 * callback once. Loaded clip names are cached in `_clipNameList`, and animation events trigger
 * AudioHandle_bw, which plays sounds with a per-play cap.
 */
using System;
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;

/**
 * 	EffectMgr
 * 
 */

/// <summary>
/// Effect mgr.
/// </summary>
public class EffectMgr_bw : BaseBattleMgr_bw
{
	public delegate void EffectPlayEndHandle( );
	
	/// <summary>
	/// Set only by the overload that takes a handler; Stop_bw calls it once and clears it.
	/// </summary>
	private EffectPlayEndHandle _effectPlayEndHandle;

	/// <summary>
	/// The effect poj.
	/// </summary>
	private EffectPojo_bw _effectPojo;
	
	/// <summary>
	/// A localScale x of -1 mirrors the sprite horizontally.
	/// </summary>
	private Vector2 _leftVector = new Vector2(-1, 1);
	private Vector2 _rightVector = new Vector2(1, 1);
	private string _animationName;
	private SpriteAnimationState _animationState;
	private float _animationCurrentTime;
	private float _animationTotalTime;
	/// <summary>
	/// Names of clips already added to `_spriteAnimation`, checked so that replays skip loading.
	/// </summary>
	private List<string> _clipNameList;
	private AudioSource _audioSource;
	/// <summary>
	/// Sounds played since the current Play started; reset to 0 on each play.
	/// </summary>
	private int _audioCount;
	
	/// <summary>
	/// Destorys all_bw.
	/// </summary>
	public void DestoryAll_bw()
	{
		if (_clipNameList != null)
		{
			for (int i = 0; i < _clipNameList.Count; i++)
			{
				_clipNameList[i] = null;
			}
			_clipNameList.Clear();
			_clipNameList = null;
		}
		
		if (_spriteAnimation != null)
		{
			_spriteAnimation.Clear();
			_spriteAnimation = null;
		}
		
		Destroy(gameObject);
	}
	
	private void Update()
	{
		if (Working)
		{
			// The effect ends once the counted time reaches `_animationTotalTime`, which is the
			// record's play time or the clip's own length.
			_animationCurrentTime += Time.smoothDeltaTime;
			if(_animationCurrentTime >= _animationTotalTime)
			{
				_spriteAnimation.Stop();
				
				Stop_bw();
			}
		}
	}
	
	public bool LoadAsset_bw(int id)
	{
		// Ids of 0 or less, and ids with no record, return false without loading anything.
		if (id > 0)
		{
			if (_battleMgr == null)
			{
				_battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
			}
			EffectPojo_bw effectPojo = _battleMgr.GetEffectPoById_bw(id);

			if(effectPojo != null)
			{
				return LoadAsset_bw(effectPojo.Name);                                      
			}
		}

		return false;
	}
	
	private void Start()
	{
		base.Start();
		_animationCurrentTime = 0;
		if (_audioSource == null)
		{
			_audioSource = GetComponent<AudioSource>();
		}
		
		// The volume is read from PlayerPrefs (default 1) into Game's shared setting on every
		// effect start. The source is muted when "Music_Effect" is "Off".
		Singleton<Game>.Instance.SoundEffectVolume = PlayerPrefs.GetFloat("soundVolume", 1.0f);
		_audioSource.volume = Singleton<Game>.Instance.SoundEffectVolume;
		string effectState = PlayerPrefs.GetString("Music_Effect");
		if (!string.IsNullOrEmpty(effectState) && effectState.Equals("Off"))
		{
			_audioSource.mute = true;
		}
	}
	
	public void SetDirection_bw(int dir)
	{
		// Positive dir faces right; zero or negative faces left.
		if (dir > 0)
		{
			_spriteRender.localScale = _rightVector;
		}
		else
		{
			_spriteRender.localScale = _leftVector;
		}
	}
	
	public void PlayEffectAnimation_bw(int e,int d,float x,float y)
	{
		if (e > 0)
		{
			_ifWorking = true;
			if (_battleMgr == null)
			{
				_battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
			}
			
			// The record is fetched again only when the id differs from the cached one.
			if(_effectPojo == null || _effectPojo.Id != e)
			{
				_effectPojo = _battleMgr.GetEffectPoById_bw(e);	
			}
			
			if(_effectPojo != null)
			{
				PlayEffectAnimation_bw(_effectPojo.Name,_effectPojo.PlayTime,_effectPojo.Drawing,d,x,y);
			}
		}
	}
	
	/// <summary>
	/// Plaies the effect animation_bw.
	/// </summary>
	/// <param name="e">The effect id.</param>
	/// <param name="d">Direction.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public void PlayEffectAnimation_bw(int e, int d, float x, float y, EffectPlayEndHandle playEndHandle)
	{
		if (e > 0)
		{
			_ifWorking = true;
			if (_battleMgr == null)
			{
				_battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
			}

			if(_effectPojo == null || _effectPojo.Id != e)
			{
				_effectPojo = _battleMgr.GetEffectPoById_bw(e);	
			}
			
			if(_effectPojo != null)
			{
				// Any pending handler is replaced without being called.
				_effectPlayEndHandle = playEndHandle;
				PlayEffectAnimation_bw(_effectPojo.Name,_effectPojo.PlayTime,_effectPojo.Drawing,d,x,y);
			}
		}
	}

	/// <summary>
	/// Loads the asset_bw.
	/// </summary>
	/// <returns><c>true</c>, if asset_bw was loaded, <c>false</c> otherwise.</returns>
	/// <param name="a">The asset name.</param>
	public bool LoadAsset_bw(string a)
	{
		if (a != null && !a.Equals(string.Empty))
		{
			if (_spriteAnimation == null)
			{
				_spriteAnimation = GetComponent<SpriteAnimation>();
			}

			// The name maps to a download path. A bundle result that is not a SpriteAnimationClip
			// becomes null, so the method returns false.
			string downLoadFilePath = BundleDownLoadControl.GetDownLoadAssetPath(a);

			SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(downLoadFilePath, string.Empty, true, typeof(UnityEngine.Object), false) as SpriteAnimationClip;
			if (clip != null)
			{
				// The clip is registered under its asset name so that Play(n) can find it.
				_spriteAnimation.AddClip(clip, a);//可以理解为SpriteAnimation.Clip
				if (_clipNameList == null)
				{
					_clipNameList = new List<string>();
				}
				_clipNameList.Add(a);
				return true;
			}
		}

		return false;
	}
	
	private void AudioHandle_bw(SpriteAnimationEvent e)
	{
		AudioClip audioClip;
		
		if(_audioSource == null)
		{
			_audioSource = GetComponent<AudioSource>();  
		}

		if(_audioSource != null)
		{
			_audioSource.volume = Singleton<Game>.Instance.SoundEffectVolume;
			int count = e.intParameter;
			// A positive intParameter caps the sounds per play; e.g. with 2, a third event is
			// ignored until the next play resets `_audioCount`. A value of 0 or less means no cap.
			if (count > 0 && _audioCount >= count)
			{
				return;
			}

			audioClip = e.objectReferenceParameter as AudioClip;
			
			if(audioClip != null)
			{
				if (Game._HasLoadedAudioClip)
				{
					// Once Game has loaded its clips, a clip of the same name is preferred,
					// falling back to the event's own clip.
					AudioClip clip = Game.GainAudioClip_bw(audioClip.name);
					if(clip == null)
					{
						clip = audioClip;
					}
					_audioSource.PlayOneShot(clip);
				}
				else
				{
					_audioSource.PlayOneShot(audioClip);
				}
				
				_audioCount++;
			}
		}
	}
	
	/// <summary>
	/// 播放特效动画
	/// </summary>
	/// <param name="n">name</param>
	/// <param name="t">time</param>
	/// <param name="d">direction</param>
	/// <param name="x">new Vector3(x,y,0)</param>
	/// <param name="y">new Vector3(x,y,0)</param>
	/// <param name="r">render mode</param>
	public void PlayEffectAnimation_bw(string n, float t, int r, int d, float x, float y)
	{
		if (n != null && !n.Equals(string.Empty))
		{
			Working = true;
			Visible = true;
			// `visible` stays false unless the clip is found and starts, so a failed load leaves
			// it unset.
			visible = false;
			
			bool isLoaded = true;

			// Cached names keep `isLoaded` true without reloading.
			if (_clipNameList == null || !_clipNameList.Contains(n))
			{
				isLoaded = LoadAsset_bw(n);
			}
			if (isLoaded)
			{
				Vector3 position = transform.position;
				position.x = x;
				position.y = y;
				transform.position = position;
				if (_spriteAnimation == null)
				{
					_spriteAnimation = GetComponent<SpriteAnimation>();
				}
				if (_spriteRender == null)
				{
					_spriteRender = GetComponent<SpriteRenderer>();
				}
				
				if (_spriteAnimation != null)
				{
					// r 0 selects additive and 1 alpha blend; any other value keeps the current
					// render mode.
					switch(r)
					{
					case 0:
						_spriteRender.renderMode = RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._Additive;
						break;
					case 1:
						_spriteRender.renderMode = RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend;
						break;
					} 
					// StopAll before Play restarts the effect from the beginning even when the
					// same clip is running.
					_spriteAnimation.StopAll();
					_spriteAnimation.Play(n);
					_audioCount = 0;
					visible = true;
					
					_animationCurrentTime = 0;
					
					SetDirection_bw(d);
					
					_animationTotalTime = t;
					
					// The animation state is looked up only when the clip name changes.
					if(_animationName != n)
					{
						_animationName = n;
						_animationState = _spriteAnimation[_animationName];
					}
					// A time of 0 or less means the clip's own length is used; e.g. t = 0 with a
					// 1.2 s clip stops after 1.2 s.
					if(_animationTotalTime <= 0)
					{
						_animationTotalTime = _animationState.length;
					}
				}
			}
		}
	}

	public void Stop_bw()
	{
		if (_spriteAnimation != null)
		{
			_spriteAnimation.Stop();
		}
		if (_effectPlayEndHandle != null)
		{
			_effectPlayEndHandle();
			// Cleared after the call, so each handler fires at most once.
			_effectPlayEndHandle = null;
		}
		Visible = false;
		Working = false;
	}
	
	public void SetDepth_bw(int d)
	{
		if (_spriteRender == null)
		{
			// The renderer is fetched lazily, so depth can be set before any play.
			_spriteRender = GetComponent<SpriteRenderer>();
		}
		_spriteRender.depth = d;
	}
}
