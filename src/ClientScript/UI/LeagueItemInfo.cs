/*
 * One row of the league list. InitData fills the labels, keeps the row number and league id, sets
 * the selected flag and its m_Choose marker from isApply, and stores the object that receives this
 * row's events. Clicks and drags go to that target through SendMessage, so the owner decides what
 * they mean (LeagueList passes its own object). OnSelectTradeUnion later updates the marker once
 * the owner hears the result.
 */
using UnityEngine;
using socket_struct;
using socket_StructPlayer_0018;

public class LeagueItemInfo : MonoBehaviour {

    public UILabel m_LeagueRank;
    public UILabel m_LeagueName;
    public UILabel m_LeagueLevel;
    public UILabel m_LeagueLeader;
    public UILabel m_LeaguePower;
    public UILabel m_LeagueNum;
    public GameObject m_Choose;
    
    public long m_LeagueId;

    private bool m_Select;
    public bool Select
    {
        set { m_Select = value; }
        get { return m_Select; }
    }

    public int m_Id;
    private GameObject m_Target = null;

	void Start () 
    {
	
	}
	
	void Update () 
    {
	}

    /// <summary>
    /// Awake runs before InitData, so a new row starts unselected with its marker hidden until data
    /// arrives.
    /// </summary>
    void Awake()
    {
        Select = false;
        m_Choose.SetActiveRecursively(false);
    }

    public void InitData(int id, long leagueId, string rank, string name, string level, string leader, string power, string num, int isApply, GameObject target)
    {
        m_Id = id;
        m_LeagueId = leagueId;

        m_LeagueRank.text   = rank;
        m_LeagueName.text   = name;
        m_LeagueLevel.text  = level;
        m_LeagueLeader.text = leader;
        m_LeaguePower.text  = power;
        m_LeagueNum.text    = num;
        // Any positive isApply counts as applied; zero or a negative value clears it.
        if (isApply > 0)
        {
            Select = true;
            m_Choose.SetActiveRecursively(true);
        }
        else
        {
            Select = false;
            m_Choose.SetActiveRecursively(false);
        }

        m_Target = target;

    }

    public void OnSelectTradeUnion(int isSelected)
    {
        if (isSelected > 0)
        {
            Select = true;
            m_Choose.SetActiveRecursively(true);
        }
        else
        {
            Select = false;
            m_Choose.SetActiveRecursively(false);
        }
    }


    void OnClickSelect()
    {
        if (m_Target != null)
        {
            // With DontRequireReceiver, a target that lacks this method is a silent no-op. The
            // league id lets the owner find this row again among its children.
            m_Target.SendMessage("OnClickSelect", m_LeagueId, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnDragOffSet(Vector3 offset)
    {
        if (m_Target != null)
        {
            m_Target.SendMessage("OnDragOffSet", offset, SendMessageOptions.DontRequireReceiver);
        }
    }

}
