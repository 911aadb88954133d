/*
 * Bridges Unity to Android Java code through JNI wrappers for login, payment, analytics, install,
 * vibration and web-view features across several distribution channels. Init caches the current
 * Unity player activity in _androidActivity. Most later methods call Java instance methods on that
 * activity, so a call made before Init dereferences null and throws. InitApplicationData maps the
 * configured "Platform" channel to a package segment stored in _Platform. That segment builds
 * class names such as com.CYVONIA.jl.<segment>.SurveyInfoManager, used later by OnAppQuit,
 * ConfirmPay and AZPay. Payment calls read amounts, goods and ids from the Game singleton and
 * static Game fields at the moment of the call.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using string_class = System.String;

public class PluginMgr : Singleton<PluginMgr>
{
	public bool isCKChangeAccout;
	/// <summary>
	/// Package segment chosen by InitApplicationData. It stays empty for channels without a survey
	/// plugin, and ConfirmPay then returns without calling Java.
	/// </summary>
	private string _Platform = string.Empty;

	/// <summary>
	/// Set to true only by InitCMM, which Init runs for the two CMM channels.
	/// </summary>
	public bool _canUSECMM;
	/// <summary>
	/// Cached Unity player activity. It is the receiver for every _androidActivity.Call below and
	/// is also passed as the context argument to static plugin calls.
	/// </summary>
	private AndroidJavaObject _androidActivity;
	/// <summary>
	/// False on the first DuoKuSDKLogin call and true on every later one, because it is passed to
	/// Java before being set.
	/// </summary>
	private bool isDownLoad;

	public void Init()
	{
		// The null check makes repeated Init calls reuse the first activity reference instead of
		// looking it up again.
		if(_androidActivity == null)
		{
			var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			this._androidActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
		// The channel is an integer from player config compared against PlatformChannel values.
		// Only CK_CMM and AndroidMarket_CMM trigger the CMM setup.
		int channel =  GamePlayerConfig_bw.Instance.GetInteger("Platform");
		if(channel == (int)PlatformChannel.CK_CMM || channel == (int)PlatformChannel.AndroidMarket_CMM )
		{
			this.InitCMM();
		}
	}

	public int GetMachineName()
	{
		return 0;
	}

	public string_class GetUUID()
	{
		string_class uuid = null;
		// The using block disposes the JNI class reference after the static call. The returned
		// string is copied into managed memory first.
		using(var jc = new AndroidJavaClass("com.CYVONIA.uuidplugin.AndroidDeviceInfo"))
		{
			uuid = jc.CallStatic<string_class>("GetUUID",this._androidActivity);
		}
		return uuid;
	}
	#region UC
	/// <summary>
	/// Records that InitApplicationData actually called the survey plugin, so OnAppQuit only sends
	/// end calls after a matching start.
	/// </summary>
	private bool _SurveyInit = false;
	#endregion

	#region CK CMM Interface
	public void InitCMM()
	{
		_canUSECMM = true;
		// InitMM is a Java instance method on the activity and also receives the activity as its
		// argument.
		_androidActivity.Call("InitMM",_androidActivity);
	}

	public void DXAimmPay(string_class orderid)
	{
		int money = (int)Singleton<Game>.Instance.DiamondBuy._currentPayMoney;

		_androidActivity.Call("DXAimmPay",orderid,money);
	}

	public void CVSPay(string_class orderid)
	{
		// The int cast applies before the multiplication, so the amount is truncated first and
		// then scaled by 100. For example, 6 becomes 600.
		int money =(int)Singleton<Game>.Instance.DiamondBuy._currentPayMoney*100;
		
		string_class goodname = Singleton<Game>.Instance.DiamondBuy._goodName;
		string_class _UserID = Singleton<Game>.Instance._UserID.ToString() ;
		string_class _ServerID = Singleton<Game>.Instance._ServerID.ToString();
		string_class roleName = Game.ClientRoleInfo.role_name;
		
		_androidActivity.Call("Pay",orderid,money,goodname,_UserID,_ServerID,roleName);
	}

	public void CMMPay()
	{
		var productid = Game._ServerConnId + Singleton<Game>.Instance._UserID;
		_androidActivity.Call("order_n",Singleton<Game>.Instance.DiamondBuy._currentGoodID,productid,1);
	}
	#endregion

	#region GX91
	public string_class GetApkVersionName(string_class filepath)
	{
		string_class result = null;

		// Unlike most methods here, this one looks up the current activity itself, so it does not
		// depend on Init having run.
		using(var jc = new AndroidJavaClass("com.CYVONIA.installclientplugin.InstallPak")){
			var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			result = jc.CallStatic<string_class>("GetApkVersion",activity,filepath);
		}
			
		return result;
	}

	public void VibratorBig()
	{
		// Vibration happens only when Game._ShakeStatus is exactly 1. Any other value returns
		// without calling Java.
		if(Game._ShakeStatus != 1)
			return;
		
		this._androidActivity.Call("VibratorBig");
	}

	public void InstallDownLoadClient(string_class installPath)
	{
		// This method fetches the activity afresh as well, so installing an APK works even before
		// Init.
		using(var jc = new AndroidJavaClass("com.CYVONIA.installclientplugin.InstallPak")){
			var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			jc.CallStatic("InstallFile",activity,installPath);
		}
	}
	/// <summary>
	/// Several channels (AZ, YYH_91, YYH_9H, PunchBox, AndroidMarket) share the "CK" plugin package
	/// but send their own channel_id and survey_name. GXC, YYH_XiaoMi and any unlisted value leave
	/// plugPlatform empty, which skips all survey calls. For example, YYH_360 resolves to
	/// com.CYVONIA.jl.QiHoo360.SurveyInfoManager.
	/// </summary>
	public void InitApplicationData()
	{
		int channel =  GamePlayerConfig_bw.Instance.GetInteger("Platform");
		string_class plugPlatform = string.Empty;
		string_class sys_id = "100062";
		string_class channel_id = String.Empty;
		string_class survey_name = string.Empty;
		switch(channel)
		{
			case (int)PlatformChannel.GXC:
				break;
			case (int)PlatformChannel.YYH_UC:
				channel_id = "000255";
				survey_name = "UC";
				plugPlatform = "UC";
				break;
			case (int)PlatformChannel.YYH_360:
				channel_id = "000023";
			    survey_name = "360";
				plugPlatform = "QiHoo360";
				break;
			case (int)PlatformChannel.YYH_DK:
				channel_id = "000215";
			    survey_name = "DK";
				plugPlatform = "DK";
				break;
			case (int)PlatformChannel.YYH_DJ:
				channel_id = "000003";
				survey_name = "DJ";
				plugPlatform = "DJ";
				break;
			case (int)PlatformChannel.YYH_Gfan:
				channel_id = "000002";
				survey_name = "Gfan";
				plugPlatform = "Gfan";
				break;
			case (int)PlatformChannel.YYH_WDJ:
				channel_id = "000116";
				survey_name = "WDJ";
				plugPlatform = "WDJ";
				break;
			case (int)PlatformChannel.CK:
				channel_id = "000000";
				survey_name = "CK";
				plugPlatform = "CK";
				break;
			case (int)PlatformChannel.AZ:	
				channel_id = "000005";
				survey_name = "AZ";
				plugPlatform = "CK";
				break;
			case (int)PlatformChannel.YYH_XiaoMi:
				break;
			case (int)PlatformChannel.YYH_91:
				channel_id = "000007";
				survey_name = "91";				
				plugPlatform = "CK";
				break;
			case (int)PlatformChannel.YYH_9H:
				channel_id = "000728";
				survey_name = "9H";			
				plugPlatform = "CK";
				break;
			case (int)PlatformChannel.PunchBox:
				
				channel_id = "900037";
				survey_name = "PunchBox";			
				plugPlatform = "CK";
				break;
			case (int)PlatformChannel.AndroidMarket:
				
				channel_id = "000742";
				survey_name = "AndroidMarket";
				plugPlatform = "CK";
				break;
			default:
				break;
		}

		// This assignment runs even when plugPlatform is empty, so a second call can clear a
		// segment set earlier. AZPay, ConfirmPay and OnAppQuit all read the new value.
		this._Platform = plugPlatform;
		if(this._Platform != string.Empty)
		{
			using(var jc = new AndroidJavaClass("com.CYVONIA.jl."+ this._Platform + ".SurveyInfoManager")){
				jc.CallStatic("InitApplicationData",sys_id,channel_id,survey_name);
				// Gfan skips Flurry initialisation, and OnAppQuit repeats the same exclusion, so
				// the Flurry end call is never sent without a start.
				if(this._Platform != "Gfan"){
					jc.CallStatic("InitFlurry",this._androidActivity);
				}
				jc.CallStatic("InitAppark",this._androidActivity);
			}
			this._SurveyInit = true;
		}
	}
	
	public void OnAppQuit()
	{
		// The class name is rebuilt from _Platform, so it must still hold the value that
		// InitApplicationData used for the start calls.
		if(this._SurveyInit)
		{
			using(var jc = new AndroidJavaClass("com.CYVONIA.jl."+ this._Platform + ".SurveyInfoManager")){
				jc.CallStatic("OnEndAppark");
				if(this._Platform != "Gfan"){
					jc.CallStatic("OnFlurryEnd",this._androidActivity);
				}
			}
		}
	}

	public void ConfirmPay(string_class payName,string_class ItemId,string_class sum,string_class price,string_class oder)
	{
		if(this._Platform == string.Empty)
			return;
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl."+ this._Platform + ".SurveyInfoManager")){
			jc.CallStatic("confirmPay",payName,ItemId,sum,price, oder);
		}
	}

	#endregion

	#region CK
	//手机号 密码 注册
	public void CKUsernameRegister(string username, string password)
	{
		Debug.Log("PluginMgr CKUsernameRegister....................");
		_androidActivity.Call("UserRegistration",username,"",password);
	}

	public void CKUsernameLogin(string username, string password)
	{
		Debug.Log("PluginMgr CKUsernameLogin....................");
		_androidActivity.Call("UserLogin",username,password);
	}

	public void CKAutoLogin()
	{
		Debug.Log("PluginMgr CKAutoLogin....................");
		_androidActivity.Call("Autologin");
	}

	public void 	 CKguestlogin(){
		Debug.Log("PluginMgr guestlogin....................");
		_androidActivity.Call("guestlogin");
	}
	
	public void CKCompletegetVerifyCode(string ph)
	{
		Debug.Log("PluginMgr completegetVerifyCode....................");
		_androidActivity.Call("completegetVerifyCode",ph);
	}

	public void CKCompletecheckVerifyCode(string ph, string verifyCode)
	{
		Debug.Log("PluginMgr completecheckVerifyCode...................");
		_androidActivity.Call("completecheckVerifyCode",ph,verifyCode);
	}

	public void CKlogingetVerifyCode(string ph)
	{
		Debug.Log("PluginMgr logingetVerifyCode....................");
		_androidActivity.Call("logingetVerifyCode",ph);
	}
	
	public void CKLoginphonenumber(string ph, string verifyCode, bool isverify)
	{
		Debug.Log("PluginMgr loginphonenumber....................");
		_androidActivity.Call("loginphonenumber",ph,verifyCode,isverify);
	}
	#endregion

	#region AZ
	/// <summary>
	/// The class is built from _Platform, so InitApplicationData must run first. For the AZ channel
	/// the segment is "CK", giving com.CYVONIA.jl.CK.AZPayManager.
	/// </summary>
	public void AZPay(string money)
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl." + this._Platform + ".AZPayManager")){	
			jc.CallStatic("Pay",_androidActivity,"85",Game._uId,money,0.1f,Game._ServerConnId+"#8","usersystem:usersystem:AZGetOrderCallBack");	
		}
	}
	#endregion
	#region ck
	public void CKgsCommunicate(int num)
	{
		_androidActivity.Call("gsCommunicate",2000000000,"shuijing","shuijing",1);
	}
	public void PayNoAccount(string id, string platform)
	{
		// The server connection id is inserted between id and platform, and two empty strings fill
		// the trailing arguments.
		_androidActivity.Call("PayNoAccount",id,Game._ServerConnId,platform,String.Empty,String.Empty);

	}
	public void PayByAccount(string id, string platform, string cardNum, string cardPwd)
	{
		_androidActivity.Call("PayByAccount",id,cardNum,cardPwd,Game._ServerConnId,platform, String.Empty, String.Empty);
	}
	public void CKGetPayList()
	{
		_androidActivity.Call("getPayment");
	}

	#endregion
	
	#region XiaoMi
	public void XiaoMiLogin()
	{

		this._androidActivity.Call("XiaoMiLogin");
	}
	public void XiaoMiPay(string role, string name, int money)
	{

		this._androidActivity.Call("XiaoMiPay",role,name,money, Game._ServerConnId);
	}
	#endregion

	#region 91
	public void Login91Android()
	{

		this._androidActivity.Call("Login91");
	}
	public void Pay91Android(int money)
	{

		this._androidActivity.Call("Pay91",money, Game._ServerConnId);
	}
	public void Logout91Android()
	{

		this._androidActivity.Call("Logout91");
	}
	#endregion

	#region UC
	public void UCSDKInit()
	{
		// UC and QiHoo360 plugins live under a different package root from the com.CYVONIA.jl
		// ones. Each call creates and disposes its own class reference.
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.UC.UCSDKPlugin")){
			jc.CallStatic("SDKInit",this._androidActivity);
		}
	}
	public void UCSDKExit()
	{
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.UC.UCSDKPlugin")){
			jc.CallStatic("ExitSDK");
		}
	}
	public void UCSDKLogin()
	{
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.UC.UCSDKPlugin")){
			jc.CallStatic("Login",this._androidActivity);
		}
	}
	public void UCSDKUserCenter()
	{
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.UC.UCSDKPlugin")){
			jc.CallStatic("EnterUserCenter",this._androidActivity);
		}
	}
	public void UCSDKShowFloatUI(bool bshow)
	{
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.UC.UCSDKPlugin")){
			jc.CallStatic("ucSdkShowFloatButton",this._androidActivity,bshow);
		}
	}
	public void UCSDKPay(string role,string name)
	{
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.UC.UCSDKPlugin")){
			jc.CallStatic("Pay",this._androidActivity,role,name, Game._ServerConnId);
		}
	}
	#endregion
	
	#region 360
	public void QiHoo360SDKLogin()
	{
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.QiHoo360.QiHoo360SDKPlugin")){
			jc.CallStatic("Login",this._androidActivity);
		}
	}
	public void QiHoo360SDKPay(string role,string name,int payMoney)
	{		
		using(var jc = new AndroidJavaClass("com.evvorix.ttaigedou.QiHoo360.QiHoo360SDKPlugin")){
			// The amount is scaled by 100 and sent as a string, for example 30 becomes "3000". The
			// access token and other-server id are read from Game at call time.
			jc.CallStatic("OrderPay",this._androidActivity,role,name, Game._ServerConnId, Singleton<Game>.Instance._OtherServerID, (payMoney*100).ToString(), Game._AccessToken);
		}
	}
	#endregion
	#region DJ
	public void DJSDKLogin()
	{
		this._androidActivity.Call("Login",this._androidActivity,"LoginUI","DJLoginSuccessCallback");
	}
		
	public void DJSDKPay()
	{	
		this._androidActivity.Call("Pay",this._androidActivity, Game._ServerConnId);
	}
	#endregion	
	#region DuoKuSDK
	public void DuoKuSDKLogin()
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.DK.DuoKuSDKPlugin")){
			// The current isDownLoad value is sent before the flag flips, so only the very first
			// login passes false.
			jc.CallStatic("Login",this._androidActivity,"LoginUI", "DuoKuLoginSuccessCallback", isDownLoad);
			isDownLoad = true;
		}
	}
	public void DuoKuSDKLogOut()
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.DK.DuoKuSDKPlugin")){
			jc.CallStatic("Logout",this._androidActivity);
		}
	}
	public void DuoKuSDKPay()
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.DK.DuoKuSDKPlugin")){
			jc.CallStatic("Pay",this._androidActivity, Game._ServerConnId.ToString());
		}
	}
	
	public void DKSDKUserCenter()
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.DK.DuoKuSDKPlugin")){
			jc.CallStatic("DkUserManager",this._androidActivity);
		}  
	}
	
	#endregion

	#region Gfan 

	public void GfanInit()
	{
		this._androidActivity.Call("initGfanSDK");
	}

	public void GfanSDKLogin()
	{
		this._androidActivity.Call("Login","LoginUI","GfanLoginSuccessCallback","GfanLoginFailCallback");
	}
	public void GfanSDKLogout()
	{
		this._androidActivity.Call("GfanLogout");
	}
	public void GfanSDKPay(string money, string orderId)
	{
		this._androidActivity.Call("GfanPay",money,orderId);
	}
	#endregion	
	#region WDJ
	// 豌豆荚
	public void WDJSDKPay(int num)
	{		
		// The amount is multiplied by 100 before sending, for example 6 becomes 600.
		this._androidActivity.Call("Pay",this._androidActivity, Game._ServerConnId,num*100);
	}
	public void WDJSDKLogin()
	{
		this._androidActivity.Call("Login",this._androidActivity);
	}
	public void WDJSDKLogout()
	{
		this._androidActivity.Call("Logout",this._androidActivity);
	}
	#endregion

	#region 搜趣
	public void SQSDKLogin()
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.SQ.SQPluginMgr")){
			this._androidActivity.Call("Login","LoginUI","SQLoginSuccessCallback");
		}
	}

	public void SQSDKPay(float price, string orderId, string priceType)
	{
		int gameId = 9001;

		var uid = Game._uId;
		var OrderId = orderId;

		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.SQ.SQPluginMgr")){
			jc.CallStatic("Pay",_androidActivity,uid, OrderId, price, priceType, gameId);
			}
	}

	public void SQSelectServer()
	{
		using(var jc = new AndroidJavaClass("com.CYVONIA.jl.SQ.SQPluginMgr")){
			jc.CallStatic("SelectGameServer",Singleton<Game>.Instance._ServerID.ToString());
		}
	}
	#endregion
	#region Google Market
	public void GooglePay(string orderId,string goodId)
	{
		Debug.Log("--------unity *BlackWing :start googlePlay--------");
		// The Java call receives goodId before orderId, which is the reverse of this method's
		// parameter order.
		this._androidActivity.Call("GooglePay","LoginUI","GoogleTest", goodId, orderId, "");
	}

	public void GoogleRemovePurchase(string token)
	{
		this._androidActivity.Call("consumePurchase",token);
	}
	#endregion
	
	
	#region WebView
	/// <summary>
	/// Builds "url?k1=v1&amp;k2=v2" in dictionary enumeration order. The counter leaves no trailing
	/// "&amp;". For example, {a:1,b:2} gives "url?a=1&amp;b=2", while an empty but non-null
	/// dictionary gives "url?".
	/// </summary>
	public void ShowWeb(string url, Dictionary<string, string> data = null)
	{
		var urlstr = url;
		if(data != null)
		{
			urlstr += "?";
			int index = 0;
			foreach(var kv in data)
			{
				urlstr += kv.Key + "=" + kv.Value;
				index++;
				if(index < data.Count)
					urlstr += "&";
			}
		}
		Debug.Log("ShowEmptyWebView url="+urlstr);
		// The button label is fixed at "BACK ", with "Main Camera" as the target for both the
		// button and the back key, and empty function names and parameters.
		ShowEmptyWebView(urlstr, "BACK ", "Main Camera", "", "", "Main Camera", "", "");
	}
	
	public void ShowEmptyWebView(string url, string btn1Name, string btn1GO, string btn1FuncName, string btn1Params, string backKeyGO, string backKeyFuncName, string backKeyParams)
	{
		Debug.Log("ShowEmptyWebView");
		using (var jc = new AndroidJavaClass("com.CYVONIA.web.WebviewMgr"))
		{
			jc.CallStatic("OpenActivityLayout3", url, btn1Name, btn1GO, btn1FuncName, btn1Params, backKeyGO, backKeyFuncName, backKeyParams);
		}
	}
	
	public void HideWeb()
	{
	}
	#endregion
	
	#region Notifiation
	public void PushMessage(int messageId,double targetTime, string msg)
	{
	}
	
	public void CancelMessage(int msgId)
	{
	}
	#endregion
}
