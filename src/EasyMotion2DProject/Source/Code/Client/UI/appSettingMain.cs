/*
 * E_DefaultSet holds the default values for the settings screen. appSettingMain handles that
 * screen's button messages: toggling shake, restoring defaults through appSliderMgr,
 * platform-specific registration, and opening a discussion page.
 */
using UnityEngine;

public static class E_DefaultSet
{
    public static int isShake = 1;
    public static float roleCount = 1.0f;
    public static float soundVolume = 1.0f;
    public static float musicVolume = 1.0f;

    public static bool isSoundCheck = false;
    public static bool isMusicCheck = false;
}
// 设置
public class appSettingMain : MonoBehaviour
{
    public int _ShakeStatus;
    public SettingButtonMgr m_setBtnMgr;
    public UIImageButton m_btnMsgSet;
    public appSliderMgr m_sliderMgr;

    private void OnEnableShake()
    {
        // Any nonzero status becomes 0 and 0 becomes 1; the label then shows text 9012 for 0 and
        // 9013 otherwise.
        int b = (0 == Game._ShakeStatus ? 1 : 0);
        Game._ShakeStatus = b;

        if (Game._ShakeStatus == 0)
        {
            m_setBtnMgr.SetShakeLabel(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9012));
        }
        else
        {
            m_setBtnMgr.SetShakeLabel(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9013));
        }
    }

    private void OnDefaultSet()
    {
        // When no slider manager is assigned, nothing is reset, shake included.
        if (m_sliderMgr)
        {
            Game._ShakeStatus = E_DefaultSet.isShake;
            m_sliderMgr.m_soundEffectSlider.sliderValue = E_DefaultSet.soundVolume;
            m_sliderMgr.m_musicSlider.sliderValue = E_DefaultSet.musicVolume;
            m_sliderMgr.m_roleSlider.sliderValue = E_DefaultSet.roleCount;
            m_sliderMgr.m_soundCheck.isChecked = E_DefaultSet.isSoundCheck;
            m_sliderMgr.m_musicCheck.isChecked = E_DefaultSet.isMusicCheck;
        }
    }
    private void OnSetVector()
    {
        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        // Only on platforms 110 and 111 are the UUID and ActID saved in PlayerPrefs handed to
        // JapanPluginMgr.
        if (110 == platform || 111 == platform)
        {
            string uuid = PlayerPrefs.GetString("UUID");
            string actId = PlayerPrefs.GetString("ActID");
            Singleton<JapanPluginMgr>.Instance.RegisteOnVectorGame(actId, uuid);
        }
    }
    // Use this for initialization
    void Start()
    {

    }
    private void OnShowDiscuss()
    {

        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");

        switch (platform)
        {
            // Only platform 100 has a discussion page; any other id does nothing.
            case 100:
                {
                    string strLink = "https://www.facebook.com/examplegamepage/";
                    Application.OpenURL(strLink);

                }
                break;
        }
    }
}
