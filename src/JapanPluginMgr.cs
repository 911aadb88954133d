/*
 * Talks to login endpoints: it posts form data synchronously, splits line-based replies, and opens
 * web views whose results go to the "Main Camera" object. LoginGetActID sends a UUID to obtain an
 * account id, and RequestQuickLoginStart and NewDeviceGetActID read ids the same way.
 * RegisteOnVectorGame and LoginOnNewDevice open pages signed with MD5 codes built from the UUID or
 * account id, AppKey and time. Their results are routed to MainCamera's JapanSetActIDResp and
 * JapanCarryOnResp.
 */
using UnityEngine;
using System.Collections.Generic;
public class JapanPluginMgr : Singleton<JapanPluginMgr>
{


	/// <summary>
	/// Appended after the UUID before hashing to form KCODE; it is never sent itself.
	/// </summary>
	private  string AppKey = "YOUR_APP_KEY";
    public string WWWPostURLData(string url, Dictionary<string, string> infoDict)
    {

        WWWForm data = new WWWForm();
        foreach (string item in infoDict.Keys)
        {
            data.AddField(item, infoDict[item]);

        }
        WWW getData = new WWW(url, data);
        // Loops without yielding until isDone. On error it returns an empty string, which the
        // parsers below treat as a reply with no lines.
        while (true)
        {
            if (getData.isDone)
                break;
        }
        Debug.Log("wwww finished");
        if (getData.error != null)
        {
            Debug.Log("WWWPostUrl Error " + url);
            return string.Empty;
        }
        return getData.text;

    }

    private string[] GetResultStringArray(string result)
    {
        // CR and LF both become tabs and empty pieces are dropped. So "x=OK\r\ny=123\r\n" gives
        // ["x=OK", "y=123"] whatever line endings the reply uses.
        result = result.Replace("\r", "\t");
        result = result.Replace("\n", "\t");
        string[] seperator = new string[] { "\t" };
        string[] resultArray = result.Split(seperator, System.StringSplitOptions.RemoveEmptyEntries);
        return resultArray;
    }
	
	
    public string GetNewUUID()
    {
        long time =Singleton<Game>.Instance.CInfo.ServerTime.GetServerTimeTicks();
        string UUID = "101"+time;
        // Appends the whole tick value again until at least 32 characters, so the result can be
        // longer. "101" plus an 18-digit tick count is 21 characters, and one more copy makes 39.
        while (UUID.Length < 32)
        {
            UUID += time;
        }
        return UUID;
    }

