using EasyMotion2D;
using UnityEngine;

public class GameMapMgr_bw
{
	public static string MapName;

	private const string _GameMap = "GameMap";

	private const string _NearMap = "NearMap";

	private const string _MiddleMap = "MiddleMap";

	private const string _FarMap = "FarMap";

	private static int _MapLeft = 0;

	private static int _MapRight = 0;

	private static Vector3 _MapVector = Vector3.zero;

	private static Vector3 _MapNearVector = Vector3.zero;

	private static Vector3 _MapMiddleVector = Vector3.zero;

	private static Vector3 _MapFarVector = Vector3.zero;

	public static void LoadMap(string mapName, GameObject mapPrefab)
	{
		GameObject gameObject = GameObject.Find("GameMap");
		if (MapName == mapName && gameObject != null)
		{
			UpdateMapPosition();
			return;
		}
		CloseImmediateGameMap();
		if (mapPrefab == null)
		{
			mapPrefab = Resources.Load(mapName) as GameObject;
		}
		if (!(mapPrefab == null))
		{
			GameObject gameObject2 = Object.Instantiate(mapPrefab) as GameObject;
			gameObject2.name = "GameMap";
			_MapVector = gameObject2.transform.position;
			if (!Application.isEditor)
			{
				DepthUpdate_bw depthUpdate_bw = gameObject2.GetComponent<DepthUpdate_bw>();
				if (depthUpdate_bw != null)
				{
					Object.Destroy(depthUpdate_bw);
				}
				SetRendererUpdateMode("NearMap", SpriteRendererUpdateMode.None);
			}
			MapName = mapName;
			UpdateMap();
		}
	}

	public static void CloseImmediateGameMap()
	{
		GameObject gameObject = GameObject.Find("GameMap");
		if (gameObject != null)
		{
			Object.DestroyImmediate(gameObject);
			System.GC.Collect();
		}
		MapName = null;
	}

	private static void UpdateMapPosition()
	{
		GameObject gameObject = GameObject.Find("GameMap");
		if (gameObject != null)
		{
			gameObject.transform.position = _MapVector;
		}
		GameObject gameObject2 = GameObject.Find("NearMap");
		if (gameObject2 != null)
		{
			gameObject2.transform.position = _MapNearVector;
			MoveArea_bw moveArea_bw = gameObject2.GetComponent<MoveArea_bw>();
			if (moveArea_bw != null)
			{
				moveArea_bw.LeftMax = _MapLeft;
				moveArea_bw.RightMax = _MapRight;
			}
		}
		GameObject gameObject3 = GameObject.Find("MiddleMap");
		if (gameObject3 != null)
		{
			gameObject3.transform.position = _MapMiddleVector;
		}
		GameObject gameObject4 = GameObject.Find("FarMap");
		if (gameObject4 != null)
		{
			gameObject4.transform.position = _MapFarVector;
		}
	}

	public static void SetRendererUpdateMode(string mapName, SpriteRendererUpdateMode mode)
	{
		GameObject gameObject = GameObject.Find(mapName);
		if (gameObject != null)
		{
			Transform transform = gameObject.transform;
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

	public static void NewGameMap()
	{
		Debug.Log("NewGameMap-------------------------------------------");
		CloseGameMap();
		GameObject gameObject = new GameObject("GameMap");
		gameObject.AddComponent("DepthUpdate_bw");
		GameObject gameObject2 = new GameObject("FarMap");
		GameMapScroll_bw gameMapScroll_bw = gameObject2.AddComponent("GameMapScroll_bw") as GameMapScroll_bw;
		gameMapScroll_bw._ScrollSpeed.x = 0f;
		gameMapScroll_bw._ScrollSpeed.y = 0f;
		gameObject2.transform.parent = gameObject.transform;
		GameObject gameObject3 = new GameObject("MiddleMap");
		GameMapScroll_bw gameMapScroll_bw2 = gameObject3.AddComponent("GameMapScroll_bw") as GameMapScroll_bw;
		gameMapScroll_bw2._ScrollSpeed.x = 0.7f;
		gameMapScroll_bw2._ScrollSpeed.y = 0.1f;
		gameObject3.transform.parent = gameObject.transform;
		GameObject gameObject4 = new GameObject("NearMap");
		GameMapScroll_bw gameMapScroll_bw3 = gameObject4.AddComponent("GameMapScroll_bw") as GameMapScroll_bw;
		gameMapScroll_bw3._ScrollSpeed.x = 0.7f;
		gameMapScroll_bw3._ScrollSpeed.y = 0.1f;
		gameObject4.AddComponent<MoveArea_bw>();
		gameObject4.AddComponent<NearMapArea_bw>();
		gameObject4.transform.parent = gameObject.transform;
	}

	public static GameObject SaveMap()
	{
		GameObject gameObject = GameObject.Find("GameMap");
		if (gameObject != null)
		{
			SetRendererUpdateMode("FarMap", SpriteRendererUpdateMode.Manual);
			SetRendererUpdateMode("MiddleMap", SpriteRendererUpdateMode.Manual);
			SetRendererUpdateMode("NearMap", SpriteRendererUpdateMode.Automatically);
			SetAnimationUpdateModeMode("NearMap");
			SetAnimationUpdateModeMode("MiddleMap");
			SetAnimationUpdateModeMode("FarMap");
		}
		return gameObject;
	}

	public static void CloseGameMap()
	{
		GameObject gameObject = GameObject.Find("GameMap");
		if (gameObject != null)
		{
			Object.Destroy(gameObject);
		}
		MapName = null;
	}

	public static void SetAnimationUpdateModeMode(string mapName)
	{
		GameObject gameObject = GameObject.Find(mapName);
		if (gameObject != null)
		{
			Transform transform = gameObject.transform;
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

	public static void UpdateMap()
	{
		GameObject gameObject = GameObject.Find("Camera2D");
		if (gameObject != null)
		{
			Camera2D component = gameObject.GetComponent<Camera2D>();
			Vector3 position = gameObject.transform.position;
			GameObject gameObject2 = GameObject.Find("NearMap");
			if (gameObject2 != null)
			{
				_MapNearVector = gameObject2.transform.position;
				MoveArea_bw component2 = gameObject2.GetComponent<MoveArea_bw>();
				if (component2 != null)
				{
					_MapLeft = component2.LeftMax;
					_MapRight = component2.RightMax;
				}
			}
			GameObject gameObject3 = GameObject.Find("MiddleMap");
			if (gameObject3 != null)
			{
				GameMapScroll_bw component3 = gameObject3.GetComponent<GameMapScroll_bw>();
				gameObject3.transform.position = new Vector3((position.x - component.screenWidth * 0.5f) * component3._ScrollSpeed.x, Mathf.Clamp((position.y - component.screenHeight * 0.5f) * component3._ScrollSpeed.y, 0f, 20f), 0f);
				_MapMiddleVector = gameObject3.transform.position;
			}
			GameObject gameObject4 = GameObject.Find("FarMap");
			if (gameObject4 != null)
			{
				gameObject4.transform.position = new Vector3(position.x - component.screenWidth * 0.5f, 0f, 0f);
				_MapFarVector = gameObject4.transform.position;
			}
		}
	}
}
