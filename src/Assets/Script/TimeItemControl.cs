/*
 * Runs two timers while the object is active. Every 2 seconds it passes this object to
 * TimeItemMgr.TishiDestoryItem, and every 30 seconds it calls RefreshItemTime. Each enable
 * requests the server time.
 */
using UnityEngine;

public class TimeItemControl : MonoBehaviour
{
	private float _durTime ;
	private float _durTime2;

	// Use this for initialization
	void Start ()
    {
		_durTime = 0.0f;
		_durTime2 = 0.0f;
	}

	void OnEnable()
	{

		Singleton<Game>.Instance.CInfo.ServerTime.TransmitGetServerTime_bw();
	}
	// Update is called once per frame
	void Update ()
    {
		// Each timer is reset to 0 rather than reduced by its period, so any overshoot past 2 or
		// 30 seconds is dropped.
		_durTime += Time.deltaTime;
		_durTime2 += Time.deltaTime;

		if(_durTime2>2.0f)
        {
			_durTime2 = 0.0f;
			Singleton<Game>.Instance.TimeItemMgr.TishiDestoryItem(this.gameObject);
		}

		if(_durTime>30.0f)
        {
			_durTime = 0.0f;
			Singleton<Game>.Instance.TimeItemMgr.RefreshItemTime();
		}
	}
}
