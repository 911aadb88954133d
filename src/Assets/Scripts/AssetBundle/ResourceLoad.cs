/*
 * Describes a load request: asset names, local and mp3 flags, caller data and a completion
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class  ResourceLoadInfo{
	public List<string> assets =new List<string>();
	public bool useLocal = false;
	public bool isMp3 = false;
	public object userData;
	public BundleDownLoadControl.DownLoadCallbackDel  callbackDel;
}
