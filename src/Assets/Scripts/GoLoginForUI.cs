/*
 * Confirmation dialogs for changing role, changing account or quitting. Each confirmed action
 * sends a logout to the server. Changing role or account also opens the loading overlay, sets the
 * matching flag on Game and calls BattleGameStart_bw, while quitting closes the application. Awake
 * subscribes the empty OnLoadLogout to LogOutGameEvt, and OnDestroy removes it.
 */
using UnityEngine;
using System;

public class GoLoginForUI : MonoBehaviour
{
    private bool _ChangeRole;

    void OnLoadLogout()
    {
    } 

    private void OnChangeRole()
    {
        MessageBox messagebox = new MessageBox();
        messagebox.Show(String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_320), 2), gameObject, delegate()
        {
            LittleLoading.Open(10, true); //换角色
            GameSendMsg.TransmitLogout_bw();
            _ChangeRole = true;
            // Game's _IsChangeRole flag is set before BattleGameStart_bw is called.
            Singleton<Game>.Instance._IsChangeRole = true;
            Global.Instance.BattleGameStart_bw();
 
        }, null, -99999);
    }

    private void OnChangeAccount()
    {
        MessageBox messagebox = new MessageBox();
        messagebox.Show(String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_319), 2), gameObject, delegate()
        {
            LittleLoading.Open(10, true);   //换账号
            // The SDK logout step depends on the "Platform" config value; platforms not named here
            // go straight to the server logout.
            System.Int32 dwPlatform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");

            // This check is a separate if, so platform 2 runs OnAppQuit and then matches none of
            // the branches below.
            if (dwPlatform == 2)   
            {
                Singleton<PluginMgr>.Instance.OnAppQuit();
            }
            if (dwPlatform == 3)    //换账号操作
            {
                Singleton<PluginMgr>.Instance.DuoKuSDKLogOut();
            }
            else if (dwPlatform == 5)
            {
                Singleton<PluginMgr>.Instance.GfanSDKLogout();
            }
            else if (dwPlatform == 6)
            {
                Singleton<PluginMgr>.Instance.WDJSDKLogout();
            }
            else if (dwPlatform == 10)
            {
                Debug.Log("===============================91Logout.....................");
                Singleton<PluginMgr>.Instance.Logout91Android();
            }
            else if (dwPlatform == 7 ||
                     dwPlatform == 8 ||
                     dwPlatform == 11 ||
                     dwPlatform == 12 ||
                     dwPlatform == 13)
            {
                // For these platforms no SDK logout is called; only this flag on PluginMgr is set.
                Singleton<PluginMgr>.Instance.isCKChangeAccout = true;   //添加平台变量用于WebView判断，以区分不同记录
            }

            GameSendMsg.TransmitLogout_bw();
            Singleton<Game>.Instance._IsChangeAccount = true;
            Global.Instance.BattleGameStart_bw();

        }, null, -99999);
    }

    private void GoLogin()
    {
        MessageBox messagebox = new MessageBox();
        messagebox.Show(String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_321), 2), gameObject, delegate()
        {
            GameSendMsg.TransmitLogout_bw();//退出游戏
            // The quit comes right after the logout message is sent.
            Application.Quit();

        }, null, -99999);
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.LogOutGameEvt -= this.OnLoadLogout;
    }

    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the handler is registered once for the
        // object's whole lifetime.
        Singleton<Game>.Instance.LogOutGameEvt += this.OnLoadLogout;

        _ChangeRole = false;
    } 
}
