/*
 * Builds a reward tooltip for one gift pack. Fill scans the reward list for the entry whose
 * rewardId matches. It sizes and places the background from that entry's reward count, then adds
 * one label per reward, in a single column for up to three rewards and in two columns beyond that.
 * Labels are added to whatever children the object already has.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 好友奖励提示框
/// </summary>
public class FriendsTipLabel : MonoBehaviour
{

    public GameObject labObj;
    public int _DailyId;
    /// <summary>
    /// Layout constants in local units: line width, labels per line, row height and left margin.
    /// </summary>
    int lineWidth = 340;
    int cntPerLine = 2;
    int lineHeight = 30;
    int xOffset = 20;
    public UISprite bg;

    // Use this for initialization
    void Start()
    {

    }
    //实际Fill的时候，礼包内有多少奖励就需要有多少内容显示框（labObj）
    public void Fill(List<StructActivityRewardInfo> awardList, int awardId)
    {
        // Every entry with a matching rewardId is drawn, so duplicate ids stack their labels on
        // one background.
        foreach (var info in awardList)
        {
            if (info.rewardId == awardId) //只显示对应Id的礼包内容
            {
                var rewardNum = info.rewards.Count;

                // Always one line more than the rewards need. For example, 4 rewards give 3 lines,
                // 3 give 3, 1 gives 2 and 0 gives 1.
                int lineNum = 0; //行数，以比实际内容多一行计算高度
                if (rewardNum % cntPerLine == 0)
                {
                    lineNum = rewardNum / cntPerLine + 1;
                }
                else
                {
                    lineNum = rewardNum / cntPerLine + 2;
                }
                //计算背景的大小和坐标， 内容超过三条变换显示
                Vector3 bgScale;
                // One reward gives a 150 × 60 background. Two or three rewards add one more line,
                // so 3 give 150 × 120. Four rewards give 300 × 90.
                if (rewardNum == 1)
                {
                    bgScale = new Vector3(lineWidth - 190, lineHeight * lineNum, 0);
                }
                else if (rewardNum == 2 || rewardNum == 3)
                {
                    bgScale = new Vector3(lineWidth - 190, lineHeight * (lineNum + 1), 0);
                }
                else
                {
                    bgScale = new Vector3(lineWidth - 40, lineHeight * lineNum, 0);
                }
                // The offset by half the size puts the background's lower-left corner at the
                // origin.
                var bgPos = new Vector3(bgScale.x / 2, bgScale.y / 2, 0);

                //设置背景
                bg.transform.localScale = bgScale;
                bg.transform.localPosition = bgPos; 

                if (rewardNum <= 3)//内容少于等于3的时候不换行
                {
                    for (int i = 0; i < rewardNum; i++)
                    {
                        StructReward itemInfo = info.rewards[i];
                        GameObject itemgameObj = (GameObject)GameObject.Instantiate(labObj) as GameObject;
                        itemgameObj.transform.parent = base.gameObject.transform;
                        itemgameObj.transform.localScale = new Vector3(20, 20, 0);
                        //排除offset的像素距离边界，为了适应背景宽度
                        float posy = (bgScale.y - ((i + 1) * lineHeight));
                        itemgameObj.transform.localPosition = new Vector3(0 + xOffset, posy, 0);

                        UILabel label = itemgameObj.GetComponent<UILabel>();
                        label.text = RewardList.BuildStrByAAward(itemInfo);
                    }
                }
                else//超过三条换行
                {
                    for (int i = 0; i < rewardNum; i++)
                    {
                        StructReward itemInfo = info.rewards[i];
                        GameObject itemgameObj = (GameObject)GameObject.Instantiate(labObj) as GameObject;
                        itemgameObj.transform.parent = base.gameObject.transform;
                        itemgameObj.transform.localScale = new Vector3(20, 20, 0);
                        // Even indices go to the left column at x 20 and odd ones to x 170. With 4
                        // rewards the y positions are 60, 60, 30 and 30.
                        var rowMode = i % 2;
                        var index = i / 2;

                        //排除offset的像素距离边界，为了适应背景宽度
                        float posy = (bgScale.y - ((index + 1) * lineHeight));
                        if (rowMode == 0)//双数
                            itemgameObj.transform.localPosition = new Vector3(0 + xOffset, posy, 0);
                        else
                            itemgameObj.transform.localPosition = new Vector3(lineWidth / 2, posy, 0);

                        UILabel label = itemgameObj.GetComponent<UILabel>();
                        label.text = RewardList.BuildStrByAAward(itemInfo);	
                    }
                }
            }
        }
    }

}
