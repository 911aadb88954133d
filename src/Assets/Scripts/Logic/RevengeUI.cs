/*
 * Revenge prompt after an arena defeat. InitData stores the opponent's id and name. Revenge starts
 * a challenge of type RevengeType against that id, cancel tells the server revenge is given up,
 * and either way the prompt destroys itself.
 */
using UnityEngine;

/// <summary>
/// 复仇提示: 有玩家在竞技场打败了你; 点复仇向他发起竞技场挑战, 点放弃告诉服务器不复仇
/// </summary>
public class RevengeUI : MonoBehaviour
{
    public const int RevengeType = 2;   //竞技场挑战类型: 复仇(1 为普通挑战)

    public UILabel _NameLbl;            //对手名字

    private long _TargetId;

    public void InitData(string targetName, long targetId)
    {
        _TargetId = targetId;
        if (_NameLbl != null)
        {
            _NameLbl.text = targetName;
        }
    }

    void OnClickRevenge()
    {
        Game.PlayerInfoList.Clear();
        GameSendMsg.PvAIStart_bw(_TargetId, RevengeType);
        Destroy(gameObject);
    }

    void OnClickCancel()
    {
        GameSendMsg.PvAIUnRevenge_bw();
        Destroy(gameObject);
    }
}
