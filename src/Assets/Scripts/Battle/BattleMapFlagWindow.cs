/*
 * Runs the popup for one map flag: it lets the player pick a difficulty tier of a copy, shows that
 * tier's rewards or activity figures, and starts a battle, a sweep or an extra-entry purchase.
 * Init fixes the mode from the CopyType, finds the normal and difficult tiers chained from the
 * easy copy, and enables or greys the three tier buttons. mSceneID holds the selected tier; the
 * GogoBattle methods change it and redraw the rewards, the highlight and the sweep button. The
 * index field carries the count of filled reward slots from SetItemUI into SetS2cItem. Awake and
 * OnDestroy pair the two Game event subscriptions.
 */
using UnityEngine;
using socket_struct;

//地图标志点窗口
public class BattleMapFlagWindow : MonoBehaviour
{
    /// <summary>
    /// Set by Init: 1 is ordinary, 2 elite, 3 activity. The Gogo methods read 3 to show activity
    /// figures instead of rewards, and SetItemUI reads 2 to add server items.
    /// </summary>
    public int BattleTypeId; // 1, 2, 3

    public UILabel mBattleName;
    public GameObject mEasyBtn;
    public GameObject mNormalBtn;
    public GameObject mDiffcultBtn;
    /// <summary>
    /// Copy id of the selected tier, used by entry, sweep, rewards and purchases; it is -1 until
    /// Init runs.
    /// </summary>
    private int mSceneID = -1;
    /// <summary>
    /// -1 here and in mDiffcultSceneID marks a tier that does not exist, which Init treats as a
    /// locked button in ordinary mode.
    /// </summary>
    private int mNormalSceneID = -1;
    private int mDiffcultSceneID = -1;
    private int mEasySceneID = -1;
    private BattleItemCell[] battle_itemcell;

    public UISprite[] mUISprites;
    public UITexture[] mUITextures;
    public UILabel m_Count;

    string mSceneName;
    /// <summary>
    /// True for elite copies: the sweep button then buys extra entries instead of opening the sweep
    /// window.
    /// </summary>
    bool mElite;

    public GameObject AutoFight;
    public GameObject AutoFightBtn;
    public UILabel mAutoFight;
    public GameObject ItemResout;
    public GameObject[] JiangLiLab;
    public GameObject[] ActivityLab;


    void Awake()
    {
        // TheCountOfHero redraws the daily count when the server sends copy counts, and BuySuccess
        // records a purchase; both are removed in OnDestroy.
        Singleton<Game>.Instance.HeroCopyDayCountEvt += TheCountOfHero;
        Singleton<Game>.Instance.CopyDailyCountzxs += BuySuccess;
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.HeroCopyDayCountEvt -= TheCountOfHero;
        Singleton<Game>.Instance.CopyDailyCountzxs -= BuySuccess;
    }

