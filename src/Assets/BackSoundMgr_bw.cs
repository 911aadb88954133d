/*
 * Plays one background music clip through an AudioSource that Start adds, together with an
 * AudioListener, to an object kept across scene loads. PlaySound_bw starts a clip or swaps to a
 * different one. Update copies _SoundVolume to the source each frame and restarts a stopped
 * looping clip. The mute state follows the "On"/"Off" strings raised by Game.Instance.BGMusicEvt
 * between Start and OnDestroy. GameDataLoaderConfig_bw.ResLoaderFlag picks the restart path: with
 * 1 the source loops by itself, otherwise Update replays the clip and, after the first replay,
 * reloads it by name.
 */
using UnityEngine;


public class BackSoundMgr_bw : MonoBehaviour {
	
	// BGM .
    private bool _bLoop = false;//是否循坏播放音乐
    private bool _bPlayOnce = false;//添加for 音频资源加载 问题
	private bool _MusicInit=false;
    private bool _bFirstPlay = true;
    private AudioSource _SoundRes;
    public AudioClip _SoundClip;
	public float _SoundVolume=0.5f;
	private BackSoundMgr_bw _Instance;
	
    void SoundStateChanged_bw(string state)
    {
        if (!string.IsNullOrEmpty(state))
        {

            if (state.Equals("On"))
            {
				 _SoundRes.mute = false;
            }
            if (state.Equals("Off"))
            {
                _SoundRes.mute = true;
            }
        }
    }
    void OnDestroy()
    {
        Game.Instance.BGMusicEvt -= SoundStateChanged_bw;
    }

    public void StopSound_bw() {
        if (_SoundRes != null)
        {
            _SoundRes.clip = null;
            _SoundRes.Stop();
        }
       
        _SoundClip = null;
    }

    public void PlaySound_bw(AudioClip clip, bool loop)//播放背景音效
    {
        if (clip == null)
        {
            _SoundRes.Stop();
            _SoundClip = null;
            _SoundRes.clip = null;
            return;
        }
        if (_SoundClip == null)
        {
            _SoundClip = clip;
            _SoundRes.clip = _SoundClip;
            if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
                _SoundRes.loop = loop;
			_bLoop = loop;
			_bPlayOnce=false; // 添加for 音频资源加载 问题
            _SoundRes.Play();
        }
        else
        {
            // The same name while still playing leaves playback untouched; a different name or a
            // stopped source replaces the clip and resets _bFirstPlay so Update may start it.
            if (clip.name != _SoundClip.name  ||  !_SoundRes.isPlaying)
            {
                _SoundRes.Stop();
                _SoundRes.clip = null;
                _SoundClip = null;
                _SoundClip = clip;
                _SoundRes.clip = _SoundClip;
                if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
                       _SoundRes.loop = loop;
				_bLoop = loop;
				_bPlayOnce=false; // 添加for 音频资源加载 问题
				_bFirstPlay = true;

            }
            

        }
        // With flag 1 both branches start playback here. Otherwise a swapped-in clip is left to
        // Update, which starts it only when _bLoop is set and the clip reports isReadyToPlay.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1 && !_SoundRes.isPlaying)
            _SoundRes.Play();
    }
    void Start()
    {
 		GameObject.DontDestroyOnLoad(this.gameObject);
        _SoundRes = gameObject.AddComponent<AudioSource>();
		_SoundRes.volume=_SoundVolume;
		gameObject.AddComponent<AudioListener>();
		Game.Instance.BGMusicEvt += SoundStateChanged_bw;

    }

    void Awake()
    {
        _Instance = this;
	}

    public BackSoundMgr_bw Instance
    {
        get
        {
            return _Instance;
        }
    }
    
    
    void Update()
    { 

        _SoundRes.volume=_SoundVolume;
        if (_SoundClip == null)
            return;
       // Playback has ended, or not started, on a looping clip whose data is ready; _SoundRes.clip
       // is read here whenever _SoundClip is non-null.
       if (!_SoundRes.isPlaying && _SoundRes.clip.isReadyToPlay && _bLoop)
        {
			if(GameDataLoaderConfig_bw.ResLoaderFlag!=1)
            {
                if (_bFirstPlay)
                {
                    _SoundRes.Play();
                    _bFirstPlay = false;
                }
                else
                {
                    _SoundClip = Global.Instance.BundleManagerN.LoadMusic(_SoundClip.name); 
                    PlaySound_bw(_SoundClip, true);
                }
                

			}
			else if(_bFirstPlay)
			{
				PlaySound_bw(_SoundClip, true);
				_bFirstPlay = false;
			}
        }
    }

}
