/*
 * On Start, loads the activity item prefab from Resources and fills the list with 16 rows. Each
 * row gets its loop index as id and as award text, plus fixed literal texts. The grid is then laid
 * out.
 */
using UnityEngine;

public class LeagueActivityList : MonoBehaviour
{
    public GameObject m_ActivityList;
    private static string m_ActivityItemInfoPrefab = "PrefabN/UI/League/LeagueActivityItem";

	// Use this for initialization
	void Start () 
    {
        FillItem();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void FillItem()
    {
        NGUITools.RemoveChildImmediate(m_ActivityList.transform);
        /// 加载数据
        GameObject pPrefab = Resources.Load(m_ActivityItemInfoPrefab) as GameObject;
        for (int i = 0; i < 16; i++)
        {
            GameObject item = NGUITools.AddChild(m_ActivityList, pPrefab);
            // Each row's drag target is the list, so dragging a row scrolls all of them together.
            item.GetComponent<UIDragObject>().target = m_ActivityList.transform;
            LeagueActivityItemInfo script = item.GetComponent<LeagueActivityItemInfo>();

            // 初始化项
            script.InitData(i, "sadfef", i.ToString(), "4", "10", m_ActivityList.transform);
        }

        m_ActivityList.GetComponent<UIGrid>().Reposition();
    }
}
