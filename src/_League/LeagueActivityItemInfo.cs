/*
 * Holds the labels of one league activity row. InitData stores the id and writes the four strings
 * into their labels. It does not use m_Index or the parent argument.
 */
using UnityEngine;

public class LeagueActivityItemInfo : MonoBehaviour
{
    public UILabel m_ActivityName;
    public UILabel m_ActivityAward;
    public UILabel m_ActivityInfo;
    public UILabel m_ActivityLimit;

    public int m_Index;
    public int m_Id;

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void Awake()
    {       
    }

    public void InitData(int id, string name, string award, string info, string limit, Transform parent)
    {
        m_Id = id;
        m_ActivityName.text = name;
        m_ActivityAward.text = award;
        m_ActivityInfo.text = info;
        m_ActivityLimit.text = limit;
    }
}
