using UnityEngine;
using socket_StructPlayer_0018;

public class LeagueListPage : MonoBehaviour 
{

    public LeagueItemInfo[] m_infoList;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// The count starts at page * 8. For example, page 2 starts at 16, then one is added per row.
    /// </summary>
    public void InitPage(int page, GameObject target)
    {
        int num = page * 8;

        foreach (LeagueItemInfo info in m_infoList)
        {
            num++;
        }
    }
}
