/*
 * Holds player rows in a grid and tracks which one is highlighted. OnSelectItem turns every
 * highlight off and then turns one on.
 */
using System.Collections.Generic;
using UnityEngine;

public class PVPPlayerList_bw : MonoBehaviour
{
    public UIGrid		_List;
    public GameObject	_ItemProfab;

    void Awake()
    {
        // -1 clears all highlights without selecting a row.
        OnSelectItem(-1);
    }

    public void	FillItem_bw()
    {
        // Old rows are destroyed immediately so Reposition below only lays out the current
        // children.
        NGUITools.RemoveChildImmediate(_List.transform);

		List<socket_struct.StructPvpBattleRoom> _RoleInfo = new List<socket_struct.StructPvpBattleRoom>();
        foreach (var item in _RoleInfo)
        {
            GameObject go		= Instantiate(_ItemProfab) as GameObject;
            PVPPlayerItem_bw it	= go.GetComponent<PVPPlayerItem_bw>();
            it.InitSelf(1, "dew", 2,  _List.transform);
        }
        _List.Reposition();
    }

    /// <summary>
    /// Every child must carry PVPPlayerItem_bw, and a non-negative index must be below the child
    /// count.
    /// </summary>
    public void OnSelectItem(int index)
    {
        for (int i = 0, c = _List.transform.GetChildCount(); i < c; i++)
        {
            PVPPlayerItem_bw item = _List.transform.GetChild(i).gameObject.GetComponent<PVPPlayerItem_bw>();
            item._Selected.SetActiveRecursively(false);            
        }
        if (index >= 0)
        {
            PVPPlayerItem_bw item = _List.transform.GetChild(index).gameObject.GetComponent<PVPPlayerItem_bw>();
            item._Selected.SetActiveRecursively(true);
        }
    }
}
