/*
 * Follows this object with the Camera2D camera and scrolls the background layers behind it. Each
 * frame while Working, CameraMove_bw moves the camera in x toward this object, one speed-limited
 * step at a time, and keeps the view's half-width inside the NearMap move area. It also keeps y
 * between 0 and the near area's top. SceneMapMove_bw then offsets the middle and far map layers
 * from the new camera position to give a parallax effect. Start has to run in order: it gets the
 * components and screen size, finds the map objects with InitMap_bw, then places the camera.
 * `_currentCameraPosition` is shared by every method and is the only value written to the camera.
 */
using UnityEngine;
using EasyMotion2D;

/*
 *	CameraMgr
 *	Border limitation
 */

/// <summary>
/// Camera mgr.
/// </summary>
public class CameraMgr_bw : MonoBehaviour
{
	private MoveMgr_bw _moveMgr;
	private ActionMgr_bw _actionMgr;
	private Camera _camera;
	private Camera2D _camera2D;
	
	private MoveArea_bw _moveArea;
	private NearMapArea_bw _nearArea;

	private Transform _midTransform;
	private float _midSpeedX;
	private float _midSpeedY;

	private Transform _farTransform;

	private float _cameraWidth;
	private float _cameraHeight;
	public float _addSpeed = 80.0f;
	public bool Working = true;
	private Vector3 _currentCameraPosition = Vector3.zero;
	
	private void SceneMapMove_bw()
	{
		// Offsets are taken from the camera's lower-left corner (centre minus half the screen) and
		// scaled by the middle map's scroll speed; e.g. camera x 700, screenWidth 400 and speed
		// 0.5 give tx = (700 - 200) * 0.5 = 250.
		float tx = (_currentCameraPosition.x - _camera2D.screenWidth * 0.5f) * _midSpeedX;
		float ty = (_currentCameraPosition.y - _camera2D.screenHeight * 0.5f) * _midSpeedY;
		// The middle layer's vertical offset is capped at 20.
		if (ty > 20)
		{
			ty = 20;
		}
		_midTransform.position = new Vector3(tx,ty,0); 
		// The far layer tracks the camera's left edge one-for-one in x, and its y is held at 0.
		_farTransform.position = new Vector3((_currentCameraPosition.x - _camera2D.screenWidth * 0.5f ),0,0);

	}
	private void CameraMove_bw()
	{
		float x = _currentCameraPosition.x;
		float y = _currentCameraPosition.y;
		
		// `s` is the most the camera may travel this frame, so a fast-moving object pulls the
		// camera along no faster than this.
		float s = (_moveMgr._moveTotalSpeed + _addSpeed) * Time.deltaTime;
		// Steps right when the object is more than one step ahead and the right edge is not yet at
		// RightMax, or whenever the left edge lies past LeftMax, which pushes the view back
		// inside.
		if ((transform.position.x - x > s && x + _cameraWidth / 2 < _moveArea.RightMax) || x - _cameraWidth / 2 < _moveArea.LeftMax)
		{
			// Shortens the step so the right edge lands exactly on RightMax.
			if (x + s + _cameraWidth / 2 > _moveArea.RightMax)
			{
				s = _moveArea.RightMax - x - _cameraWidth / 2;
			}
			x += s;
		}
		else if (x - transform.position.x > s && x - _cameraWidth / 2 > _moveArea.LeftMax)
		{
			// Mirror of the right case: steps left, shortened so the left edge stops on LeftMax.
			if (x - s - _cameraWidth / 2 < _moveArea.LeftMax)
			{
				s = x - _cameraWidth / 2 - _moveArea.LeftMax;
			}
			x -= s;
		}
		else if (transform.position.x + _cameraWidth / 2 <= _moveArea.RightMax)
		{
			// Within one step of the object, the camera snaps onto it only if a view centred there
			// fits both bounds; otherwise x keeps last frame's value.
			if (transform.position.x - _cameraWidth / 2 >= _moveArea.LeftMax)
			{
				x = transform.position.x;
			}
		}
		
		if (_moveArea != null)
		{
			// y follows the object while the view fits between 0 and NearArea. Otherwise it is
			// pinned to the nearer bound: the top one (NearArea minus half the height) when the
			// object is above, or half the height when it is below.
			if (transform.position.y + _cameraHeight / 2 <= _nearArea.NearArea && transform.position.y - _cameraHeight / 2 >= 0)
			{
				y = transform.position.y;
			}
			else if (transform.position.y > y && y + _cameraHeight / 2 < _nearArea.NearArea)
			{
				y = _nearArea.NearArea - _cameraHeight / 2;
			}
			else if (transform.position.y < y && y - _cameraHeight / 2 > 0)
			{
				y = _cameraHeight / 2;
			}
		}
		
		_currentCameraPosition.x = x;
		_currentCameraPosition.y = y;
		_camera.transform.position = _currentCameraPosition;
	}

