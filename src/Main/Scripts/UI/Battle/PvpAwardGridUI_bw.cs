/*
 * One selectable reward slot: a click sends its _index to _target as "OnGridClick_bw", and each
 * enable shows its cover picture again.
 */
using UnityEngine;

public class PvpAwardGridUI_bw : MonoBehaviour {

	public int _index;
	public GameObject _target;
	public GameObject _pic;
	
	void OnClick()
	{
		_target.SendMessage("OnGridClick_bw", _index, SendMessageOptions.DontRequireReceiver);
	}

	void OnEnable () {
		_pic.SetActiveRecursively(true);
	}
}
