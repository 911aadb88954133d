/*
 * Holds a layer's parallax factors, which GameMapMgr_bw reads. Start caches the Camera2D transform
 * and its starting position.
 */
using UnityEngine;

public class GameMapScroll_bw : MonoBehaviour
{
	public Vector2 _ScrollSpeed = new Vector2(1f, 1f);

	private Transform _CameraTransform;

	private Vector3 _LastVector;

	private void Start()
	{
		_CameraTransform = GameObject.Find("Camera2D").transform;
		if (_CameraTransform != null)
		{
			_LastVector = _CameraTransform.position;
		}
	}
}
