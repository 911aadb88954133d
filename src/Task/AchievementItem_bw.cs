/*
 * One achievement row. Init shows the name and progress as "progress/progTotal" and shows the
 * reward button only when canGetReward is set. It also stores the id that a reward click sends to
 * the server.
 */
using UnityEngine;

/// <summary>
/// 成就界面的一条成就: 名称、进度, 可领奖时的领奖按钮
/// </summary>
public class AchievementItem_bw : MonoBehaviour
{
    public UILabel _NameLbl;
    public UILabel _ProgressLbl;
    public GameObject _RewardBtn;

    private int _id;

    public void Init(AchvDetailDataModuel data)
    {
        _id = data.id;
        _NameLbl.text = data.name;
        _ProgressLbl.text = data.progress + "/" + data.progTotal;
        _RewardBtn.SetActive(data.canGetReward);
    }

    void OnClickReward()
    {
        GameSendMsg.GetAchievementReward(_id);
    }
}
