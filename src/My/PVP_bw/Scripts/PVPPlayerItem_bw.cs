/*
 * One row of the PvP player list, holding its index, its name and level labels and a highlight
 * object. A press reports the index to the list two levels up, and InitSelf fills the row,
 * reparents it and resets its scale.
 */
using UnityEngine;

public class PVPPlayerItem_bw : MonoBehaviour
{
    public int		_Index;
    public UILabel	_NameLabel;
    public UILabel	_LevelLabel;
    public GameObject _Selected;

    void Awake ()
    {
      _Selected.SetActiveRecursively(false);
    }

    void OnPress ()
    {
	  // Assumes the grandparent holds PVPPlayerList_bw, with the row under the grid and the grid
	  // under the list.
	  transform.parent.parent.gameObject.GetComponent<PVPPlayerList_bw>().OnSelectItem(_Index);
    }

    public void		InitSelf ( int id, string name, int level, Transform tParent )
    {
      _Index                  = id;
      _NameLabel.text         = name;
      _LevelLabel.text        = level.ToString();

      // Reparenting comes first, then the scale is forced to 235 x 3 x 1 in the new parent's
      // space.
      transform.parent        = tParent;
      Vector3 localScale      = transform.localScale;
      localScale.x            = 235;
      localScale.y            = 3;
      localScale.z            = 1;
      transform.localScale    = localScale;

      _Selected.SetActiveRecursively(false);
    }

}
