/*
 * Singleton that owns the bullet resource data, and Init must run before XClipBullet's ClipNodes
 * holds anything.
 */
using UnityEngine;

public class XmlMgr_bw : Singleton<XmlMgr_bw>
{
    private XmlBulletResources_bw _XmlBulletClip = new XmlBulletResources_bw();
	public void Init()
    {
		_XmlBulletClip.Init();
    }

    public static XmlBulletResources_bw XClipBullet
    {
		get { return instance._XmlBulletClip; }
    }
}
