/*
 * Statically manages the single scene map object named GameMap and its FarMap, MiddleMap and
 * NearMap layers, found by name. LoadMap instantiates a map prefab, and UpdateMap places the
 * parallax layers from the Camera2D position and caches the layer positions and near-layer move
 * bounds. Reloading the same map only restores those cached values. NewGameMap and SaveMap build
 * an empty layered map and set its update modes.
 */
using EasyMotion2D;
using UnityEngine;

public class GameMapMgr_bw
{
	/// <summary>
	/// Name of the loaded map; null after either close method.
	/// </summary>
	public static string MapName;

	private const string _GameMap = "GameMap";

	private const string _NearMap = "NearMap";

	private const string _MiddleMap = "MiddleMap";

	private const string _FarMap = "FarMap";

	/// <summary>
	/// Cached layout values filled by LoadMap and UpdateMap and restored by UpdateMapPosition.
	/// </summary>
	private static int _MapLeft = 0;

	private static int _MapRight = 0;

	private static Vector3 _MapVector = Vector3.zero;

	private static Vector3 _MapNearVector = Vector3.zero;

	private static Vector3 _MapMiddleVector = Vector3.zero;

	private static Vector3 _MapFarVector = Vector3.zero;

	public static void LoadMap(string mapName, GameObject mapPrefab)
	{
		GameObject gameMap = GameObject.Find("GameMap");
		// The same map that is still in the scene is not rebuilt.
		if (MapName == mapName && gameMap != null)
		{
			UpdateMapPosition();
			return;
		}
		// The old map is destroyed immediately, because Object.Destroy waits until the end of the
		// frame and GameObject.Find would still return it.
		CloseImmediateGameMap();
		if (mapPrefab == null)
		{
			mapPrefab = Resources.Load(mapName) as GameObject;
		}
		// If no prefab resource is found, nothing is created and MapName stays null.
		if (!(mapPrefab == null))
		{
			GameObject map = Object.Instantiate(mapPrefab) as GameObject;
			map.name = "GameMap";
			_MapVector = map.transform.position;
			if (!Application.isEditor)
			{
				DepthUpdate_bw depthUpdate = map.GetComponent<DepthUpdate_bw>();
				if (depthUpdate != null)
				{
					Object.Destroy(depthUpdate);
				}
				SetRendererUpdateMode("NearMap", SpriteRendererUpdateMode.None);
			}
			MapName = mapName;
			UpdateMap();
		}
	}

	public static void CloseImmediateGameMap()
	{
		GameObject gameMap = GameObject.Find("GameMap");
		if (gameMap != null)
		{
			Object.DestroyImmediate(gameMap);
			System.GC.Collect();
		}
		MapName = null;
	}

	private static void UpdateMapPosition()
	{
		GameObject gameMap = GameObject.Find("GameMap");
		if (gameMap != null)
		{
			gameMap.transform.position = _MapVector;
		}
		GameObject nearMap = GameObject.Find("NearMap");
		if (nearMap != null)
		{
			nearMap.transform.position = _MapNearVector;
			MoveArea_bw moveArea = nearMap.GetComponent<MoveArea_bw>();
			if (moveArea != null)
			{
				moveArea.LeftMax = _MapLeft;
				moveArea.RightMax = _MapRight;
			}
		}
		GameObject middleMap = GameObject.Find("MiddleMap");
		if (middleMap != null)
		{
			middleMap.transform.position = _MapMiddleVector;
		}
		GameObject farMap = GameObject.Find("FarMap");
		if (farMap != null)
		{
			farMap.transform.position = _MapFarVector;
		}
	}

	/// <summary>
	/// Only direct children of the named layer are changed.
	/// </summary>
	public static void SetRendererUpdateMode(string mapName, SpriteRendererUpdateMode mode)
	{
		GameObject map = GameObject.Find(mapName);
		if (map != null)
		{
			Transform transform = map.transform;
			for (int i = 0; i < transform.GetChildCount(); i++)
			{
				SpriteRenderer spriteRenderer = transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>();
				if (spriteRenderer != null)
				{
					spriteRenderer.updateMode = mode;
				}
			}
		}
	}

