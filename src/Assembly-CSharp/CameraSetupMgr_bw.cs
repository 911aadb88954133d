/*
 * Configures a Camera2D on the same object for a fixed 960-unit-wide view and positions it. Awake
 * computes the shared UI scale, sets the view height from the screen's aspect, turns on clipping
 * outside the editor, places the camera, then applies the settings.
 */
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
			// Centers the view. For a 960x540 view the camera sits at (480, 270).
			position.x = camera.screenWidth / 2f;
			position.y = camera.screenHeight / 2f;
			camera.transform.position = position;
		}
		else
		{
			Vector3 position = camera.transform.position;
			// Shifts y by half the difference from a 640 height. For a 540 height, y becomes (540
			// - 640) * 0.5 = -50.
			position.y = (camera.screenHeight - 640f) * 0.5f;
			camera.transform.position = position;
		}
	}

	private void Awake()
	{
		// For a 1920-pixel-wide screen the scale is 2.
		_uiRootScale = (float)Screen.width / 960f;
		Camera2D camera = base.GetComponent<Camera2D>();
		float width = Screen.width;
		float height = Screen.height;
		camera.screenWidth = 960f;
		// The shorter screen side is divided by the longer one, so portrait and landscape give the
		// same height. Both 1280x720 and 720x1280 give 960 * 720 / 1280 = 540.
		if (width > height)
		{
			camera.screenHeight = 960f * (float)Screen.height / (float)Screen.width;
		}
		else
		{
			camera.screenHeight = 960f * (float)Screen.width / (float)Screen.height;
		}
		if (!Application.isEditor)
		{
			camera.clipping = true;
		}
		InitCameraPosition_bw(camera);
		camera.Apply();
	}
}