	private void Update()
	{
		if (Working)
		{
			// The camera moves before the layers so that parallax uses this frame's position.
			CameraMove_bw();

			SceneMapMove_bw();
		}
	}

	/// <summary>
	/// 初始化摄像机的位置
	/// </summary>
	public void InitCameras_bw()
	{
		float x = 0;
		// In battle type 2, when the actor faces left, the view starts at the right end of the
		// move area; in every other case it starts at the left end.
		if (Game.CurSceneAttrInfo.BattleType == 2 && _actionMgr.CurrentDirection() == _actionMgr.LeftDirection)
		{
			x = _moveArea.RightMax - _camera2D.screenWidth / 2;
		}
		else
		{
			x = _moveArea.LeftMax + _camera2D.screenWidth / 2;
		}

		float y = transform.position.y;
		// y is only raised so that the view's bottom is not below 0; no top clamp is applied here.
		if (transform.position.y < _camera2D.screenHeight / 2)
		{
			y = _camera2D.screenHeight / 2;
		}

		_currentCameraPosition.x = x;
		_currentCameraPosition.y = y;
		_camera.transform.position = _currentCameraPosition;
	}

	private void Start()
	{
		_moveMgr = GetComponent<MoveMgr_bw>();
		_actionMgr = GetComponent<ActionMgr_bw>();
		_camera = GameObject.Find("Camera2D").GetComponent<Camera>();
		_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
		
		// The screen size is read once here and reused by CameraMove_bw every frame.
		_cameraWidth = _camera2D.screenWidth;
		_cameraHeight = _camera2D.screenHeight;
		
		// InitMap_bw has to come first, because the following calls dereference `_moveArea`,
		// `_midTransform` and `_farTransform`.
		InitMap_bw();
		
		//摄像机位置调整
		InitCameras_bw();
		
		SceneMapMove_bw();
		if(Working)
		{
			// When Working, this replaces the InitCameras_bw position with one centred on this
			// object and clamped to the bounds.
			AdjustmentCameraPosition_bw();
		}
	}

	/// <summary>
	/// 摄像机位置超过左右边界
	/// </summary>
	private void AdjustmentCameraPosition_bw()
	{
		float x = transform.position.x;
		float y = transform.position.y;
		
		if (transform.position.x - _moveArea.LeftMax < _camera2D.screenWidth / 2)
		{
			x = _moveArea.LeftMax + _camera2D.screenWidth / 2;
		}
		// The right check runs after the left one, so if the area is narrower than the screen, the
		// right bound wins.
		if (_moveArea.RightMax - transform.position.x < _camera2D.screenWidth / 2)
		{
			x = _moveArea.RightMax - _camera2D.screenWidth / 2;
		}
		
		y = transform.position.y;
		if (_moveArea != null && (y + _camera2D.screenHeight / 2 > _nearArea.NearArea))
		{
			y = _nearArea.NearArea - _camera2D.screenHeight / 2;
		}
		else if (_moveArea != null && (y - _camera2D.screenHeight / 2 < 0))
		{
			y = _camera2D.screenHeight / 2;
		}
		
		_currentCameraPosition.x = x;
		_currentCameraPosition.y = y;
		_camera.transform.position = _currentCameraPosition;
	}

	/// <summary>
	/// Inits the map_bw.
	/// </summary>
	public void InitMap_bw()
	{
		// Each map object is looked up by name. When one is missing, only a log line is written
		// and its fields stay unset.
		GameObject nearMap = GameObject.Find("NearMap");
		if (nearMap == null)
		{
			Debug.Log("no map load");
		}
		else
		{
			_moveArea = nearMap.GetComponent<MoveArea_bw>();
			_nearArea = nearMap.GetComponent<NearMapArea_bw>();
		}
		
		GameObject middleMap = GameObject.Find("MiddleMap");
		if (middleMap == null)
		{
			Debug.Log("no map load");
		}
		else
		{
			_midTransform = middleMap.transform;
			_midSpeedX = middleMap.GetComponent<GameMapScroll_bw>()._ScrollSpeed.x;
			_midSpeedY = middleMap.GetComponent<GameMapScroll_bw>()._ScrollSpeed.y;
		}
		
		GameObject farMap = GameObject.Find("FarMap");
		if (farMap == null)
		{
			Debug.Log("no map load");
		}
		else
		{
			_farTransform = farMap.transform;
		}
	}

}
