using EasyMotion2D;
using UnityEngine;

public class CameraSetupMgr_bw : MonoBehaviour
{
	public bool _ifSetPositionToCenter;

	public static float _uiRootScale;

	private void InitCameraPosition_bw(Camera2D camera)
	{
		if (_ifSetPositionToCenter)
		{
			Vector3 position = camera.transform.position;
			position.x = camera.screenWidth / 2f;
			position.y = camera.screenHeight / 2f;
			camera.transform.position = position;
		}
		else
		{
			Vector3 position2 = camera.transform.position;
			position2.y = (camera.screenHeight - 640f) * 0.5f;
			camera.transform.position = position2;
		}
	}

	private void Awake()
	{
		_uiRootScale = (float)Screen.width / 960f;
		Camera2D component = base.GetComponent<Camera2D>();
		float num = Screen.width;
		float num2 = Screen.height;
		component.screenWidth = 960f;
		if (num > num2)
		{
			component.screenHeight = 960f * (float)Screen.height / (float)Screen.width;
		}
		else
		{
			component.screenHeight = 960f * (float)Screen.width / (float)Screen.height;
		}
		if (!Application.isEditor)
		{
			component.clipping = true;
		}
		InitCameraPosition_bw(component);
		component.Apply();
	}
}
