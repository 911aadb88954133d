/*
 * Shows one high-energy copy on a HighActive page. Init fills the name, advised fight, stamina
 * cost, description, icon and remaining entries. It reads these from the GameCopy and Energy
 * tables and from the server's per-copy count list. While the item is enabled,
 * HighActiveCopyDayCountEvt calls RefreshCopyCount, which redraws the icon, enter sprite and
 * remaining-count label from the same list. SceneID and buyCount, set from that data, are used by
 * the buy-count prompt and the enter request.
 */
using UnityEngine;

public class HighActiveItem : MonoBehaviour {

    /// <summary>
    /// 副本名称
    /// </summary>
    public UILabel Name;
    
    /// <summary>
    /// 副本难度
    /// </summary>
    public UILabel L1;
    public UILabel L2;
    public UILabel L3;
    
    /// <summary>
    /// 体力
    /// </summary>
    public UILabel L4;

    /// <summary>
    /// 物理强度
    /// </summary>
    public UILabel L5;

    /// <summary>
    /// 魔法强度
    /// </summary>
    public UILabel L6;

    /// <summary>
    /// 次数
    /// </summary>
    public UILabel L7;

    /// <summary>
    /// 加入按钮
    /// </summary>
    public GameObject EnterBtn;

    /// <summary>
    /// 头像图片
    /// </summary>
    public UISprite Head;

    /// <summary>
    /// 副本ID
    /// </summary>
    private int SceneID = 0;
    /// <summary>
    /// Extra entries bought today. It stays -1 until a count entry for SceneID is found.
    /// </summary>
    private int buyCount = -1;

    void OnEnable() {
        // Only enabled items react to count updates. Removing a newly built delegate in OnDisable
        // works because delegates compare equal by target and method.
        Game.Instance.HighActiveCopyDayCountEvt += new Game.HighActiveCopyDayCountDelegate(RefreshCopyCount);
    }

    void OnDisable() {
        Game.Instance.HighActiveCopyDayCountEvt -= new Game.HighActiveCopyDayCountDelegate(RefreshCopyCount);
    }

