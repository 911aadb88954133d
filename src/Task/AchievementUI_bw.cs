/*
 * Achievement panel that listens to three AchievementMgr events only while enabled. On enable it
 * draws the current state immediately. RefreshView ignores its list argument and rebuilds the grid
 * from the manager's category and Data: a header for each category, followed by that category's
 * achievements. The point label and the reward popup are each updated by their own event.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 成就界面: 按分类列出服务器下发的成就和进度, 显示成就点; 领奖后显示奖励和新的成就点
/// </summary>
public class AchievementUI_bw : MonoBehaviour
{
    public UILabel _PointLbl;
    public UIGrid _Grid;
    public GameObject _CategoryPrefab;
    public GameObject _ItemPrefab;

    void OnEnable()
    {
        Game.AchievementMgr.RefreshViewEvt += RefreshView;
        Game.AchievementMgr.RefreshAPEvt += RefreshAPLabel;
        Game.AchievementMgr.ShowAchieveRewardEvt += ShowAchieveReward;

        RefreshAPLabel(Game.ClientRoleInfo.achieve_point);
        RefreshView(null);
    }

    void OnDisable()
    {
        Game.AchievementMgr.RefreshViewEvt -= RefreshView;
        Game.AchievementMgr.RefreshAPEvt -= RefreshAPLabel;
        Game.AchievementMgr.ShowAchieveRewardEvt -= ShowAchieveReward;
    }

    void RefreshView(List<AchvDetailDataModuel> list)
    {
        // The grid is cleared before the null check, so it ends up empty when the manager has no
        // data.
        NGUITools.RemoveChildImmediate(_Grid.transform);
        if (Game.AchievementMgr.Data == null)
        {
            return;
        }
        for (int i = 0; i < Game.AchievementMgr.category.Count; i++)
        {
            GameObject category = NGUITools.AddChild(_Grid.gameObject, _CategoryPrefab);
            category.GetComponent<UILabel>().text = Game.AchievementMgr.category[i].Name;
            // Data keys start at 1. The category at position i reads Data[i + 1], so category 0's
            // achievements are stored under key 1.
            foreach (AchvDetailDataModuel data in Game.AchievementMgr.Data[i + 1])
            {
                GameObject go = NGUITools.AddChild(_Grid.gameObject, _ItemPrefab);
                go.GetComponent<AchievementItem_bw>().Init(data);
            }
        }
        _Grid.Reposition();
    }

    void RefreshAPLabel(int AchievePoint)
    {
        _PointLbl.text = AchievePoint.ToString();
    }

    void ShowAchieveReward(List<StructReward> list)
    {
        // Shows the claimed rewards through RewardList, anchored to this panel's GameObject.
        RewardList.CreatMessageBox(string.Empty, gameObject, list);
    }
}