    //初始化
    public void Init(int sceneId, string sceneName, bool Elite = false, CopyType CoType = CopyType.OrdinaryCopy)
    {
        mSceneID = sceneId;
        mSceneName = sceneName;
        mElite = Elite;

        mBattleName.text = mSceneName;
        // The id passed in is treated as the easy tier; the other tiers are looked up from it.
        mEasySceneID = sceneId;

        // Runs before the mode branch, so the sweep button reflects the passed copy; the ordinary
        // and activity branches refresh it again through GogoBattleEasy.
        RefeshAutoFightBtn();

        // Starts in reward view; only the activity branch switches to the activity labels below.
        ActivityTrueOrFalse(true);

        if (CoType == CopyType.EliteCopy)
        {
            BattleTypeId = 2;
            // Elite copies show only the middle button, with its collider off so it can't be
            // clicked; this path never calls GogoBattleEasy, so the rewards are drawn directly by
            // SetItemUI.
            mEasyBtn.SetActiveRecursively(false);
            mDiffcultBtn.SetActiveRecursively(false);
            mNormalBtn.SetActiveRecursively(true);
            TheCountOfHero();
            mAutoFight.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2023);
            mNormalBtn.GetComponent<BoxCollider>().enabled = false;

            SetItemUI();
        }
        else if (CoType == CopyType.OrdinaryCopy)
        {
            BattleTypeId = 1;
            // The normal tier is looked up from the easy id and the difficult tier from the normal
            // id. A tier is locked when it is missing (-1) or the tier below is not passed; for
            // example, easy passed but normal not leaves easy and normal open and difficult
            // locked.
            mNormalSceneID = Game.BattleSysMgr.FindNormalCopy_bw(mEasySceneID);
            mDiffcultSceneID = Game.BattleSysMgr.FindDiffCopy_bw(mNormalSceneID);
            if (mNormalSceneID == -1 || !Game.BattleSysMgr.IfCopyPassed_bw(mEasySceneID))
            {
                SetBtnActive(mNormalBtn, false);
            }
            if (mDiffcultSceneID == -1 || !Game.BattleSysMgr.IfCopyPassed_bw(mNormalSceneID))
            {
                SetBtnActive(mDiffcultBtn, false);
            }
            m_Count.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2006);
            mAutoFight.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6100);
            GogoBattleEasy();
        }
        //加载活动UI数据
        else if (CoType == CopyType.ActivityCopy)
        {
            BattleTypeId = 3;
            mNormalSceneID = Game.BattleSysMgr.FindNormalCopy_bw(mEasySceneID);
            mDiffcultSceneID = Game.BattleSysMgr.FindDiffCopy_bw(mNormalSceneID);

            // Activity copies open all three tiers regardless of progress.
            SetBtnActive(mNormalBtn, true);
            SetBtnActive(mDiffcultBtn, true);
            m_Count.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2006);
            mAutoFight.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6100);
            GogoBattleEasy();
            // Switches the panel from rewards to the activity figures.
            ActivityTrueOrFalse(false);
            ActicityPoint(sceneId);
        }
    }

    //活动
    void ActicityPoint(int copyId)
    {
        // Reads the copy's base reward points and advised fight value from the copy table into
        // ActivityLab[1] and [0]; [2] gets the activity stamina and [3] must carry a UITexture for
        // the icon, so ActivityLab needs at least four entries.
        int j = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.BaseRewardPoint);
        int f = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.AdviseFight);
        ActivityLab[0].GetComponent<UILabel>().text = f.ToString();
        ActivityLab[1].GetComponent<UILabel>().text = j.ToString();

        int i = Game.MagicalActivityMgr.BattleActyTili;
        ActivityLab[2].GetComponent<UILabel>().text = i.ToString();

        UITexture tex = ActivityLab[3].GetComponent<UITexture>();
        string spriteName = Game.MagicalActivityMgr.Acty_icon;
        // Same fallback as the header: a path that loads no texture is replaced by the default
        // activity icon.
        Texture tex2 = Resources.Load(spriteName) as Texture;
        if (tex2 == null)
        {
            spriteName = "Textures/UI/ActivityIcon/Icon_Activity_01";
        }
        if (tex != null && !string.IsNullOrEmpty(spriteName))
        {
            tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(spriteName, tex, true);
            if (tex.material != null)
            {
                tex.depth = 15;
            }
        }
    }

    //隐藏现实界面
    void ActivityTrueOrFalse(bool bol)
    {
        // true shows the reward panel and reward labels and hides every activity label; false does
        // the opposite, so only one set is visible at a time.
        ItemResout.SetActive(bol);
        for (int i = 0; i < JiangLiLab.Length; i++)
        {

            JiangLiLab[i].SetActive(bol);
        }
        for (int i = 0; i < ActivityLab.Length; i++)
        {


            ActivityLab[i].gameObject.SetActive(!bol);
        }
    }

    //刷新扫荡按钮
    void RefeshAutoFightBtn()
    {
        // Elite copies can only be greyed here, when no more entries can be bought; they return
        // before the passed check, so progress never affects the elite button.
        if (mElite)
        {
            //精英副本
            if (!Game.VipMgr.CanBuyScene())
            {
                AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "huise";

                AutoFightBtn.GetComponent<BoxCollider>().enabled = false;
            }
            return;
        }

        // For other copies the sweep button is live exactly when the selected tier has been
        // passed, which is why it is re-run after every tier change.
        if (Game.BattleSysMgr.IfCopyPassed_bw(mSceneID))
        {
            AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "redBtn";
            AutoFightBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "huise";

            AutoFightBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }


    /// <summary>
    /// Searches direct children only and returns the first whose name matches, or null for an empty
    /// name, a null object or no match; callers use the result directly, so each tier button needs
    /// a child named Sprite, plus Background when disabled.
    /// </summary>
    GameObject GetChildGameObject(GameObject gobj, string name)
    {
        if (!string.IsNullOrEmpty(name) && gobj != null)
        {
            for (int i = 0, max = gobj.transform.GetChildCount(); i < max; i++)
            {
                Transform tf = gobj.transform.GetChild(i);
                if (tf.gameObject.name == name)
                {
                    return tf.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The selected tier gets sprite kunnan_6; unselected ones get kunnan_8 for easy, kunnan_9 for
    /// normal and kunnan_7 for difficult. Buttons with their collider off are skipped, which keeps
    /// the locked look set by SetBtnActive.
    /// </summary>
    void SetBtnChoose(int btnIndex)
    {
        if (btnIndex == 1)
        {
            if (mEasyBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mEasyBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";
            }

            if (mNormalBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mNormalBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_9";
            }

            if (mDiffcultBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mDiffcultBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_7";
            }
        }
        else if (btnIndex == 2)
        {

            if (mEasyBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mEasyBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_8";
            }

            if (mNormalBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mNormalBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";
            }

            if (mDiffcultBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mDiffcultBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_7";
            }
        }
        else if (btnIndex == 3)
        {

            if (mEasyBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mEasyBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_8";
            }

            if (mNormalBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mNormalBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_9";
            }

            if (mDiffcultBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mDiffcultBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";
            }
        }
    }

    /// <summary>
    /// Number of reward slots filled so far; SetItemUI resets and counts it, and SetS2cItem
    /// continues from it.
    /// </summary>
    int index = 0;

    private void SetItemUI()
    {
        // If the copy is not found nothing changes, and earlier icons stay.
        GameCopy_bw g = Game.BattleSysMgr.GetCopy_bw(mSceneID);
        if (g != null)
        {
            index = 0;
            // Award ids fill slots in order and -1 ends the list; an id with no item row leaves
            // its slot unchanged and does not count toward index.
            for (int i = 0; i < ExlField_GameCopy.MaxItemNum; i++)
            {
                int itemId = g.CopyAwardItemList[i];
                if (itemId == -1)
                {
                    break;
                }

                ExlRow_bw row = ExlDataMgr.Item.GetRowByIndex(itemId);
                if (row != null)
                {
                    string texName = row.GetRowField(ExlField_Item.ItemIcon).ToString();

                    UITexture tex = mUITextures[i];
                    tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(texName, tex, false);
                    tex.depth = 11;


                    // Each slot's BattleItemCell is matched by its order among the child cells, so
                    // child order must line up with mUITextures.
                    battle_itemcell = GetComponentsInChildren<BattleItemCell>();
                    if (battle_itemcell != null)
                    {
                        battle_itemcell[i].SetItemProtoInfo_bw(itemId);
                    }

                    index++;
                }
            }

            // Only elite copies append server-sent items after the table rewards.
            if (BattleTypeId == 2)
            {
                SetS2cItem();
            }

        }
    }

    int GmCopyType;

    private void SetS2cItem()
    {
        GmCopyType = Game.BattleSysMgr.GmCopyType;
        // Items are appended only when GmCopyType is 1 and only while index is at most 4, so slot
        // 4 is the last one; with 3 table rewards, server items fill slots 3 and 4 and the rest
        // are dropped.
        if (GmCopyType == 1)
        {
            if (index <= 4)
            {
                foreach (int itemId in Game.BattleSysMgr.itemList)
                {


                    ExlRow_bw row = ExlDataMgr.Item.GetRowByIndex(itemId);
                    if (row != null)
                    {
                        if (index <= 4)
                        {
                            string texName = row.GetRowField(ExlField_Item.ItemIcon).ToString();

                            UITexture tex = mUITextures[index];
                            tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(texName, tex, false);
                            tex.depth = 11;


                            battle_itemcell = GetComponentsInChildren<BattleItemCell>();
                            if (battle_itemcell != null)
                            {
                                battle_itemcell[index].SetItemProtoInfo_bw(itemId);

                            }

                            index++;
                        }

                    }
                }
            }

        }
    }

    void SetBtnActive(GameObject btn, bool active)
    {
        // Enabling first resets every enabled button to its unselected sprite, then enables btn
        // and gives it the selected sprite kunnan_6, so btn ends up highlighted.
        if (active)
        {
            if (mEasyBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mEasyBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_8";
            }

            if (mNormalBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mNormalBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_9";
            }

            if (mDiffcultBtn.GetComponent<BoxCollider>().enabled)
            {
                GetChildGameObject(mDiffcultBtn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_7";
            }

            btn.GetComponent<BoxCollider>().enabled = true;
            GetChildGameObject(btn,  "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";
        }
        else
        {
            // Disabling turns off clicks, sets the locked background and hides the tier sprite;
            // SetBtnChoose and later enables skip this button because its collider is off.
            btn.GetComponent<BoxCollider>().enabled = false;

            GetChildGameObject(btn,  "Background").GetComponent<UISprite>().spriteName = "kunnan_10";
            GetChildGameObject(btn,  "Sprite").SetActive(false);

        }
    }

    void AutoFightClick()
    {
        // Elite copies use this button to buy entries instead of sweeping.
        if (mElite)
        {
            BuyScene();
            return;
        }

        // The sweep window is added beside this popup, shifted by -50 in z and given the selected
        // tier, and then this popup destroys itself.
        GameObject auto = NGUITools.AddChild(transform.parent.gameObject, AutoFight);
        Vector3 v = auto.transform.localPosition;
        v.z += -50;
        auto.transform.localPosition = v;


        AutoFightMgr_bw f = auto.GetComponent<AutoFightMgr_bw>();
        f._currentBattleId = mSceneID;
        f.SetMonsterItemList_bw();
        f.CopyEnergyCost();

        Destroy(gameObject);
    }

    void EnterScene()
    {
        // A role below the copy's LvLock gets the level notice and stays on this popup.
        int battlelv = (int)ExlDataMgr.GameCopy.GetField(mSceneID, ExlField_GameCopy.LvLock);
        if (Game.ClientRoleInfo.role_level < battlelv)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_2018, battlelv);//副本{0}级开放
            return;
        }

        Game.CurSceneAttrInfo.ID = mSceneID;
        // Strength_1 values 1 to 4 become BattleLevel; any other value leaves BattleLevel as it
        // was.
        int type = (int)ExlDataMgr.GameCopy.GetField(Game.CurSceneAttrInfo.ID, ExlField_GameCopy.Strength_1);
        if (type == 4)
        {
            Game.CurSceneAttrInfo.BattleLevel = 4;
        }
        else if (type == 3)
        {
            Game.CurSceneAttrInfo.BattleLevel = 3;
        }
        else if (type == 2)
        {
            Game.CurSceneAttrInfo.BattleLevel = 2;
        }
        else if (type == 1)
        {
            Game.CurSceneAttrInfo.BattleLevel = 1;
        }

        // When the scene belongs to a current task, the Painting scene loads first; otherwise
        // entry is requested from the server and the loading overlay opens.
        Singleton<Game>.Instance._PaintingBegin = 1;
        if (Singleton<Game>.Instance.ContainsTaskCurrentBattleScene())
        {
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("Painting", GameClientStatus_bw.GC_Painting);
        }
        else
        {
            GameSendMsg.GameCopyEnter_bw(mSceneID);
            LittleLoading.Open(10, true);
        }
    }

    /// <summary>
    /// Each GogoBattle method selects one tier: it sets mSceneID, redraws the activity figures
    /// (type 3) or the rewards, moves the highlight and refreshes the sweep button.
    /// </summary>
    void GogoBattleEasy()
    {
        mSceneID = mEasySceneID;
        if (BattleTypeId == 3)
        {
            ActicityPoint(mSceneID);
        }
        else
        {
            SetItemUI();
        }

        SetBtnChoose(1);
        RefeshAutoFightBtn();
    }

    void GogoBattleNormal()
    {
        mSceneID = mNormalSceneID;
        if (BattleTypeId == 3)
        {
            ActicityPoint(mSceneID);
        }
        else
        {
            SetItemUI();
        }
        SetBtnChoose(2);
        RefeshAutoFightBtn();
        ActicityPoint(mSceneID);
    }

    void GogoBattleDiffcult()
    {
        mSceneID = mDiffcultSceneID;
        if (BattleTypeId == 3)
        {
            ActicityPoint(mSceneID);
        }
        else
        {
            SetItemUI();
        }
        SetBtnChoose(3);
        RefeshAutoFightBtn();
        ActicityPoint(mSceneID);
    }

    void TheCountOfHero()
    {
        // count is the leftCount of the entry matching Game.CurSceneAttrInfo.ID, which EnterScene
        // sets, not mSceneID; with no entry it stays 0.
        int count = 0;
        foreach (S2CStructCount value in Singleton<Game>.Instance._HeroCopyCountInfoList)
        {
            if (value.copyId == Game.CurSceneAttrInfo.ID)
            {
                count = value.leftCount;
                break;
            }
        }
        m_Count.gameObject.SetActiveRecursively(true);
        int maxCount = GetHeroMaxCountDaily(Game.CurSceneAttrInfo.ID);
        // The label shows count over the daily maximum, grey when count is 0 or below. For
        // example, maximum 3 and count 2 give (2/3) in green, while no entry gives (0/3) in grey.
        int leftCount = maxCount - count;
        m_Count.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2007) + "\n(" + count + "/" + maxCount + ")";
        if (leftCount >= maxCount)
        {
            m_Count.color = Color.gray;
        }
        else
        {
            m_Count.color = Color.green;
        }
    }

    int GetHeroMaxCountDaily(int sceneid)
    {
        int count = 0;
        ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(sceneid);
        // Reads OpenNum from the copy row; a missing row or field gives 0, and int.Parse throws if
        // the field's text is not a number.
        if (row != null && row.GetRowField(ExlField_GameCopy.OpenNum) != null)
        {
            count = int.Parse(row.GetRowField(ExlField_GameCopy.OpenNum).ToString());
        }
        return count;
    }

    void BuyScene()
    {
        MessageBox mesg = new MessageBox();
        // The price 10 is fixed in the text. On confirm the request is sent, the count is redrawn
        // from the list as it stands, and the sweep button greys out once CanBuyScene is false;
        // the VIP purchase count itself only rises in BuySuccess.
        mesg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2024), 10),
        this.gameObject,
        () =>
        {

            GameSendMsg.SendSceneAddDayCount(mSceneID);
            TheCountOfHero();
            if (!Game.VipMgr.CanBuyScene())
            {
                AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "huise";

                AutoFightBtn.GetComponent<BoxCollider>().enabled = false;
            }
            return;
        }, null);

    }

    /// <summary>
    /// Runs on the CopyDailyCountzxs event and records one more bought entry on the VIP manager.
    /// </summary>
    void BuySuccess()
    {
        Game.VipMgr.AddBuySceneNum();
    }
}
