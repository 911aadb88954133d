using UnityEngine;

[ExecuteInEditMode]
public class DepthUpdate_bw : MonoBehaviour
{
	private NearMapArea_bw _nearArea;

	private void Start()
	{
		GameObject gameObject = GameObject.Find("NearMap");
		if (gameObject != null)
		{
			_nearArea = gameObject.GetComponent<NearMapArea_bw>();
		}
	}
}
