/*
 * Lists the daily quests. Enabling subscribes to the daily-quest event and then requests the data,
 * and each event rebuilds the grid with one QuestDay_bw per quest id.
 */
using UnityEngine;

/// <summary>
/// 日常任务面板: 打开时向服务器要日常任务, 收到后每个任务显示一个 QuestDay_bw
/// </summary>
public class QuestDayList_bw : MonoBehaviour
{
    public UIGrid _Grid;
    public GameObject _QuestDayPrefab;

    void OnEnable()
    {
        // The handler is subscribed before the request, so it is already in place when the reply's
        // event fires.
        Game.Instance.GetDailyQuestEvt += ShowDailyQuest;
        Game.QuestMgr.GetDailyQuestData();
    }

    void OnDisable()
    {
        Game.Instance.GetDailyQuestEvt -= ShowDailyQuest;
    }

    void ShowDailyQuest()
    {
        // Old rows are removed immediately, so Reposition lays out only the new ones.
        NGUITools.RemoveChildImmediate(_Grid.transform);
        foreach (int questid in Game.QuestMgr.DailyQuests)
        {
            GameObject go = NGUITools.AddChild(_Grid.gameObject, _QuestDayPrefab);
            go.GetComponent<QuestDay_bw>().Init(questid);
        }
        _Grid.Reposition();
    }
}
