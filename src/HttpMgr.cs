/*
 * Queues HTTP requests and runs them one at a time through coroutines. HttpGet and HttpPost only
 * append an HttpInfo to _httpInfoList, and each Update starts the head entry when no call is
 * active. The coroutine sets _bInHttpcall, waits for the WWW and hands it to the caller's
 * callback. It then removes the head and clears the flag, so the next frame can start the
 * following entry. GetBackDict turns a JSON reply into a string dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class HttpInfo
{
    public string _url;
    public Dictionary<string, string> paraData;
    public HttpMgr.HttpCallback callbackDel;
    public string _type = "GET";
}
public class HttpMgr : MonoBehaviour
{

    /// <summary>
    /// The coroutines set this before their first yield. Because StartCoroutine runs that far at
    /// once, the flag is already true when startHttp returns, so the head is not started twice.
    /// </summary>
    bool _bInHttpcall = false;

    public LinkedList<HttpInfo> _httpInfoList = new LinkedList<HttpInfo>();
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!_bInHttpcall && _httpInfoList.Count > 0)
        {
            // The head stays in the list while it runs; only the finished coroutine removes it.
            startHttp(_httpInfoList.First.Value);
        }
	}

    public delegate void HttpCallback(WWW wwwData);
    public void HttpGet(string url, Dictionary<string, string> data, HttpCallback callback)
    {
        HttpInfo info = new HttpInfo();
        info.callbackDel = callback;
        info._url = url;
        info.paraData = data;
        info._type = "GET";
        _httpInfoList.AddLast(info);  
    }

    public void HttpPost(string url, Dictionary<string, string> data, HttpCallback callback)
    {
        HttpInfo info = new HttpInfo();
        info.callbackDel = callback;
        info._url = url;
        info.paraData = data;
        info._type = "POST";
        _httpInfoList.AddLast(info); 
    }

    private void startHttp(HttpInfo info)
    {
        if (info != null)
        {
            // _type must be "GET" or "POST". For any other value no coroutine starts and the entry
            // remains at the head.
            if (info._type == "GET")
            {
                StartCoroutine(DoHttpGet(info._url, info.paraData, info.callbackDel));
            }
            if (info._type == "POST")
            {
                StartCoroutine(DoHttpPost(info._url, info.paraData, info.callbackDel));
            }
        }
    }

    IEnumerator DoHttpGet(string url, Dictionary<string, string> data, HttpCallback callback)
    {
        _bInHttpcall = true;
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
        yield return getData;
            // The callback gets the WWW whether or not it failed, so callers must check its error
            // themselves. The callback must not be null, since Invoke runs before RemoveFirst.
            callback.Invoke(getData);
        _httpInfoList.RemoveFirst();
        _bInHttpcall = false;
    }

    IEnumerator DoHttpPost(string url, Dictionary<string, string> data, HttpCallback callback)
    {
        _bInHttpcall = true;
        WWWForm form = new WWWForm();
        string temp = string.Empty;
        // As in the GET path, this query string is only logged; the data travels as form fields.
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
        Debug.Log("wwwhttp post url=" + temp);
        yield return getData;
            callback.Invoke(getData);
        _httpInfoList.RemoveFirst();
        _bInHttpcall = false;
    }

    public static Dictionary<string, string> GetBackDict(string data)
    {
        // Each value is stored through ToString, so numbers and nested objects become their string
        // forms.
        JSONObject json = JSONConvert.DeserializeObject(data);
        Dictionary<string, string> getData = new Dictionary<string, string>();
        foreach (KeyValuePair<string, object> keyValue in json._dict)
        {
            getData.Add(keyValue.Key, keyValue.Value.ToString());
        }
        return getData;
    }
}
