/////////////////////////////////////////////////////////////////////////
// UI副本列表显示处理
/////////////////////////////////////////////////////////////////////////
using UnityEngine;

/// <summary>
/// One entry in the copy list grid, filled by PVEMoreMgr_bw.CreateCopyList_bw through InitData_bw;
/// its button sends a room-create request for the stored copy id.
/// </summary>
public class CopyItemMgr_bw : MonoBehaviour 
{
    public UILabel _CopyName = null;
    public UITexture _CopyTex = null;
    public UILabel _Money = null;
    public UILabel _Prestige = null;
    public UILabel _lbLeftCount = null;
    // 所在的副本类别控制 
    private PVEMoreMgr_bw _PVEMgr;
    private GameScenePojo_bw _scene;
    // 改子物体当前显示的副本ID
    private int _SceneId = -1;
    public UIImageButton _createButton;//创建副本
    public UILabel _levelLock;          //等级锁显示

    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="sence"></param>
    /// <param name="leftcount"></param>
    /// <param name="ctrl"></param>
	public void InitData_bw(GameScenePojo_bw sence, string leftcount, PVEMoreMgr_bw ctrl)
    {
        this.gameObject.SetActive(true);
        if((bool)_lbLeftCount)
        {
            // Text 4021 is a format string that takes the remaining daily count for this copy.
            _lbLeftCount.text = string.Format(ExlDataMgr.GetText(4021),GetDailyCount(sence.CopyID));
        }
        //等级锁显示
        if((bool)_levelLock)
        {
            _levelLock.text = string.Empty;
           
        }
        _CopyName.text = sence.CopyName;
        _CopyTex.material = MaterialRenderMgr_bw.Instance.ObtainTextureMaterial_bw(sence.CopyIcon, _CopyTex, true);

        _SceneId = sence.CopyID;
        _PVEMgr = ctrl;

        // Below the lock level the create button is disabled, and the count label shows the lock
        // level in red instead of the remaining count.
        if (Game.ClientRoleInfo.role_level < sence.LvLock)
        {
            _createButton.enable = false;
            if((bool)_lbLeftCount)
            {
                _lbLeftCount.text = "[ff0000]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_5416) + sence.LvLock.ToString();
            }
        }
        else
        {
            _createButton.enable = true;
            if((bool)_lbLeftCount)
            {
                _lbLeftCount.text = string.Format(ExlDataMgr.GetText(4021), GetDailyCount(sence.CopyID));
            }
        }

        _scene = sence;

        if((bool)_lbLeftCount)
        {
            _lbLeftCount.gameObject.SetActive(true);
        }
    }

    private int GetDailyCount(int id)
    {
        // The first matching entry wins; a copy missing from the list reports 0 remaining.
        foreach (socket_struct.S2CStructCount countInfo in Game.Instance._HeroCopyCountInfoList)
        {
            if (id == countInfo.copyId)
            {
                return countInfo.leftCount;
            }
        }
        return 0;
    }

    private void OnCreateRoomBtn_bw()
    {
		if(_SceneId > 0 && _PVEMgr != null ) {
            GameScenePojo_bw pojoScene = _PVEMgr.GetMGameScene_bw(_SceneId);
            // The lock is checked again at click time against the scene from the manager; if it is
            // still locked, a system text with the lock level is shown and no request is sent.
            if (Game.ClientRoleInfo.role_level < pojoScene.LvLock)
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_2018, new object[] { pojoScene.LvLock });
                return;
            }

			GameSendMsg.MutiplePveRoomCreate_bw(_SceneId );
		} 
    }

    void OnEnable()
    {

    }
}
