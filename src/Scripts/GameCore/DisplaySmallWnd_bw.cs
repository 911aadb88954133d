/*
 * Pressing this object hides _SmallWnd and all its children if it is currently active.
 */
using UnityEngine;

public class DisplaySmallWnd_bw : MonoBehaviour {

    public GameObject _SmallWnd;

	    void OnPress()
        {
            if (_SmallWnd != null && _SmallWnd.active == true)
            {
                _SmallWnd.SetActiveRecursively(false);
            }
        }
	
	
}
