/*
 * Shows an auto-fight panel when the game reports an offline hang in progress. It listens to
 * Game's HangLastCheckEvt only while enabled.
 */
using UnityEngine;

// 离线挂机提示框逻辑
public class BattleAutoFightHangOffline : MonoBehaviour
{
    // 离线挂机 ‘自动战斗’ 的逻辑脚本
    public GameObject m_AutoFight;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means an inactive panel never reacts,
        // and enabling it again does not add a second handler.
        Game.Instance.HangLastCheckEvt += HangLastCheckDelegate;
    }

    void OnDisable()
    {
        Game.Instance.HangLastCheckEvt -= HangLastCheckDelegate;
    }

    // 监听事件， 进游戏， 重连， 副本进而 操作处理
    private void HangLastCheckDelegate(socket_struct.S2CStructCopyAfk hangInfo)
    {
        // A zero copy id or zero time left means no panel is created.
        if(hangInfo.copy_id == 0 || hangInfo.left_time == 0)
        {
            return;
        }

        GameObject go = NGUITools.AddChild(gameObject, m_AutoFight);
        var temp = go.transform.localPosition;
        // Moves the new object 50 units toward negative z relative to this one.
        temp.z += -50;
        go.transform.localPosition = temp;
        AutoFightMgr_bw mgr = go.GetComponent<AutoFightMgr_bw>();

        mgr.HangOfflineActionHandler_bw(hangInfo.copy_id, hangInfo.total_count, hangInfo.call_result_count, hangInfo.interval, hangInfo.left_time, hangInfo.rewards, hangInfo.monster);
    }

}
