/*
 * Static entry points for iOS store and platform SDK calls: init, login, logout, user centre and
 * pay. Each entry point except the four "91" methods at the end wraps its work in a check that the
 * app is not running in the macOS Unity editor. The class derives from Singleton<Bonjour>, but
 * callers reach these methods through the type itself because they are static. Inside the guards,
 * only payIOS_SDK has an effect: it writes the goods id to the Unity log.
 */
using UnityEngine;

public class Bonjour : Singleton<Bonjour>
{
    public Bonjour()
    {
    }

    public static void initIOS_SDK()
    {
        // Application.platform equals OSXEditor only inside the Unity editor on macOS. On a device
        // or in another editor, the guarded block runs.
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void payIOS_SDK(int goodsId)
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
			// This is the only observable effect of a pay request: the goods id goes to the Unity
			// console or device log, and nothing else happens.
			UnityEngine.Debug.Log("payIOS_SDK " + goodsId
    		);
        }
    }

    public static void payAppStore(int goodsId)
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void initDownJoySDK()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void payDownJoySDK(string goodsName, float money, string exInfo)
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void ShowDownJoyGameCenter()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void LogOutDownJoy()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void InitTBTSDK()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void LoginTBTSDK()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void LogOutTBTSDK()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void GameCenterTBT()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void PayTBTSDK(string order, int money)
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    /// <summary>
    /// The many parameters are accepted but not read inside the guard, so callers can pass any
    /// values without changing behaviour.
    /// </summary>
    public static void initSDK(int paramAppId, string paramAppKey, bool paramIsNSlogData, int paramRechargeAmount, bool paramIsLongComet, bool paramIsLogOutPushLoginView, bool paramIsOpenRecharge, string paramCloseRechargeAlertMessage, bool paramIsDeviceOrientationLandscapeLeft, bool paramIsDeviceOrientationLandscapeRight, bool paramIsDeviceOrientationPortrait, bool paramIsDeviceOrientationPortraitUpsideDown, string paramSendMsgNotiClass)
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void showLoginView()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    public static void showCenterView()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }
    
	public static void exchangeGoods(double paramPrice, string paramBillNo, string paramBillTitle, string paramRoleId, int paramZoneId)
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
        }
    }

    /// <summary>
    /// These "91" entry points have no editor-platform guard, unlike the methods above, so they
    /// behave the same on every platform.
    /// </summary>
    public static void BeginInitSdk91()
    {
    }

    public static void BeginLogin91()
    {
    }

    public static void BeginLogout91()
    {
    }

    public static void BeginGameCenter91()
    {
    }

    public static void BeginBuy91(string order, int money, string produceName)
    {
    }
}
