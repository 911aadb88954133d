/*
 * Holds handlers that other code calls by method name on this object, such as the web-view results
 * JapanPluginMgr routes to "Main Camera". Login results are forwarded to the LoginUI_bw component
 * on ReceiveObj.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour

{
	public  GameObject ReceiveObj;

   
    void JapanSetActIDResp()
    {
		Debug.Log ("JapanSetActIDResp");
    }
	void JapanCarryOnResp()
	{
		if(ReceiveObj!=null)
		{
			LoginUI_bw lgUI = ReceiveObj.GetComponent<LoginUI_bw>();
			lgUI.JapanChangeDeviceGetActID();
		}
	}
    void U3D_loginCallBack(string token)
    {
		if(ReceiveObj==null)
		{
			Debug.Log("loginCallBack ReceiveObj is null");
			return;
		}
		LoginUI_bw lgUI = ReceiveObj.GetComponent<LoginUI_bw>();
		lgUI.PPIOSLoginSuccessCallback (token);
    }
    void U3D_payResultCallBack(string paramNoti)
    { 
        // paramNoti must parse as an integer or int.Parse throws. A value of 0 does nothing; any
        // other value is shown in a message box, but only if an object named "Main" exists.
        if (int.Parse(paramNoti) == 0) { } 
        else
        {
            MessageBox box = new MessageBox();

            GameObject obj = null;
            if (GameObject.Find("Main") != null)
            {
                obj = GameObject.Find("Main");
                box.ShowSingleBtn(paramNoti.ToString(), obj);
            }
        }
    }
    void U3D_logOffCallBack()
    {
		Singleton<Game>.Instance._IsChangeAccount = true;

		//发送退出游戏消息，server的client链接要记得断掉
		GameSendMsg.TransmitLogout_bw ();
		//退出活动并退到登陆界面
		Global.Instance.BattleGameStart_bw();
    }
    void U3D_closePageViewCallBack(string paramNoti)
    {

    }
    void U3D_closeWebViewCallBack(string paramNoti)
    {
    }
    void U3D_currentUserName(string paramCurrentUserName)
    {
    }
    void U3D_ppVerifyingUpdatePassCallBack()
    {
    }
    void U3D_91InitReslut(string result)
    { 
        Debug.Log("========U3D_91InitReslut--result = " + result);
        // Only the result "0" starts the login; any other result is just logged.
        if (result.Equals("0"))
        {
            Bonjour.BeginLogin91();
        }
    }
    void U3D_91PayReslut(string result)
    {
        LittleLoading.Close();
    }  
}
