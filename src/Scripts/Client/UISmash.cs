/*
 * Plays a smash-in effect: after m_WaitTime seconds the object tweens its scale from 10 down to 1,
 * a shake and optional sound fire partway through, and at the end m_EndTarget is shown and two
 * messages go to m_Target. Start runs Begin with no end message, and Begin can be called again to
 * replay it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISmash : MonoBehaviour
{
    public GameObject m_EndTarget;
    public GameObject m_Target;
    public string m_FinishHandler;
    public float m_WaitTime;
    public UIShake m_Shake;

    public string m_Music;

    private string m_EndHander;

    private float m_BeginTime;

    private bool m_Begin;

    void Start()
    {
        Begin(string.Empty);
    }

    void Update()
    {
        if (m_Begin)
        {
            m_BeginTime += Time.deltaTime;
            // Process runs once per Begin, because m_Begin is cleared right after.
            if (m_BeginTime > m_WaitTime)
            {
                Process();
                m_Begin = false;
            }
        }
    }

    public void Begin(string endHander)
    {
        m_EndHander = endHander;
        if (m_EndTarget != null)
        {
            // The end target stays hidden until EndHandler runs.
            m_EndTarget.SetActiveRecursively(false);
        }
        m_BeginTime = 0f;
        m_Begin = true;
    }

    private void Process()
    {
        Vector3 pos = transform.localPosition;
        Vector3 scale = transform.localScale;
        scale.x = 2f;
        scale.z = 2f;
        scale.y = 2f;
        transform.localScale = scale;
       TweenScale ts =  TweenScale.Begin(gameObject, 0.6f, Vector3.one);
       ts.method = UITweener.Method.Acceler;
       ts.from = new Vector3(10, 10, 10);
       // EndHandler and OnShake are reached only by name, through the tween's settings.
       ts.eventReceiver = gameObject;
       ts.callWhenFinished = "EndHandler";
       ts.callWhenWait = "OnShake";
       ts.waitTime = 0.4f;

        TweenPosition tp = TweenPosition.Begin(gameObject, 0.5f, pos);
        tp.method = UITweener.Method.Acceler;
        tp.from = pos + new Vector3(0, 0 ,0);
        Visible = true;
    }


    void EndHandler()
    {
        if (m_EndTarget != null)
        {
            m_EndTarget.SetActiveRecursively(true);
        }

        if (m_Target != null)
        {
            // Both messages use DontRequireReceiver, so a target with no matching method raises no
            // error.
            m_Target.SendMessage(m_EndHander, SendMessageOptions.DontRequireReceiver);
            m_Target.SendMessage(m_FinishHandler, SendMessageOptions.DontRequireReceiver);
        }
        // Cleared so a later run without a new Begin sends no stale end message.
        m_EndHander = string.Empty;
    }

    void OnShake()
    {
        if (m_Shake != null)
        {
            m_Shake.Shake();
        }
        // Without m_Music only the shake happens.
        if (string.IsNullOrEmpty(m_Music))
        {
            return;
        }
        List<string> urlList = new List<string>(){m_Music};
        Global.Instance.BundleManagerN.DownLoad(urlList, OnShakeCallback, null, false, true);
    }

    private void OnShakeCallback(object userData)
    {
        AudioClip c = Global.Instance.BundleManagerN.LoadBundleResource(m_Music, string.Empty, true, typeof(Object), false) as AudioClip;
        NGUITools.PlaySound(c);
    }

    public bool Visible
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }
}
