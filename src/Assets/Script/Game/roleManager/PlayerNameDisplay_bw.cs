/*
 * Keeps a name label and a row of badge sprites floating over one actor. SetPlayerName binds the
 * actor, reparents this object under ParentTransform, fills the text and badges, and reads a fixed
 * offset from the role or monster table. Update then follows the actor each frame by projecting
 * its position through camera2d to the screen and back through camera. Draw depth comes from
 * PlayerNameDepthControl by the actor's y and is released in OnDisable. For the local player,
 * UpdateNameBoard_bw refreshes badges and text every five seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

//显示玩家名字，怪物名字
public class PlayerNameDisplay_bw : MonoBehaviour
{
	private Vector3 m_Vector;
	private int m_iPlayType;
	private ActorObjectPojo_bw _PO;
	private bool _IsMainRole;
	private bool _IsShowLevel;
	public Transform ParentTransform;
	public UILabel UIName;
	public Camera camera2d;
	public Camera camera;
	public bool isHidden = false;
    public List<UISprite> showBoardList;


	private Vector3 oldVector = Vector3.zero;

	public bool Working = true;

	private string GetRankIcon(int rankNum)
	{
		// Maps ranks 1 to 3 to a sprite name; any other rank gives an empty string.
		if(rankNum == 1)
		{
			return "mingzhuan_1";
		}
		else if(rankNum == 2)
		{
			return "fengyun_1";
		}
		else if(rankNum == 3)
		{
			return "yangming_1";
		}
		return string.Empty;
	}

    private void SetRankIconList(List<socket_struct.StructIntKeyValue> rankInfoList, string VIPTexName, string KnightTexName)
    {
        // Builds badge sprite names from rank pairs and shows them right-aligned in showBoardList.
        Dictionary<int, string> tPrestigeAndTextureName = new Dictionary<int, string>();
        List<string> tDisPlayStrList = new List<string>();

        if (null != rankInfoList)
        {
            foreach (StructIntKeyValue item in rankInfoList)
            {
                // Keys 1 and 6 give one sprite for value 1 and another for values 2 to 5. Keys 2
                // to 5 give a sprite only for value 1, and other pairs add nothing. A key repeated
                // in the list makes Dictionary.Add throw.
                switch (item.key)
                {
                    case 1:
                        if (1 == item.value)//第1名
                        {
                            tPrestigeAndTextureName.Add(1, "Design_1");
                        }
                        else if (2 <= item.value && 5 >= item.value)
                        {
                            tPrestigeAndTextureName.Add(1, "Design_2");
                        }
                        break;
                    case 2:
                        if (1 == item.value)
                        {
                            tPrestigeAndTextureName.Add(2, "Design_5");
                        }
                        break;
                    case 3:
                        if (1 == item.value)
                        {
                            tPrestigeAndTextureName.Add(3, "Design_6");
                        }
                        break;
                    case 4:
                        if (1 == item.value)
                        {
                            tPrestigeAndTextureName.Add(4, "Design_7");
                        }
                        break;
                    case 5:
                        if (1 == item.value)
                        {
                            tPrestigeAndTextureName.Add(5, "Design_8");
                        }
                        break;
                    case 6:
                        //最佳伴侣
                        if (1 == item.value)
                        {
                            tPrestigeAndTextureName.Add(6, "Design_3");
                        }
                        else if (2 <= item.value && 5 >= item.value)
                        {
                            tPrestigeAndTextureName.Add(6, "Design_4");
                        }
                        break;
                    default:
                        break;

                }
            }
        }
        // Display order is the VIP name, then keys 6, 1, 5, 3, 4, 2, then the knight texture
        // unless it is empty or "0".
        if (!string.IsNullOrEmpty(VIPTexName))
        {
            tDisPlayStrList.Add(VIPTexName);
        }
        if (tPrestigeAndTextureName.ContainsKey(6))
        {
            tDisPlayStrList.Add(tPrestigeAndTextureName[6]);
        }
        if (tPrestigeAndTextureName.ContainsKey(1))
        {
            tDisPlayStrList.Add(tPrestigeAndTextureName[1]);
        }
        if (tPrestigeAndTextureName.ContainsKey(5))
        {
            tDisPlayStrList.Add(tPrestigeAndTextureName[5]);
        }
        if (tPrestigeAndTextureName.ContainsKey(3))
        {
            tDisPlayStrList.Add(tPrestigeAndTextureName[3]);
        }
        if (tPrestigeAndTextureName.ContainsKey(4))
        {
            tDisPlayStrList.Add(tPrestigeAndTextureName[4]);
        }
        if (tPrestigeAndTextureName.ContainsKey(2))
        {
            tDisPlayStrList.Add(tPrestigeAndTextureName[2]);
        }

        if (!string.IsNullOrEmpty(KnightTexName) && KnightTexName != "0")
        {
            tDisPlayStrList.Add(KnightTexName);
        }

        // Leading slots are disabled so the badges fill the end of the row: 4 slots and 2 names
        // hide slots 0 and 1 and fill slots 2 and 3. With more names than slots the count is
        // negative, nothing is hidden and only the first names that fit are shown.
        int tFailureNum = showBoardList.Count - tDisPlayStrList.Count;
        int i = 0;
        for (; i < tFailureNum; i++)
        {
            showBoardList[i].enabled = false;
        }
        //有效标牌
        int PrestigeIndex = 0;
        for (; i < showBoardList.Count;i++ )
        {
            showBoardList[i].enabled = true;
            showBoardList[i].spriteName = tDisPlayStrList[PrestigeIndex];
            PrestigeIndex++;
        }
    }

	/// <summary>
	/// change marks main-role mode and levelDis adds the "Lv.N" prefix. playType is stored as
	/// PlayType: 2 reads the offset from the monster table, and any value above 0 enables badges in
	/// main-role mode.
	/// </summary>
	public void SetPlayerName(ActorObjectPojo_bw po,Color color,bool levelDis, bool change,int playType,bool show = true)
	{
		_IsMainRole = change;
		_IsShowLevel = levelDis;
		PlayType = playType;
		if(_IsMainRole)//只有主角能调用
		{
			// The five-second refresh starts after a five-second delay, and only for the local
			// player's own board.
			if(po.SessionId == Game.ClientRoleInfo.role_id)
				InvokeRepeating("UpdateNameBoard_bw",5,5);
		}
		if(UIName != null && po != null)
		{
			// Assigning parent keeps the world transform, so local scale and rotation are saved
			// and restored to keep their previous local values under the new parent.
			Vector3 scaleHint = this.transform.localScale;
			Quaternion RotatingHint = this.transform.localRotation;
			this.transform.parent = ParentTransform;
			this.transform.localScale = scaleHint;
			this.transform.localRotation = RotatingHint;
			_PO = po;
			if(_IsMainRole &&  PlayType > 0)
			{
				//玩家称号
				string _vipLevelStr = string.Empty;

				// The local player's VIP level comes from Game.VipMgr and other actors use the
				// level on their PlayerPojo; level 0 shows no VIP badge.
				if(_IsMainRole && _PO.SessionId == Game.ClientRoleInfo.role_id)
				{
					if(Game.VipMgr.Vip.Level > 0)
					{
						_vipLevelStr = Game.VipMgr.Vip.Level.ToString();
					}
				}
				else
				{
					if(_PO._moveMgr.PlayerPojo.VIPLevel > 0)
					{
						_vipLevelStr = _PO._moveMgr.PlayerPojo.VIPLevel.ToString();
					}
				}
                string tKnityStr = ExlField_Title.GetTexture(_PO._moveMgr.PlayerPojo.Prestige);
				SetRankIconList(_PO._moveMgr.PlayerPojo.RankInfoList, _vipLevelStr, tKnityStr);
			}
			else
			{
                for (int i = 0; i < showBoardList.Count; i++)
                {
                    showBoardList[i].enabled = false;
                }
			}
			if(_IsShowLevel)
			{
				UIName.text = string.Format("Lv.{0} {1}",_PO._moveMgr.PlayerPojo.B_Level,_PO._moveMgr.PlayerPojo.Name);
			}
			else
			{
				UIName.text = string.Format("{0}",_PO._moveMgr.PlayerPojo.Name);
			}
			UIName.color = color;
			Visible = show;
			UIName.gameObject.layer = 8;
			// The offset is read once here and reused by every later SetTargetPosition call.
			VPosition = GetTargetPosition_bw(_PO);
			SetTargetPosition(_PO, VPosition);
		}
	}

    public void Remove()
    {
        Destroy(this.gameObject);
    }
	public bool Visible
	{
		set{
			// Working also steers Update, which keeps the object active or inactive each frame;
			// the getter reads only the active flag.
			Working = value;
			this.gameObject.SetActiveRecursively(value);
		}
		get{
			return this.gameObject.active;
		}
	}

	//更新角色头上的称号
	public void UpdateNameBoard_bw()
	{
		// Inactive boards are skipped; otherwise this repeats SetPlayerName's badge and text logic
		// with current data.
		if(!this.gameObject.active)
		{
			return;
		}
		if(_IsMainRole && Game.ClientRoleInfo != null && PlayType > 0)
		{
			//玩家称号
			string _vipLevelStr = string.Empty;
			if(_IsMainRole && _PO.SessionId == Game.ClientRoleInfo.role_id)
			{
				if(Game.VipMgr.Vip.Level > 0)
				{
					_vipLevelStr = Game.VipMgr.Vip.Level.ToString();
				}
			}
			else
			{
				if(_PO._moveMgr.PlayerPojo.VIPLevel > 0)
				{
					_vipLevelStr = _PO._moveMgr.PlayerPojo.VIPLevel.ToString();
				}
			}
            string tKnityStr = ExlField_Title.GetTexture(_PO._moveMgr.PlayerPojo.Prestige);
			SetRankIconList(_PO._moveMgr.PlayerPojo.RankInfoList, _vipLevelStr, tKnityStr);
		}
		else
		{
            for (int i = 0; i < showBoardList.Count; i++)
            {
                showBoardList[i].enabled = false;
            }
		}
		if(_IsShowLevel)
		{
			UIName.text = string.Format("Lv.{0} {1}",_PO._moveMgr.PlayerPojo.B_Level,_PO._moveMgr.PlayerPojo.Name);
		}
		else
		{
			UIName.text = string.Format("{0}",_PO._moveMgr.PlayerPojo.Name);
		}
	}

	private Vector3 VPosition {
		get {
					return m_Vector;
		}
		set {
			m_Vector = value;
		}
	}

	public int PlayType {
		get {
						return m_iPlayType;
		}
		set {
			m_iPlayType = value;
		}
	}

	void OnDisable()
	{
		// Releases the depth the label currently holds.
		PlayerNameDepthControl.RemoveDepth(UIName.depth);
	}
			 
	private void SetTargetPosition(ActorObjectPojo_bw gTarget, Vector3 v)
	{
		// Depth is reassigned only when the actor's y changed since the last call. oldVector
		// starts at zero, so an actor at y = 0 keeps its initial depth until it moves. The
		// previous negated depth is released, a depth for the integer y is taken, and its negation
		// goes to the label and to enabled badges only; y = 3.7 requests GetValidDepth(3).
		if(gTarget!=null && gTarget._actionMgr != null)
		{
            Vector3 tTargetPos = _PO._gameObject.transform.position;
            if (oldVector.y != tTargetPos.y)
            {
                oldVector.y = tTargetPos.y;
                PlayerNameDepthControl.RemoveDepth(-UIName.depth);
                int tNewDepth = PlayerNameDepthControl.GetValidDepth((int)tTargetPos.y);
                UIName.depth = -tNewDepth;
                foreach (UISprite item in showBoardList)
                {
                    if (item.enabled)
                    {
                        item.depth = -tNewDepth;
                    }
                }
            }
            // The table offset is added in world units before projecting.
            tTargetPos.y += v.y;
            tTargetPos.x += v.x;

            // The point goes from world to screen through the 2D camera, then from screen back to
            // world through camera. z is zeroed in world and again in local space so the label
            // stays on the UI plane.
            Vector3 backPos = camera2d.WorldToScreenPoint(tTargetPos);
			backPos = camera.ScreenToWorldPoint(backPos);
			backPos.z = 0;
            this.transform.position = backPos;
			Vector3 UIPosition = transform.localPosition;
			UIPosition.z = 0;
			this.transform.localPosition = UIPosition;
		}
	}

	private Vector3 GetTargetPosition_bw(ActorObjectPojo_bw po)
	{
		// Parses "x,y" from the model-name-position field, so "10,120" gives (10, 120, 0). A value
		// without exactly two parts leaves the offset at zero, and a non-integer part makes
		// int.Parse throw.
		Vector3 _offPosition = Vector3.zero;
		if(_PO != null && _PO._actionMgr != null)
		{
			int _direction = 1;
			if(_PO._actionMgr.CurrentDirection().x < 0)
			{
				_direction = -1;
			}
			// PlayType 2 looks up the monster table by the player record's Id; any other type uses
			// the role table by _playerPojoId.
			if(PlayType == 2)
			{
				int _id = _PO._moveMgr.PlayerPojo.Id;
				ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(_id);
				int _off  = 0;
				if(row != null && row.GetRowField(ExlField_Monsters.ModelNamePosition)!= null)
				{
					string modelPosition = row.GetRowField(ExlField_Monsters.ModelNamePosition).ToString();
					string[] modelPostionArray = modelPosition.Split(new char[]{','});
					if(modelPostionArray.Length == 2)
					{
						int xPosition = int.Parse(modelPostionArray[0]);
						int yPosition = int.Parse(modelPostionArray[1]);
						_offPosition.x = xPosition;
						_offPosition.y = yPosition;
					}
				}
			}
			else
			{
				int _id = (int)_PO._playerPojoId;
				ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(_id);
				int _off  = 0;
				if(row != null && row.GetRowField(ExlField_Role.ModelNamePosition)!= null)
				{
					string modelPosition = row.GetRowField(ExlField_Role.ModelNamePosition).ToString();
					string[] modelPostionArray = modelPosition.Split(new char[]{','});
					if(modelPostionArray.Length == 2)
					{
						int xPosition = int.Parse(modelPostionArray[0]);
						int yPosition = int.Parse(modelPostionArray[1]);
						_offPosition.x = xPosition;
						_offPosition.y = yPosition;
					}
				}
			}
		}
		
		return _offPosition;
	}
			
	void Update()
	{
		// Unity stops calling Update on an inactive object, so once Working is false the board
		// stays hidden until Visible is set to true again.
		if(Working)
		{
			// isHidden stops position tracking but does not deactivate the board.
			if(!isHidden)
				SetTargetPosition(_PO, VPosition);
			this.gameObject.SetActiveRecursively(true);
		}
		else
		{
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
  	void Awake()
	{
		// Any reference not set in the Inspector is found by scene object name. If that object is
		// missing, Find returns null and the GetComponent call throws.
		if(ParentTransform == null)
		{
			ParentTransform = GameObject.Find("PanelDisplayName").GetComponent<Transform>();
		}
		if(camera == null){
			camera = GameObject.Find("Camera").GetComponent<Camera>();
		}
		if(camera2d == null){
			camera2d = GameObject.Find("Camera2D").GetComponent<Camera>();
		}
	}
}