    private void RefreshCopyCount() {
        foreach (socket_struct.S2CStructCount count in Game.Instance._HeroCopyCountInfoList) {
            if (count.copyId == SceneID) {
                ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(SceneID);
                int leftCount = count.leftCount;
                buyCount = count.buyCount;
                // A count of zero shows the "kaishi_1" sprite, otherwise "kaishi". The sprite is
                // changed only while the button is active.
                if (leftCount == 0) {
                    if (EnterBtn.activeSelf) {
                        EnterBtn.GetComponentInChildren<UISprite>().spriteName = "kaishi_1";
                    }
                }
                else {
                    if (EnterBtn.activeSelf) {
                        EnterBtn.GetComponentInChildren<UISprite>().spriteName = "kaishi";
                    }
                }                
                Head.spriteName = row.GetRowField(ExlField_GameCopy.CopyIcon).ToString();
                string str = string.Empty;
                // A zero count is wrapped in an NGUI color tag so it shows in red.
                if (leftCount == 0) {
                    str = "[ff0000]" + leftCount.ToString() + "[-]";
                }
                else {
                    str = leftCount.ToString();
                }
                L7.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9714), 
                                        str);                
                break;
            }
        }
    }

    //购买次数
    private void HighActiveBuyCount() {
        // Buying is allowed while buyCount is below the VIP limit HighActiveCopyBuyCount. The
        // price grows by 50 per purchase: with buyCount 0 the next one costs 50, and with 2 it
        // costs 150.
        if (buyCount < Game.VipMgr.HighActiveCopyBuyCount) {
            int diamondNum = (buyCount + 1)*50;
            MessageBox msgBox = new MessageBox();
            msgBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_6004), diamondNum),
               this.gameObject, () => {
                   GameSendMsg.HighActiveCopyCountAdd_bw(SceneID);
            });
        }
        else {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9231);
        }
    }

    /// <summary>
    /// 进入某一个副本场景
    /// </summary>
    void EnterScene() {
        // LvLock is compared with the role level. Below it, a system text with the required level
        // is shown and no request is sent.
        int vipLvl = (int)ExlDataMgr.GameCopy.GetField(SceneID, ExlField_GameCopy.LvLock);
        if (Game.ClientRoleInfo.role_level < vipLvl) {
            Game.ShowSystemText(GCGameText_bw.GC_Text_2018, vipLvl);
            return;
        }
        Game.CurSceneAttrInfo.ID = SceneID;
        int battleLevel1 = 0;
        battleLevel1 = (int)ExlDataMgr.GameCopy.GetField(Game.CurSceneAttrInfo.ID, ExlField_GameCopy.Strength_1);
        // Only the four known battle levels are copied. Any other Strength_1 value leaves the
        // previous BattleLevel in place.
        if (battleLevel1 == (int)ENUM_BattleLevel.Battle_Level_4) {
            Game.CurSceneAttrInfo.BattleLevel = (int)ENUM_BattleLevel.Battle_Level_4;
        }
        else if (battleLevel1 == (int)ENUM_BattleLevel.Battle_Level_3) {
            Game.CurSceneAttrInfo.BattleLevel = (int)ENUM_BattleLevel.Battle_Level_3;
        }
        else if (battleLevel1 == (int)ENUM_BattleLevel.Battle_Level_2) {
            Game.CurSceneAttrInfo.BattleLevel = (int)ENUM_BattleLevel.Battle_Level_2;
        }
        else if (battleLevel1 == (int)ENUM_BattleLevel.Battle_Level_1) {
            Game.CurSceneAttrInfo.BattleLevel = (int)ENUM_BattleLevel.Battle_Level_1;
        }
        // The flag is set before the enter request is sent. HighActive's back handler clears it
        // again.
        Game.IsFromHighActiveUI = true;
        GameSendMsg.GameCopyEnter_bw(SceneID);
    }

    /// <summary>
    /// 初始化项
    /// </summary>
    /// <param name="id">副本ID</param>
    public void Init(int id) {
        SceneID = id;
        ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(SceneID);
        Name.text = row.GetRowField(ExlField_GameCopy.CopyName).ToString();
        L2.text = row.GetRowField(ExlField_GameCopy.AdviseFight).ToString();

        // The stamina cost is found by matching the last digit of the copy id against the last
        // digit of the id of Energy rows tagged "HighEnergy". For example, copy 30012 uses the
        // first such row whose id ends in 2. If no row matches, L4 keeps its prefab text.
        string gameId = SceneID.ToString();
        string gameIndex = gameId.Substring(gameId.Length - 1);

        if (ExlDataMgr.Energy != null) {
            for (int i = 0; i < ExlDataMgr.Energy.GetRowCount(); i++) {
                ExlRow_bw row1 = ExlDataMgr.Energy.GetRowByNum(i);
                string energyText = row1.GetRowField(ExlField_Energy.EnergyText).ToString();
                if (energyText == "HighEnergy") {
                    string energyId = row1.GetRowField(ExlField_Energy.ID).ToString();
                    string energyIndex = energyId.Substring(energyId.Length - 1);
                    if (gameIndex == energyIndex) {
                        string tili = row1.GetRowField(ExlField_Energy.EnergyCost).ToString();
                        L4.text = tili;
                        break;
                    }
                }
            }
        }        

        L6.text = row.GetRowField(ExlField_GameCopy.Text).ToString();

        int leftCount = 0;
        // Without a count entry for this copy, leftCount stays 0 and the item is shown as used up.
        foreach (socket_struct.S2CStructCount count in Game.Instance._HeroCopyCountInfoList) {
            if (count.copyId == SceneID) {
                leftCount = count.leftCount;
                buyCount = count.buyCount;
                break;
            }
        }
        if (leftCount == 0) {
            EnterBtn.GetComponentInChildren<UISprite>().spriteName = "kaishi_1";
        }
        else {
            EnterBtn.GetComponentInChildren<UISprite>().spriteName = "kaishi";
        }
        Head.spriteName = row.GetRowField(ExlField_GameCopy.CopyIcon).ToString();
        string str = string.Empty;
        if (leftCount == 0) {
            str = "[ff0000]" + leftCount.ToString() + "[-]";
        }
        else {
            str = leftCount.ToString();
        }
        L7.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9714),
                                        str);        
    }

}
