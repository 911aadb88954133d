/*
 * Caches the NearMapArea_bw of the scene object named NearMap when it starts. It also runs in edit
 * mode; GameMapMgr_bw removes it from loaded maps at runtime outside the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DepthUpdate_bw : MonoBehaviour
{
	private NearMapArea_bw _nearArea;

	private void Start()
	{
		GameObject nearMap = GameObject.Find("NearMap");
		if (nearMap != null)
		{
			_nearArea = nearMap.GetComponent<NearMapArea_bw>();
		}
	}
}
