/*
 * Keeps the music, sound-effect and visible-role sliders and the two mute checkboxes in step with
 * PlayerPrefs and the game. Start loads the saved values and applies them to the controls, the
 * background music and Game. After that, each slider or checkbox callback saves its value to
 * PlayerPrefs and applies it at once. The checkboxes gate the sliders: while a mute flag is 1, the
 * matching volume callback returns early.
 */
using UnityEngine;

public class appSliderMgr : MonoBehaviour
{

    public UISlider m_musicSlider;
    public UISlider m_soundEffectSlider;
    public UISlider m_roleSlider;

    private float m_musicVolume;
    private float m_soundVolume;
    private float m_roleCount;

    public UICheckbox m_musicCheck;
    public UICheckbox m_soundCheck;

    private MusicChoose_bw m_backMusic = null;

    public UILabel m_musicVolTxt;
    public UILabel m_soundVolTxt;
    public UILabel m_rolesTxt;

    private int m_closeMusic = 1;  //屏蔽音效
    private int m_closeSound = 1;  //屏蔽声效

    /// <summary>
    /// Blocks callbacks that arrive before Start: OnEnable sets it true while m_backMusic has not
    /// been looked up, and Start clears it. The role and checkbox handlers return while it is set.
    /// </summary>
    public bool m_bInit = true;



    // Use this for initialization
    void Start()
    {
        m_bInit = false;
        // Start needs an object named MusicGameObject carrying MusicChoose_bw in the scene.
        m_backMusic = GameObject.Find("MusicGameObject").GetComponent<MusicChoose_bw>();
        m_musicVolume = PlayerPrefs.GetFloat("musicVolume", 1.0f);
        m_soundVolume = PlayerPrefs.GetFloat("soundVolume", 1.0f);
        m_roleCount = PlayerPrefs.GetFloat("roleCount", 1.0f);

        // The mute flags default to 0, not muted, when nothing is saved.
        m_closeMusic = PlayerPrefs.GetInt("closeMusic", 0);
        m_closeSound = PlayerPrefs.GetInt("closeSound", 0);

        m_roleSlider.sliderValue = m_roleCount;

        m_musicCheck.isChecked = (m_closeMusic == 1 ? true : false);
        m_musicSlider.visible = !m_musicCheck.isChecked;

        EnableMusicSlider(!m_musicCheck.isChecked);

        m_soundCheck.isChecked = (m_closeSound == 1 ? true : false);
        m_soundEffectSlider.visible = !m_soundCheck.isChecked;
        m_soundEffectSlider.sliderValue = m_soundVolume;
        Singleton<Game>.Instance.SoundEffectVolume = m_soundVolume;

        // Labels show volume on a 0 to 10 scale by truncation; for example, 0.75 shows (7).
        m_soundVolTxt.text = "(" + ((int)(m_soundVolume * 10)).ToString() + ")";


    }

    private void Awake()
    {
       
    }

    void OnEnable()
    {
        m_bInit = m_backMusic == null;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnRoleCountChange(float data)
    {
        if (m_bInit)
        {
            return;
        }

        // The label is computed before the cap. With a maximum of 20, data 0.5 shows (10) and sets
        // _VisibleRoleNum to 10. At 0.97 or more, the saved value becomes 0.97 and the label reads
        // (20), while _VisibleRoleNum becomes (int)19.4 = 19.
        m_rolesTxt.text = "(" + ((int)(data * GamePlayerConfig_bw.MaxRoleNumInHall)).ToString() + ")";
        if (data >= 0.97f)
        {
            data = 0.97f;
            m_rolesTxt.text = string.Format("({0:d})",GamePlayerConfig_bw.MaxRoleNumInHall);
        }
        m_roleCount = data;
        Game._VisibleRoleNum = (int)(m_roleCount * GamePlayerConfig_bw.MaxRoleNumInHall);
        PlayerPrefs.SetFloat("roleCount", data);
        Game.MonitorCityEnterNotify_bw();
    }

    private void EnableMusicSlider(bool b)
    {
        m_musicSlider.visible = b;
        if (b)
        {
            m_musicSlider.sliderValue = m_musicVolume;
            m_backMusic.SetVolume(m_musicVolume);
           
            m_musicVolTxt.text = "(" + ((int)(m_musicVolume * 10)).ToString() + ")";
        }
        else
        {
            m_musicVolTxt.text = "(0)";
            m_musicSlider.sliderValue = 0.0f;
            m_backMusic.SetVolume(0f);
        }
    }

    private void EnableSoundEffectSlider(bool b)
    {
        m_soundEffectSlider.visible = b;
        if (b)
        {
            m_soundEffectSlider.sliderValue = m_soundVolume;
            Singleton<Game>.Instance.SoundEffectVolume = m_soundVolume;
            m_soundVolTxt.text = "(" + ((int)(m_soundVolume * 10)).ToString() + ")";
        }
        else
        {
            m_soundEffectSlider.sliderValue = 0.0f;
            Singleton<Game>.Instance.SoundEffectVolume = 0;
            // Disabling sound also saves 0 as soundVolume, so the next Start loads 0, while
            // m_soundVolume keeps the old level for this session. Music keeps its saved level when
            // muted.
            PlayerPrefs.SetFloat("soundVolume",0.0f);
            m_soundVolTxt.text = "(0)";
           
        }
    }
    public void OnMusicChange(float data)
    {
        // OnCheckMusic sets m_closeMusic before calling EnableMusicSlider, so any change the
        // zeroed slider reports back is ignored rather than saved as 0.
        if (m_closeMusic == 1)
        {
            return;
        }

        if (data >= 1.0f)
        {
            data = 1.0f;
        }

        m_musicVolume = data;
        PlayerPrefs.SetFloat("musicVolume", data);
        if (m_backMusic)
        {
            m_backMusic.SetVolume(data);
        }
        m_musicVolTxt.text = "(" + ((int)(data * 10)).ToString() + ")";
    }  

    public void OnSoundEffectChange(float data)
    {
        if (m_closeSound == 1)
        {
            return;
        }

        m_soundVolTxt.text = "(" + ((int)(data * 10)).ToString() + ")";

        if (data >= 1.0f)
        {
            data = 1.0f;
        }
        m_soundVolume = data;
        PlayerPrefs.SetFloat("soundVolume", data);
        Singleton<Game>.Instance.SoundEffectVolume = data;
    }

    public void OnCheckMusic(bool check)
    {
        if (m_bInit)
        {
            return;
        }

        // The mute flag is saved as 1 or 0, and the background music is told "Off" or "On" to
        // match.
        m_closeMusic = check ? 1 : 0;
        PlayerPrefs.SetInt("closeMusic", m_closeMusic);
        EnableMusicSlider(!check);
        Game.MonitorBGMusic_bw(check ? "Off" : "On");
    }
      
    public void OnCheckSoundEffect(bool check)
    {
        if (m_bInit)
        {
            return;
        }

        m_closeSound = check ? 1 : 0;
        PlayerPrefs.SetInt("closeSound", m_closeSound);

        EnableSoundEffectSlider(!check);
    }

   
}
