/*
 * Shows a user-center button only when the configured Platform value is 1 or 3, picks its sprite,
 * and on click calls the matching PluginMgr user-center method.
 */
using UnityEngine;

public class SdkUserCenter_bw : MonoBehaviour {

    public UISprite sprite;
    /// <summary>
    /// A field initializer, so the config is read when the component is constructed, before Awake.
    /// </summary>
    int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
	void Awake () {
        // Hidden first, so every Platform value other than 1 and 3 leaves the button hidden.
        gameObject.SetActive(false);
        if (platform == 1)
        {
            gameObject.SetActive(true);
            sprite.spriteName = "UCUserCenter";
        }
        else if (platform == 3)
        {
            gameObject.SetActive(true);
            gameObject.SetActive(true);
            sprite.spriteName = "DKUserCenter";
        }
	
	}
    void OnClick()
    {
        if (platform == 1)
        {
            Singleton<PluginMgr>.Instance.UCSDKUserCenter();
            Debug.Log("------------------UCSDKUserCenter");
        }
        else if (platform == 3)
        {
            Singleton<PluginMgr>.Instance.DKSDKUserCenter();
            Debug.Log("------------------DKSDKUserCenter");
        }
    }
}
