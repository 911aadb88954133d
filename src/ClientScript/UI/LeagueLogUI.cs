/*
 * Log panel. On Start it clears the grid and loads the row prefab once. It then adds sixteen
 * LeagueLogItem rows, all with the same fixed text, and repositions the grid.
 */
using System;
using UnityEngine;
using socket_StructPlayer_0018;
using Object = UnityEngine.Object;

public class LeagueLogUI : MonoBehaviour 
{

    public GameObject m_LeagueLogList;

    private static string m_LeagueLogItemInfoPrefab = "PrefabN/UI/League/LeagueLogItem";

	void Start () 
    {
        FillItem();

	}
	
	void FillItem()
    {
        NGUITools.RemoveChildImmediate(m_LeagueLogList.transform);

        var temp = Global.Instance.BundleManagerN.LoadBundleResource(m_LeagueLogItemInfoPrefab, string.Empty, true, typeof(Object), true);
        GameObject go = temp as GameObject;

        for (int i = 0; i < 16; i++)
        {
            
            GameObject info = NGUITools.AddChild(m_LeagueLogList, go);

            // Dragging any row scrolls the whole list.
            info.GetComponent<UIDragObject>().target = m_LeagueLogList.transform;

            LeagueLogItem temInfo = info.GetComponent<LeagueLogItem>();
            temInfo.InitData("12345678901234567890");
        }

        m_LeagueLogList.GetComponent<UIGrid>().Reposition();
    }
}
