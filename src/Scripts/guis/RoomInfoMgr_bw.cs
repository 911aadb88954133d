/*
 * One row of the room list. Awake finds the object named "PVEMore" and keeps its PVEMoreMgr_bw;
 * Display_bw needs it to turn a copy id into a scene. Display_bw copies a room record into the
 * labels and restores the highlight when the hall's current selection has this room id. Clicking
 * the row selects it in the hall and immediately sends an enter request.
 */
using UnityEngine;

public class RoomInfoMgr_bw : MonoBehaviour
{

    public UILabel _CopySceneName;
    public UILabel _RoleNum;
    public UILabel _CopyLevel;
    public UILabel _RoleName;
    public UILabel _lbRoomId;

    private int _RoomId;
    private int _SceneLevel;
    private string _SceneName;
    private int _SceneId;

    private PVEMoreMgr_bw _PveMoreMgr;

    public UILabel _lbState;
    public GameObject _selectImg;
    public RoomHallMgr_bw _hallCotrol;
    public void Display_bw(socket_struct.StructPveBattleRoom room, RoomHallMgr_bw hall)
    {
        if (room != null)
        {
            _RoomId = room.room_id;
            _lbRoomId.text = room.room_id.ToString();
            // This return happens before _hallCotrol is set, so OnClick does nothing on a row that
            // has never been fully displayed.
            if (room.copy_id <= 0 && this._PveMoreMgr == null)
            {
                return;
            }
            _hallCotrol = hall;
			Selected(false);
			if(_hallCotrol._curRoomItem != null){
				Selected(_hallCotrol._curRoomItem.GetRoomId_bw() == _RoomId);
			}
            GameScenePojo_bw scene = this._PveMoreMgr.GetMGameScene_bw(room.copy_id);
            // If no scene is found, the previous scene id, name and level stay in place, which
            // matters because rows are reused for other rooms.
            if (scene != null)
            {
                _SceneId = room.copy_id;
                _SceneName = scene.CopyName;
                _SceneLevel = scene.LvLock;
            }

            _CopySceneName.text = _SceneName;

            _lbState.text = room.state == 0 ? ExlDataMgr.GetText(4109) : ExlDataMgr.GetText(4018);

            int roomMaxNum = room.size; //最大人数
            //房主  
            if (room.ownerName == null)
            {
                _RoleName.text = string.Empty;
            }
            else
            {
                _RoleName.text = room.ownerName;
            }
            int currNum = room.playerCount;
            _RoleNum.text = currNum.ToString() + "/" + roomMaxNum.ToString();
            // The count text changes to the full text only on exact equality. For example, 4 of 4
            // shows text 4019, while 3 of 4 shows "3/4".
            if (currNum == roomMaxNum)
            {
                //如果满人，则显示满人信息
                _RoleNum.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4019);
            }
            _CopyLevel.text = _SceneLevel.ToString();
            // The colour is only ever set to red here, so a reused row keeps red after showing a
            // room the player could not reach.
            if (Game.ClientRoleInfo.role_level < _SceneLevel)
                _CopyLevel.color = Color.red;
        }
    }
    private void OnRoomEnter_bw()
    {
        if (this._PveMoreMgr._RoomStatus == 3)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_4044);
            return;
        }
        GameSendMsg.MutiplePveRoomEnter_bw(_RoomId);
    }
    public int GetRoomId_bw()
    {
        return this._RoomId;
    }

    public int GetSceneId_bw()
    {
        return this._SceneId;
    }

    void Awake()
    {
        _PveMoreMgr = GameObject.Find("PVEMore").GetComponent<PVEMoreMgr_bw>();
    }

    void OnClick(){
        if (this._hallCotrol)
        {
			this._hallCotrol.OnSelectRoom(_RoomId);
			OnRoomEnter_bw();
		}
    }
	
	public void Selected(bool bshow){
		if (_selectImg)	_selectImg.SetActive(bshow);
	}
}
