/*
 * Builds signed parameter sets for social-network pages and passes each URL and dictionary to
 * PluginMgr.ShowWeb. ConnectToFB, PublishToFB, InviteFriend and PresentToFriend each take the
 * account id from Game._otherId and the current time in whole seconds. Each then hashes a
 * fixed-order concatenation of the sent values plus _game_key into check_code. HttpGet and
 * HttpPost are blocking helpers that loop until their WWW request finishes, then return its body
 * or null on error. GetNodeList parses a plain key=value reply into a dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
using System;
public class FacebookPlugin :Singleton<FacebookPlugin>
{

    /// <summary>
    /// Request-type codes. PublishToFB and InviteFriend put REQUEST_PUBLISH in front of the role
    /// id, so role 42 gives request_id "10042".
    /// </summary>
    public  string REQUEST_PUBLISH="100";
    public  string REQUEST_INVITE="101";
    public  string REQUEST_PRESENT="102";
	/// <summary>
	/// Appended last to every check_code input. It is hashed but never added to the sent
	/// dictionary.
	/// </summary>
	public string _game_key = "YOUR_GAME_KEY";
 

    /// <summary>
    /// Appends data as a query string, with keys and values as they are: {a:1, b:2} gives
    /// url?a=1&amp;b=2. The counter i leaves the '&amp;' off after the last pair. With null data
    /// the URL is fetched unchanged.
    /// </summary>
    private string HttpGet(string url, Dictionary<string, string> data)
    {
        string temp = url;
        if (data != null)
        {
            temp += "?";
            int i = 0;
            foreach (var item in data)
            {
                temp = temp + item.Key + "=" + item.Value;
                i++;
                if (i < data.Count)
                {
                    temp += "&";
                }
            }
        }
        WWW getData = new WWW(temp);
		
		Debug.Log("wwwhttp get url="+temp);
        // Loops on isDone without yielding, so the method does not return until the request
        // reports done.
        while (true)
        {
            if (getData.isDone)
                break;
        }
        // On success the body is returned. On error the message is logged and control falls
        // through to return null.
        if (getData.error != null)
        {
			Debug.Log("error11111111111 "+getData.error);
        }
        else
        {
            Debug.Log(getData.text);
            string p = getData.text;
            return p;
        }

        return null;
    }


    /// <summary>
    /// The data is sent as form fields. The "?a=1&amp;b=2" string built first only feeds the log
    /// line, not the request.
    /// </summary>
    private string HttpPost(string url, Dictionary<string, string> data)
    {
        WWWForm form = new WWWForm();
        string temp = string.Empty;
        if (data != null)
        {
            temp += "?";

            int i = 0;
            foreach (var item in data)
            {
                temp = temp + item.Key + "=" + item.Value;
                i++;
                if (i < data.Count)
                {
                    temp += "&";
                }
            }
            foreach (var item in data)
            {
                form.AddField(item.Key, item.Value);
            }
        }
        WWW getData = new WWW(url, form);
		Debug.Log("wwwhttp post url="+temp);
        while (true)
        {
            if (getData.isDone)
                break;
        }
        if (getData.error != null)
        {
            Debug.Log("error222222 "+getData.error);
        }
        else
        {
            Debug.Log(getData.text);
            string p = getData.text;
            return p;
        }

        return null;
    }
	
	
	
	
	public string  GetActID()
    {
        return Game._otherId;
    }

    public void ConnectToFB()
    {
		string url = "https://secure.portal.example:8443/rage/social/fb/api/vsns_post.php";
		Dictionary<string, string> data = new Dictionary<string, string>();
		 string actId=GetActID();
		string requestId=REQUEST_PUBLISH;
		string gameId="101";
		
		string formatId="1";
		// Dividing the milliseconds by 1000 gives whole seconds: 1234567890123 becomes 1234567890,
		// which is both sent as request_time and hashed as "1234567890".
		long time=Singleton<Game>.Instance.CInfo.ServerTime.GetClientJapanTimeMills()/1000;
		string timeStr=time.ToString();
		string md5 = MD5.Encrypt(string.Format("{0}{1}{2}{3}{4}{5}",formatId,gameId,requestId,timeStr,actId,_game_key)); //为验证生成的校验值, 参数值连接顺序非常重要
		
		
        // The dictionary carries the same values that were hashed. The hash covers values only,
        // not key names, and _game_key is hashed but not sent.
        data.Add("format_id",formatId);
		data.Add("game_id", gameId);
		data.Add("request_id", requestId); 
		data.Add("request_time",timeStr);
		data.Add("user_id",actId);
        data.Add("check_code", md5);
		Singleton<PluginMgr>.Instance.ShowWeb(url,data);
    }

    public void PublishToFB()
    {
		string url = "https://secure.portal.example:8443/rage/social/fb/api/vsns_post.php";
		Dictionary<string, string> data = new Dictionary<string, string>();
		 string actId=GetActID();
		string requestId=REQUEST_PUBLISH+Game.ClientRoleInfo.role_id;
		string gameId="101";
		string formatId="1";
		string  roleId=Game.ClientRoleInfo.role_id.ToString();
		long time=Singleton<Game>.Instance.CInfo.ServerTime.GetClientJapanTimeMills()/1000;
		string timeStr=time.ToString();
		// Compared with ConnectToFB, the role id is inserted between the time and the account id
		// in the hashed string. It is also sent as "rollid".
		string md5 = MD5.Encrypt(string.Format("{0}{1}{2}{3}{4}{5}{6}",formatId,gameId,requestId,timeStr,roleId,actId, _game_key)); //为验证生成的校验值, 参数值连接顺序非常重要
		
		
        data.Add("format_id",formatId);
		data.Add("game_id", gameId);
		data.Add("request_id", requestId); 
		data.Add("request_time",timeStr);
		data.Add("rollid", roleId);
		data.Add("user_id",actId);
        data.Add("check_code", md5);

		Singleton<PluginMgr>.Instance.ShowWeb(url,data);
    }

	
    /// <summary>
    /// Splits the text into lines on newline or tab, then splits each line on spaces or '='. Only
    /// lines giving exactly two pieces are kept, so "a=1\nb c\nd=e=f" yields {a:1, b:c}. A repeated
    /// key makes Dictionary.Add throw ArgumentException.
    /// </summary>
    private  Dictionary<string, string> GetNodeList(string data)
    {
        string[] temp = data.Split(new char[] { '\n', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
        Dictionary<string, string> getData = new Dictionary<string, string>();
        foreach (var item in temp)
        {
            string[] str = item.Split(new[] { ' ', '=' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (str.Length == 2)
            {
                getData.Add(str[0], str[1]);

            }

        }
        return getData;
    }


    public void InviteFriend()
    {
		// Uses the same fields, request_id and hash input as PublishToFB; only the endpoint
		// differs.
		string url = "https://secure.portal.example:8443/rage/social/fb/api/vsns_invite.php";
		Dictionary<string, string> data = new Dictionary<string, string>();
		 string actId=GetActID();
		string requestId=REQUEST_PUBLISH+Game.ClientRoleInfo.role_id;
		string gameId="101";
		string formatId="1";
		string  roleId=Game.ClientRoleInfo.role_id.ToString();
		long time=Singleton<Game>.Instance.CInfo.ServerTime.GetClientJapanTimeMills()/1000;
		string timeStr=time.ToString();
		string md5 = MD5.Encrypt(string.Format("{0}{1}{2}{3}{4}{5}{6}",formatId,gameId,requestId,timeStr,roleId,actId, _game_key)); //为验证生成的校验值, 参数值连接顺序非常重要
		
		
        data.Add("format_id",formatId);
		data.Add("game_id", gameId);
		data.Add("request_id", requestId); 
		data.Add("request_time",timeStr);
		data.Add("rollid", Game.ClientRoleInfo.role_id.ToString());
		data.Add("user_id",actId);
        data.Add("check_code", md5);

		Singleton<PluginMgr>.Instance.ShowWeb(url,data);
    }
	

    public void PresentToFriend()
    {
		string url = "https://secure.portal.example:8443/rage/social/fb/api/vsns_request_rcv.php";
		Dictionary<string, string> data = new Dictionary<string, string>();
		 string actId=GetActID();
		string requestId=REQUEST_PUBLISH+Game.ClientRoleInfo.role_id;
		string gameId="101";
		string formatId="1";
		string  roleId=Game.ClientRoleInfo.role_id.ToString();
		long time=Singleton<Game>.Instance.CInfo.ServerTime.GetClientJapanTimeMills()/1000;
		string timeStr=time.ToString();
		// This hash concatenates only the game id, seconds, role id, account id and key. The
		// dictionary likewise carries no format_id or request_id.
		string md5 = MD5.Encrypt(string.Format("{0}{1}{2}{3}{4}",gameId,timeStr,roleId,actId, _game_key)); //为验证生成的校验值, 参数值连接顺序非常重要
		data.Add("game_id", gameId);

		data.Add("request_time",timeStr);
		data.Add("rollid", Game.ClientRoleInfo.role_id.ToString());
		data.Add("user_id",actId);
        data.Add("check_code", md5);

		string url2 = "https://secure.portal.example:8443/rage/social/fb/api/vsns_request_do.php";

		
		// The page opened is the request-do endpoint in url2, with the signed data as parameters.
		Singleton<PluginMgr>.Instance.ShowWeb(url2,data);
        
    }
	
}
