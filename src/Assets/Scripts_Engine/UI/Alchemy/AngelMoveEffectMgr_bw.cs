/*
 * Destroys its own game object when OnMoveFinished_bw is invoked.
 */
using UnityEngine;

public class AngelMoveEffectMgr_bw : MonoBehaviour
{
	void OnMoveFinished_bw()
	{
		Destroy(gameObject);
	}
}
