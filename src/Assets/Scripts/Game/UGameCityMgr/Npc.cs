/*
 * Keeps one quest marker over a city NPC and opens its dialogue when clicked. InitData_bw sets the
 * NPC id, and Update checks the markers against the quest manager every frame.
 */
using UnityEngine;

/// <summary>
/// 主城里的NPC: 头上按任务状态显示可交(?)/可接(!)标记; 被点到时打开它的对话(讨论中心)
/// </summary>
public class Npc : MonoBehaviour
{
    public int _NPCID;
    public GameObject _AcceptMark;      //有可接任务
    public GameObject _FinishMark;      //有可交任务

    public void InitData_bw(int npcId)
    {
        _NPCID = npcId;
        RefreshQuestMark_bw();
    }

    void Update()
    {
        RefreshQuestMark_bw();
    }

    void RefreshQuestMark_bw()
    {
        bool canFinish = Game.QuestMgr.CanFinishQuestInNPC_bw(_NPCID);
        if (_FinishMark != null && _FinishMark.activeSelf != canFinish)
        {
            _FinishMark.SetActive(canFinish);
        }
        // The accept mark is forced off whenever the finish mark is on, so at most one marker
        // shows at a time.
        bool canAccept = !canFinish && Game.QuestMgr.CanAcceptQuestInNPC_bw(_NPCID);
        if (_AcceptMark != null && _AcceptMark.activeSelf != canAccept)
        {
            _AcceptMark.SetActive(canAccept);
        }
    }

    void OnClick()
    {
        // If no GuideGlobalMgr_bw exists in the scene, the click does nothing.
        GuideGlobalMgr_bw guide = (GuideGlobalMgr_bw)FindObjectOfType(typeof(GuideGlobalMgr_bw));
        if (guide != null)
        {
            guide.OpenDiscussCenter(_NPCID);
        }
    }
}
