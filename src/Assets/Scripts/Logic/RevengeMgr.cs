/*
 * Holds one pending revenge target and shows it in a RevengeUI panel under the game hall once no
 * other popup is open. DoGetRevengeTarget stores the target and raises a flag. Update, called each
 * frame, acts on that flag and clears it only after the panel has the data.
 */
using System;
using UnityEngine;

public class RevengeMgr
{
    private string targetName;
    private long targetId;
    /// <summary>
    /// Stays true until the data reaches RevengeUI, so Update keeps polling.
    /// </summary>
    private bool hasNewMsg;

    private string revengeUIPrefab = "PrefabN/UI/RevengeUI";

    public RevengeMgr() { }

    public void Clear()
    {
        this.targetName = string.Empty;
        this.targetId = 0L;
        this.hasNewMsg = false;
    }

    public void Update()
    {
        if (!this.hasNewMsg)
        {
            return;
        }
        // Runs the Find calls only on every 30th frame, e.g. frames 30, 60, 90.
        if (Time.frameCount % 30 == 0)
        {
            GameObject messageBox = GameObject.Find("AutoMessageBox(Clone)");
            GameObject bulletin = GameObject.Find("GameBulletin(Clone)");
            GameObject specialCopy = GameObject.Find("OpenSpecialCopy(Clone)");
            GameObject promotion = GameObject.Find("Promotion(Clone)");
            GameObject billboard = GameObject.Find("Billboard(Clone)");
            GameObject guideHintBox = GameObject.Find("BeginnerGuideHintBox_bw(Clone)");
            GameObject addFriendsBox = GameObject.Find("AddFriendsYoN(Clone)");
            GameObject addFriendsBattle = GameObject.Find("AddFriendsBattle(Clone)");
            GameObject gameHall = GameObject.Find("GameHallUI(Clone)");
            // If the hall is missing or any listed popup is open, the flag stays set and the check
            // repeats later.
            if ((gameHall != null) &&
                (messageBox == null) &&
                (guideHintBox == null) &&
                (specialCopy == null) &&
                (promotion == null) &&
                (billboard == null) &&
                (bulletin == null) &&
                (addFriendsBox == null) &&
                (addFriendsBattle == null))
            {
                GameObject child = GameObject.Find("RevengeUI(Clone)");
                // Reuses an existing panel; the prefab is loaded and added under the hall only
                // when none is found.
                if (child == null)
                {
                    GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource(this.revengeUIPrefab, string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
                    child = NGUITools.AddChild(gameHall, prefab);
                }
                RevengeUI component = child.GetComponent<RevengeUI>();
                component.InitData(this.targetName, this.targetId);
                this.hasNewMsg = false;
            }
        }
    }

    public void DoGetRevengeTarget(string roleName, long roleId)
    {
        this.targetName = roleName;
        this.targetId = roleId;
        // A second call before display overwrites the first target.
        this.hasNewMsg = true;
    }
}
