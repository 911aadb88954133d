/*
 * Lays out a tooltip for one battle-copy reward entry. It finds the entry whose reward_id matches,
 * sizes and places the background from its reward count, and adds one label per reward. Three or
 * fewer rewards stack in one column; more go in two columns.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class BattleCopyActyTip : MonoBehaviour {
    public GameObject labObj;
    public UILabel title;
    public UISprite bg;
    int lineWidth = 340;
    int cntPerLine = 2;
    int lineHeight = 30;
    int xOffset = 20;
    // Use this for initialization
    void Start () {
	
	}
    public void Fill(List<StructCopyActivityReward> awardList, int awardId)
    {
        // When no entry matches, nothing is sized or added.
        foreach (var aw in awardList)
        {
            if (aw.reward_id == awardId)
            {
                int length = aw.rewards.Count;
                int lineNums;
                // lineNums is half the count plus one, plus one more for an odd count: 1 gives 2,
                // 4 gives 3, 5 gives 4.
                if (length % 2 == 0)
                {
                    lineNums = length / 2 + 1;
                }
                else
                {
                    lineNums = length / 2 + 2;
                }
                Vector3 sc;
                // Width is 150 for up to three rewards and 300 beyond; height is 30 per line, with
                // one extra line for 2 or 3 rewards. So 3 rewards give 30 * (3 + 1) = 120.
                if (length == 1)
                {
                    sc = new Vector3(lineWidth - 190, lineHeight * (lineNums), 0);
                }
                else if (length == 2 || length == 3)
                {
                    sc = new Vector3(lineWidth - 190, lineHeight * (lineNums + 1), 0);
                }
                else
                {
                    sc = new Vector3(lineWidth - 40, lineHeight * (lineNums), 0);
                }
                Vector3 local = new Vector3(sc.x / 2, sc.y / 2, 0);
                bg.transform.localScale = sc;
                bg.transform.localPosition = local;

                if (length <= 3)
                {
                    for (int i = 0; i < length; i++)
                    {
                        StructReward reward = aw.rewards[i];
                        GameObject LabDesc = Instantiate(labObj) as GameObject;
                        LabDesc.transform.parent = this.gameObject.transform;
                        LabDesc.transform.localScale = new Vector3(20, 20, 0);
                        // Rows run down from sc.y, so the first label sits at 120 - 30 = 90 when
                        // there are three rewards.
                        float locy = sc.y - (i + 1) * lineHeight;
                        LabDesc.transform.localPosition = new Vector3(0 + xOffset, locy, 0);
                        UILabel title = LabDesc.GetComponent<UILabel>();
                        title.text = RewardList.BuildStrByAAward(reward);
                    }
                }
                else
                {
                    for (int i = 0; i < length; i++)
                    {
                        StructReward reward = aw.rewards[i];
                        GameObject LabDesc = Instantiate(labObj) as GameObject;
                        LabDesc.transform.parent = this.gameObject.transform;
                        LabDesc.transform.localScale = new Vector3(20, 20, 0);
                        // Even indices take the left column at x 20 and odd ones x 170 (lineWidth
                        // / 2); i 3 lands in row 1 at y sc.y - 60.
                        int x = i % 2;
                        int y = i / 2;
                        float locy = sc.y - (y + 1) * lineHeight;
                        if (x == 0)
                        {
                            LabDesc.transform.localPosition = new Vector3(0 + xOffset, locy, 0);
                        }
                        else
                        {
                            LabDesc.transform.localPosition = new Vector3(lineWidth / 2, locy, 0);
                        }
                        UILabel title = LabDesc.GetComponent<UILabel>();
                        title.text = RewardList.BuildStrByAAward(reward);
                    }
                }
            }
        }
    }
}
