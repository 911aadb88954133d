/*
 * Shows the reward tip for an invitation reward when clicked. It clears the tip panel, adds a
 * FriendsTipLabel prefab at the clicked object's position and fills it from the shared reward list
 * using _DailyId.
 */
using UnityEngine;

/// <summary>
/// 好友邀请界面的领取奖励提示
/// </summary>

public class FriendsTipreward : MonoBehaviour {

    public GameObject AwardTipPrefab;

    public GameObject DawardTip;

    public int _DailyId;
    // 提示框
    private GBTipLabel tiplab;
    private Camera _UICamera;
    // Use this for initialization
    void Start () 
    {
        if(DawardTip == null)
        DawardTip = GameObject.Find("FriendrewardTipPanel");
    }
	
	void OnClick()
    {
        Transform parent = DawardTip.transform;
        NGUITools.RemoveChildImmediate(parent);
        //创建奖札提示框;
        GameObject gameObj = NGUITools.AddChild(DawardTip, AwardTipPrefab);

        //（在UGUI中这两行代码被省略了，但是也实现了相同效果）
        gameObj.transform.position = transform.position;
        // The world position is copied first, then only the local z is set to -1.
        Vector3 temp = gameObj.transform.localPosition;
        temp.z = -1f;
        gameObj.transform.localPosition = temp;


        FriendsTipLabel tiplab = gameObj.GetComponent<FriendsTipLabel>();

        tiplab.Fill(Game.FriendsRewardManager.FriendsRewardList, _DailyId);


    }
}
