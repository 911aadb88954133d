/*
 * Sends background music requests to the BackSoundMgr_bw component on the scene object named
 * BackGroundMusic. Start looks that component up and applies the saved musicVolume preference, or
 * zero when closeMusic is 1. It then plays the looping default clip, but only if PlayInStart is
 * set. Win and fail music load by path and play once, falling back to the Inspector clip when
 * loading returns null.
 */
using UnityEngine;

public class MusicChoose_bw : MonoBehaviour
{
    public AudioClip WinClip;
    public AudioClip FailClip;
    public bool PlayInStart;

    private BackSoundMgr_bw m_BackMusic;
    private string strWinMusic = "Music/back/shengli";
    private string strFailMusic = "Music/back/shibai";
    public string BackClipStr = "Music/back/zhucheng2";

    // Use this for initialization
    void Start()
    {
        GameObject go = GameObject.Find("BackGroundMusic");
        if (go != null)
        {
            m_BackMusic = go.GetComponent<BackSoundMgr_bw>();
        }
        SetVolume(PlayerPrefs.GetFloat("musicVolume", 1f));
        if (PlayerPrefs.GetInt("closeMusic", 0) == 1)
        {
            SetVolume(0f);
        }

        if (PlayInStart)
        {
            PlayDefaultMusic();
        }
    }

    void PlayDefaultMusic()
    {
        AudioClip backClip = Global.Instance.BundleManagerN.LoadMusic(BackClipStr);
        if (backClip != null)
        {
            Play(backClip, true);
        }
    }

    /// <summary>
    /// 胜利音乐
    /// </summary>
    public void PlayWinMusic()
    {
        AudioClip winCilp = Global.Instance.BundleManagerN.LoadMusic(strWinMusic);
        if (winCilp != null)
        {
            WinClip = winCilp;
        }
        // If both the loaded clip and the Inspector WinClip are null, null is still passed to the
        // sound manager.
        Play(WinClip, false);
    }

    public void PlayFailMusic()
    {
        AudioClip failCilp = Global.Instance.BundleManagerN.LoadMusic(strFailMusic);
        if (failCilp != null)
        {
            FailClip = failCilp;
        }

        Play(FailClip, false);
    }

    public void Play(AudioClip clip, bool loop)
    {
        // The lookup in Start may have found nothing, or Play may run before Start, so it is tried
        // again; without a manager the request is dropped.
        if (m_BackMusic == null)
        {
            GameObject go = GameObject.Find("BackGroundMusic");
            if (go != null)
            {
                m_BackMusic = go.GetComponent<BackSoundMgr_bw>();
            }
        }
        if (m_BackMusic != null)
        {
            m_BackMusic.PlaySound_bw(clip, loop);
        }

    }

    /// <summary>
    /// Has no effect until the manager is found, so a volume set earlier is lost.
    /// </summary>
    public void SetVolume(float v)
    {
        if (m_BackMusic != null)
        {
            m_BackMusic._SoundVolume = v;
        }
    }

    public void Stop()
    {
        if (m_BackMusic != null)
        {
            m_BackMusic.StopSound_bw();
        }
    }
}