	/// <summary>
	/// CloseGameMap defers destruction, so the old map stays in the scene until the end of the
	/// frame. The far layer gets no scroll factors; the middle and near layers get 0.7 horizontally
	/// and 0.1 vertically.
	/// </summary>
	public static void NewGameMap()
	{
		Debug.Log("NewGameMap-------------------------------------------");
		CloseGameMap();
		GameObject gameMap = new GameObject("GameMap");
		gameMap.AddComponent("DepthUpdate_bw");
		GameObject farMap = new GameObject("FarMap");
		GameMapScroll_bw farScroll = farMap.AddComponent("GameMapScroll_bw") as GameMapScroll_bw;
		farScroll._ScrollSpeed.x = 0f;
		farScroll._ScrollSpeed.y = 0f;
		farMap.transform.parent = gameMap.transform;
		GameObject middleMap = new GameObject("MiddleMap");
		GameMapScroll_bw middleScroll = middleMap.AddComponent("GameMapScroll_bw") as GameMapScroll_bw;
		middleScroll._ScrollSpeed.x = 0.7f;
		middleScroll._ScrollSpeed.y = 0.1f;
		middleMap.transform.parent = gameMap.transform;
		GameObject nearMap = new GameObject("NearMap");
		GameMapScroll_bw nearScroll = nearMap.AddComponent("GameMapScroll_bw") as GameMapScroll_bw;
		nearScroll._ScrollSpeed.x = 0.7f;
		nearScroll._ScrollSpeed.y = 0.1f;
		nearMap.AddComponent<MoveArea_bw>();
		nearMap.AddComponent<NearMapArea_bw>();
		nearMap.transform.parent = gameMap.transform;
	}

	/// <summary>
	/// Switches the far and middle layers to manual rendering and the near layer to automatic.
	/// Every layer's animations play automatically and only while visible. Returns the map or null.
	/// </summary>
	public static GameObject SaveMap()
	{
		GameObject gameMap = GameObject.Find("GameMap");
		if (gameMap != null)
		{
			SetRendererUpdateMode("FarMap", SpriteRendererUpdateMode.Manual);
			SetRendererUpdateMode("MiddleMap", SpriteRendererUpdateMode.Manual);
			SetRendererUpdateMode("NearMap", SpriteRendererUpdateMode.Automatically);
			SetAnimationUpdateModeMode("NearMap");
			SetAnimationUpdateModeMode("MiddleMap");
			SetAnimationUpdateModeMode("FarMap");
		}
		return gameMap;
	}

	public static void CloseGameMap()
	{
		GameObject gameMap = GameObject.Find("GameMap");
		if (gameMap != null)
		{
			Object.Destroy(gameMap);
		}
		MapName = null;
	}

	public static void SetAnimationUpdateModeMode(string mapName)
	{
		GameObject map = GameObject.Find(mapName);
		if (map != null)
		{
			Transform transform = map.transform;
			for (int i = 0; i < transform.GetChildCount(); i++)
			{
				SpriteAnimation spriteAnimation = transform.GetChild(i).gameObject.GetComponent<SpriteAnimation>();
				if (spriteAnimation != null)
				{
					spriteAnimation.animateOnlyIfVisible = true;
					spriteAnimation.autoApplyAfterUpdate = true;
					spriteAnimation.playAutomatically = true;
					spriteAnimation.updateMode = SpriteRendererUpdateMode.Automatically;
				}
			}
		}
	}

	/// <summary>
	/// Requires an object named Camera2D. Nothing is updated when it is absent.
	/// </summary>
	public static void UpdateMap()
	{
		GameObject cameraObject = GameObject.Find("Camera2D");
		if (cameraObject != null)
		{
			Camera2D camera = cameraObject.GetComponent<Camera2D>();
			Vector3 position = cameraObject.transform.position;
			GameObject nearMap = GameObject.Find("NearMap");
			if (nearMap != null)
			{
				_MapNearVector = nearMap.transform.position;
				MoveArea_bw moveArea = nearMap.GetComponent<MoveArea_bw>();
				if (moveArea != null)
				{
					_MapLeft = moveArea.LeftMax;
					_MapRight = moveArea.RightMax;
				}
			}
			GameObject middleMap = GameObject.Find("MiddleMap");
			if (middleMap != null)
			{
				GameMapScroll_bw middleScroll = middleMap.GetComponent<GameMapScroll_bw>();
				// Offsets use the camera's distance from its centered position. With camera (980,
				// 300) and a 960x540 view, x = (980 - 480) * 0.7 = 350 and y = (300 - 270) * 0.1 =
				// 3. The y offset is kept within 0..20.
				middleMap.transform.position = new Vector3((position.x - camera.screenWidth * 0.5f) * middleScroll._ScrollSpeed.x, Mathf.Clamp((position.y - camera.screenHeight * 0.5f) * middleScroll._ScrollSpeed.y, 0f, 20f), 0f);
				_MapMiddleVector = middleMap.transform.position;
			}
			GameObject farMap = GameObject.Find("FarMap");
			if (farMap != null)
			{
				// The far layer follows the camera horizontally one-to-one; for camera x 980 it
				// sits at 500.
				farMap.transform.position = new Vector3(position.x - camera.screenWidth * 0.5f, 0f, 0f);
				_MapFarVector = farMap.transform.position;
			}
		}
	}
}
