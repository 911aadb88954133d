/*
 * Builds a reward tooltip: one label per reward, stacked from the top inside a background whose
 * height grows with the count, with the title placed above the first row.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class BattleboxTips : MonoBehaviour
{
    public GameObject labObj;
    public UILabel TipName;
    public UILabel Lab;
    public UISprite bg;
    private int lineWidth = 340;
    private int cntPerLine = 2;
    private int lineHeight = 30;
    private int xOffset = 20;

    void Start()
    {

    }

    public void CreatRewardTips(List<socket_struct.StructReward> pbawards)
    {
        // An empty list only clears the title; the background and any labels are left as they
        // were.
        if (pbawards.Count == 0)
        {
            TipName.text = string.Empty;
            return;
        }

        int cnt = pbawards.Count;

        float bgLen = cnt;
        // Width is 230 and height 30 × (count + 2), e.g. 3 rewards give 150.
        Vector3 bgSize = new Vector3(lineWidth - 110, lineHeight * (bgLen + 2), 0);
        Vector3 bgPos = new Vector3(bgSize.x / 2, bgSize.y / 2, 0);
        bg.transform.localScale = bgSize;
        bg.transform.localPosition = bgPos;
        for (int i = 0; i < bgLen; i++)
        {
            StructReward sreward = pbawards[i];

            GameObject label = GameObject.Instantiate(labObj) as GameObject;
            label.transform.parent = gameObject.transform;
            label.transform.localScale = new Vector3(20, 20, 0);
            // Row i sits at height − 30(i + 1) − 30, e.g. for 3 rewards: 90, 60, 30.
            float py = bgSize.y - (i + 1) * lineHeight-30;
            label.transform.localPosition = new Vector3(0 + xOffset, py, 0);

            UILabel lab = label.GetComponent<UILabel>();
            lab.text = RewardList.BuildStrByAAward(sreward);
        }
        // The title sits at height − 23, just above the first row.
        float tipy = bgSize.y - lineHeight + 7;
        TipName.transform.localPosition = new Vector3(-10 + xOffset, tipy, 0);
        Lab.text = string.Empty;
    }
}
