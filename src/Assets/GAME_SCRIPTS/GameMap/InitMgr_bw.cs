/*
 * Places a spawned battle actor, either on a grid cell or just outside the left or right edge of
 * the playable area, and starts its entry or stand action facing a living friendly target. Init
 * picks the placement from a numeric type. Grid placements need SetInitData_bw to run first. Edge
 * placements use the map area or camera found in Awake, and report the spawn through GameSendMsg
 * when IfSendMessage is set.
 */
using UnityEngine;

public class InitMgr_bw : BaseBattleMgr_bw
{	
	private EasyMotion2D.Camera2D _camera2D;
	
	private MoveArea_bw _moveRangeMgr;
	
	private MoveMgr_bw _moveMgr;
	
	private ActorObjectPojo_bw _actorObjPo;
	
	/// <summary>
	/// Grid bounds and cell size come from SetInitData_bw; only the left and bottom edges and the
	/// cell size feed the position formulas.
	/// </summary>
	private float _cellW, _cellH, _initTop, _initBottom, _initLeft, _initRight;
	static string _initName = "enter";
	static string _moveName = "run";
	static string _standName = "stand";
	
	/// <summary>
	/// Draws a random index, walks the friends in order and returns at the first living one at or
	/// past it; otherwise the last living one before it is kept, or null if all are dead. Example:
	/// index 1 with friend 1 dead and friend 2 alive picks friend 2.
	/// </summary>
	public void SetActorObject_bw ()
	{
		if ( _battleMgr._friendList != null && _battleMgr._friendList.Count > 0)
		{
			_actorObjPo = null;
			
			int randomId = Random.Range(0, _battleMgr._friendList.Count);
			int count = 0;
			foreach ( ActorObjectPojo_bw po in _battleMgr._friendList.Values)
			{
				if (po._actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
				{
					_actorObjPo = po;
					if (count >= randomId)
						return;
				}
				count ++;
				
			}					
		}
	}
	
	private void GetMoveRangeMgr_bw() 
	{
		// Without a NearMap object the move area stays null, and edge placements fall back to the
		// camera's screen edges.
		GameObject tempGo = GameObject.Find("NearMap");
		if (tempGo == null)
		{
			Debug.Log ("no map load");
			return;
		}
		_moveRangeMgr = tempGo.GetComponent<MoveArea_bw>();
	}
	
	public void SetActorObject_bw (ActorObjectPojo_bw po)
	{
		_actorObjPo = po;
	}
	
	public void InitPositionMessage_bw(long targetId, Vector3 p, int d)
	{
		if (_battleMgr._friendList != null && _battleMgr._friendList.ContainsKey (targetId))
		{
			_actorObjPo = _battleMgr._friendList[targetId];
		}
		
		if (_actionMgr != null)
		{
			Vector3 dir = Vector3.zero;
			dir.x = d;
			dir.y = 1;
			_actionMgr.Init (_initName, dir, 0, p, null);
		}
		_actionMgr.UpdateDepth();
	}
	
	public void SetInitData_bw(ActorObjectPojo_bw po, float t, float b, float l, float r, float w, float h)
	{
		_initTop = t;
		_initBottom = b;
		_initLeft = l;
		_initRight = r;
		
		_cellW = w;
		_cellH = h;
		_actorObjPo = po;
	}
	
	/// <summary>
	/// Calls the base Start, then caches the action and move managers, the 2D camera and the map
	/// move area that later placements use.
	/// </summary>
	void Awake ()
	{
		Start();
		
		if (_actionMgrField == null)
			_actionMgrField = GetComponent<ActionMgr_bw>();
		
		if (_moveMgr == null)
			_moveMgr =  GetComponent<MoveMgr_bw>();
		
		_camera2D = GameObject.Find ("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
		
		GetMoveRangeMgr_bw();
		
	}
	
	public void Init (int type, int orderId, int r, int c, float s) 
	{
		if (_actionMgrField == null)
			_actionMgrField = GetComponent<ActionMgr_bw>();
		if (_actionMgr != null)
		{
			if (s > 0)
				_actionMgr.Scale = s;
		}
		if (_actorObjPo == null)
		{
			SetActorObject_bw();
		}
		
		// Types 4, 7 and 9 use a fixed cell, 8 and 10 a random row in column c, 1 a random side
		// and 6 the right side; any other type leaves the actor where it is.
		switch(type)
		{
			case 1:
				InitRandomLeftOrRight_bw(orderId);
				break;
			case 4:
				InitFixedPosition_bw(r, c);
				break;
			case 6:
				InitRandomRight_bw(orderId);
				break;
			case 9:
				InitFixedPosition_bw(r, c);
				break;
			case 7:
				InitFixedPosition_bw(r, c);
				break;
			case 8:
				InitRandomColoum_bw (r, c);
				break;
			
			case 10:
				InitRandomColoum_bw (r, c);
				break;
		}
	}
	
	public void EnterSceneMove_bw (int moveId, Vector3 position, float speed)
	{
		_moveMgr._moveTotalSpeed = speed;
		_moveMgr.BeginMove_bw (moveId, position, Vector3.zero, null);
	}
	
	/// <summary>
	/// Faces dir, but turns left when the start position lies left of the current one.
	/// </summary>
	public void EnterSceneStand_bw (Vector3 position, int dir)
	{
		Vector3 dirV = Vector3.zero;
		dirV.y = 1;
		dirV.x = dir;
		if (position.x < transform.position.x)
			dirV.x = -1;					
		
		_actionMgr.Init (_initName, dirV, 0, position, null);
	}
	
	public void InitRandomColoum_bw(int row, int column)
	{
		// Integer Random.Range excludes its upper bound, so rows runs from 1 to row minus 1.
		int rows = Random.Range(1, row);
		
		Vector3 position = transform.position;
		// Centre of a 1-based cell: with left 0, cell width 100 and column 3, x is 0 + 200 + 50 =
		// 250.
		position.x = _initLeft + (column - 1) * _cellW + _cellW / 2;
		position.y = _initBottom + (rows - 1) * _cellH + _cellH / 2;
		transform.position = position;
		
		if (_actionMgr != null)
		{
			Vector3 dir = Vector3.zero;
			dir.x = 1;
			if (_actorObjPo != null)
			{
				if (_actorObjPo._gameObject.transform.position.x < position.x)
					dir.x = -1;
			}
			
			_actionMgr.Init (_initName, dir, 0, position, null);
		}		
	}
	
	public void InitFixedPosition_bw(int row, int column)
	{
		Vector3 position = transform.position;
		position.x = _initLeft + (column - 1) * _cellW + _cellW / 2;
		position.y = _initBottom + (row - 1) * _cellH + _cellH / 2;
		
		transform.position = position;
		
		if (_actionMgr != null)
		{
			Vector3 dir = Vector3.zero;
			dir.x = 1;
			if (_actorObjPo != null)
			{
				if (_actorObjPo._gameObject.transform.position.x < position.x)
					dir.x = -1;
			}
			
			_actionMgr.Init (_initName, dir, 0, position, null);
		}
		
		if (IfSendMessage)
		{
			Debug.Log ("Don't allow add monster in GC_Guding when IfSendMessage == true");
		}		
	}
	
	/// <summary>
	/// Same cell formula, but with the bounds and direction passed in; the transform moves only
	/// when an action manager exists.
	/// </summary>
	public void InitFixedPosition_bw (int dir, float l, float b, float w, float h, int r, int c)
	{		
		Vector3 position = transform.position;
		position.x = l + (c - 1) * w + w / 2;
		position.y = b + (r - 1) * h + h / 2;		
		
		if (_actionMgr != null)
		{
			Vector3 dirV = Vector3.zero;
			dirV.x = dir;
			dirV.y = 1;
			transform.position = position;
			_actionMgr.Init (_initName, dirV, 0, position, null);
		}		
		
		if (IfSendMessage)
		{
			Debug.Log ("Don't allow add monster in GC_Guding when IfSendMessage == true");
		}
	}
	
	public void InitRandomLeftOrRight_bw (int orderId)
	{
		// Yields 1 or 2, an even chance of entering from the left or the right.
		int random = Random.Range(1,3);
		Vector3 dir = Vector3.zero;
		if (random == 1)
		{
			InitRandomLeft_bw(orderId);
			dir.x = 1;
		}
		else
		{
			InitRandomRight_bw(orderId);
			dir.x = -1;
		}
			
	}
	
	private void InitRandomRight_bw(int orderId)
	{
		// Nothing is placed unless a living target exists.
		if (_actorObjPo == null)
		{
			SetActorObject_bw();
		}
	
		if ( _actorObjPo != null )
		{
			Vector3 position = transform.position;
			// Keeps the spawn 50 units inside the top and bottom of the move area.
			position.y = Random.Range(_actionMgr._moveArea.BottomMax + 50, _actionMgr._moveArea.TopMax - 50);
			
			float rightMax = 0;
			if (_moveRangeMgr != null)
			{
				rightMax = _moveRangeMgr.RightMax;
			}
			else
			{
				rightMax = _camera2D.transform.position.x + _camera2D.screenWidth/2;
			}
			
			Vector3 dir = Vector3.zero;
			
			// Starts 80 to 150 units beyond the right edge, outside the area, facing left toward
			// it.
			position.x = Random.Range(rightMax + 80, rightMax + 150);
			dir.x = -1;

			if (_actionMgr != null)
			{
				_actionMgr.PlayStandAction_bw (_standName, dir);
			}
			
			transform.position = position;
			_actionMgr.UpdateDepth();
			
			if (IfSendMessage)
			{
				// Reports the current monster index, this actor's session and player id, the order
				// id, the target's session, the position and the facing.
				GameSendMsg.MutiplePveMonsterAddition_bw(_battleMgr.GetCurrentMonstersIndex_bw(), this.SessionId, this.PlayerPojo.Id, orderId, _actorObjPo.SessionId, transform.position, (int)dir.x);
			}
		}
	}
	
	private void InitRandomLeft_bw(int orderId)
	{
		if (_actorObjPo == null)
		{
			SetActorObject_bw();
		}
		
		if ( _actorObjPo != null )
		{
			Vector3 position = transform.position;
			position.y = Random.Range(_actionMgr._moveArea.BottomMax + 50, _actionMgr._moveArea.TopMax - 50);
			
			float leftMax = 0;
			if (_moveRangeMgr != null)
			{
				leftMax = _moveRangeMgr.LeftMax;
			}
			else
			{
				leftMax = _camera2D.transform.position.x - _camera2D.screenWidth/2;
			}
			
			Vector3 dir = Vector3.zero;
			
			// Mirrors the right side: 80 to 150 units beyond the left edge, facing right.
			position.x = Random.Range(leftMax - 150, leftMax - 80);
			dir.x = 1;

			if (_actionMgr != null)
			{
				_actionMgr.PlayStandAction_bw (_standName, dir);
			}
			
			transform.position = position;
			_actionMgr.UpdateDepth();
			
			if (IfSendMessage)
			{
				GameSendMsg.MutiplePveMonsterAddition_bw(_battleMgr.GetCurrentMonstersIndex_bw(), this.SessionId, this.PlayerPojo.Id, orderId, _actorObjPo.SessionId, transform.position, (int)dir.x);
			}
		}
		
	}
}