    public string LoginGetActID(string UUID)
    {
        Dictionary<string, string> infoDict = new Dictionary<string, string>();
        infoDict.Add("UUID", UUID);
        // KCODE is the MD5 of the UUID followed by AppKey.
        infoDict.Add("KCODE", MD5.Encrypt(UUID +AppKey));
		string url="https://secure.portal.example:8443/mobqlogin/rage/api/sp_init_start.php";
        string wwwPostData = WWWPostURLData(url,infoDict);
		string[] resultArray=GetResultStringArray(wwwPostData);
		Debug.Log("WWWPostURLData="+wwwPostData);
        string[] splitter = new string[] { "=" };
		string resultStr=string.Empty;
		foreach(string item in resultArray)
		{
			resultStr=resultStr+item+",";
		}
		Debug.Log("resultArray="+resultStr);
		// An empty reply returns empty. Otherwise the first line must be name=status and the
		// second name=value, so "x=OK","y=123" returns "123". An NG or any other status returns
		// empty, and a line with nothing after '=' makes the [1] index throw.
		if (resultArray.Length == 0) return string.Empty;
        if (resultArray[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == "OK")
        {
            string ActID = resultArray[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1];
            return ActID;
        }
        else if (resultArray[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == "NG")
        {
            string errorID = resultArray[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1];
            Debug.Log("LoginGetActID Error " + errorID);


        }
        return string.Empty;

    }
#region connectVgAccount
    public void GetActIDResponse(string ActID)
    {
        Dictionary<string, string> infoDict = new Dictionary<string, string>();
        infoDict.Add("ActID", ActID);
		string url="https://secure.portal.example:8443/mobqlogin/rage/api/sp_init_acc.php";
        string wwwPostData = WWWPostURLData(url, infoDict);
    }
#endregion

    public string RequestQuickLoginStart(string ActID)
    {
        Dictionary<string, string> infoDict = new Dictionary<string, string>();
        infoDict.Add("ActID", ActID);
		string url="https://secure.portal.example:8443/mobqlogin/rage/api/sp_auth_start.php";
        string wwwPostData = WWWPostURLData(url,infoDict);
        string[] resultArray = GetResultStringArray(wwwPostData);
        if (resultArray.Length == 0) return string.Empty;
        string[] splitter = new string[] { "=" };
        if (resultArray[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == "OK")
        {
            string ActID_Product = resultArray[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1];
            return ActID_Product;
        }
        else if (resultArray[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == "NG")
        {
            string errorID = resultArray[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1];
            Debug.Log("LoginGetActID Error " + errorID);
        }
        return string.Empty;

    }

#region connectVgAccount
    public void RegisteOnVectorGame(string ActID,string UUID)
    {
		string url="https://secure.portal.example:8443/mobqlogin/rage/api/sp_vg_auth.php";
		long timeUTC=Singleton<Game>.Instance.CInfo.ServerTime.GetClientJapanTimeMills();

		
		// ActID must have at least 24 characters, or Substring throws. The hash covers its first
		// 24 characters, the UUID and the time in seconds. The query carries the full ActID and
		// the same seconds.
		string VCODE= MD5.Encrypt(string.Format("{0}{1}{2}",ActID.Substring(0,24),UUID,timeUTC/1000));
		string prama = string.Format("ActID={0}&UNIX-Timestamp={1}&VCODE={2}",ActID,timeUTC/1000,VCODE);
		string url2=url+"?"+prama;
		Debug.Log("RegisteOnVectorGame url="+url);
		// The named object and method receive the page's results; MainCamera.JapanSetActIDResp
		// only logs.
		Singleton<PluginMgr>.Instance.ShowEmptyWebView(url2,"return to game","Main Camera","JapanSetActIDResp",string.Empty,"Main Camera","JapanSetActIDResp",string.Empty);

    }

	//game carry on登录
	public void LoginOnNewDevice(string UUID)
	{
		string url="https://secure.portal.example:8443/mobqlogin/rage/api/sp_restore_request.php";
		string prama = string.Format("UUID={0}&KCODE={1}",UUID,MD5.Encrypt(UUID+AppKey));
		string url2=url+"?"+prama;
		Debug.Log("LoginOnNewDevice ================== "+url);
		// Results go to JapanCarryOnResp on "Main Camera", which calls
		// LoginUI_bw.JapanChangeDeviceGetActID.
		Singleton<PluginMgr>.Instance.ShowEmptyWebView(url2,"return to game","Main Camera","JapanCarryOnResp",string.Empty,"Main Camera","JapanCarryOnResp",string.Empty);
		
	}

	public string NewDeviceGetActID(string UUID)
	{
		Dictionary<string, string> infoDict = new Dictionary<string, string>();
		infoDict.Add("UUID", UUID);
		infoDict.Add("KCODE", MD5.Encrypt(UUID+AppKey));
		string url="https://secure.portal.example:8443/mobqlogin/rage/api/sp_restore.php";
		string wwwPostData = WWWPostURLData(url,infoDict);
		string[] resultArray = GetResultStringArray(wwwPostData);
		if (resultArray.Length == 0) return string.Empty;
		string[] splitter = new string[] { "=" };
		// Parses the status the same way as LoginGetActID: OK returns the second line's value, and
		// anything else returns an empty string.
		if (resultArray[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == "OK")
		{
			string ActID_Product = resultArray[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1];
			return ActID_Product;
		}
		else if (resultArray[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == "NG")
		{
			string errorID = resultArray[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1];
			Debug.Log("NewDeviceGetActID Error " + errorID);
		}
		return string.Empty;
	}
#endregion

}
