/*
 * One row of an application list: labels for name, level, rank and time, plus agree and refuse
 * buttons. Awake hides both buttons, and InitData shows them again, so a row offers actions only
 * after it has data. Start sets the localized button captions. The click handlers send the stored
 * role id to the target object by message, using DontRequireReceiver, so a target without that
 * method raises no error.
 */
using UnityEngine;

public class LeagueApplicationItemInfo : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UILabel m_RankLabel;
    public UILabel m_TimeLabel;

    public UIButtonText m_AgreeBtn;
    public UIButtonText m_RefuseBtn;

    public long m_roleId;
    private GameObject m_Target;

	// Use this for initialization
	void Start () 
    {
        m_AgreeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3229));
        m_RefuseBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3230));
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void Awake()
    {
        m_AgreeBtn.gameObject.SetActiveRecursively(false);
        m_RefuseBtn.gameObject.SetActiveRecursively(false);
    }

    public void InitData(long id, 
                         string name, 
                         string level, 
                         string rank,
                         string time,
                         GameObject target
                        )
    {
        m_roleId = id;
        m_NameLabel.text = name;
        m_LevelLabel.text = level;
        m_RankLabel.text = rank;
        m_TimeLabel.text = time;
        m_Target = target;

        m_AgreeBtn.gameObject.SetActiveRecursively(true);
        m_RefuseBtn.gameObject.SetActiveRecursively(true);
    }

    private void OnClickAgree()
    {
        m_Target.SendMessage("OnClickAffirm", m_roleId, SendMessageOptions.DontRequireReceiver);
    }

    private void OnClickRefuse()
    {
        m_Target.SendMessage("OnClickRefuse", m_roleId, SendMessageOptions.DontRequireReceiver);
    }
}
