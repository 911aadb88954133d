/*
 * On Start, rebuilds the list with 16 LeagueApplicationItemInfo rows from the assigned prefab.
 * Each row gets role id 11, fixed literal texts, its loop index as level text and this object as
 * message target. The grid is laid out afterwards.
 */
using UnityEngine;

public class LeagueApplicationList : MonoBehaviour
{
    public GameObject m_ApplicationList;
    public GameObject m_ApplicationItemInfoPrefab;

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
        NGUITools.RemoveChildImmediate(m_ApplicationList.transform);
        /// 加载数据
        for (int i = 0; i < 16; i++)
        {
            GameObject item = NGUITools.AddChild(m_ApplicationList, m_ApplicationItemInfoPrefab);
            item.GetComponent<UIDragObject>().target = m_ApplicationList.transform;
            LeagueApplicationItemInfo script = item.GetComponent<LeagueApplicationItemInfo>();

            // 初始化项
            script.InitData(11, "sadfef", i.ToString(), "4", "10", this.gameObject);
        }

        m_ApplicationList.GetComponent<UIGrid>().Reposition();
    }
}
