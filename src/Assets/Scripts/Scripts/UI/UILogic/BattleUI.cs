/*
 * Builds the chapter map screen for ordinary, elite and activity copies and handles the chapter
 * treasure box. OnEnable subscribes to the copy-award event and picks a loader from
 * BattleUIMain_bw.SelectCopyType. Each loader clears the grid, then asks Game.BattleSysMgr (and,
 * for ordinary copies, the quest lists) for scene ids and feeds them one by one to a per-scene
 * creator. The creators work out pass state, stars and flag type, then hand off to AddFlagNew,
 * which skips scenes already shown and packs flags into BattleMapItem pages under mUIGrid. The
 * ordinary loader also counts three-star difficulties into totleStar, which the box click later
 * uses to look up the next reward tier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary> pvp副本界面 </summary>
public class BattleUI : MonoBehaviour
{
    const int mGridHeight = 160;//格子高度 
    public UITexture m_BattleMap;
    public int mBattleID;
    public UILabel mStars;//获取到的星数
    /// <summary>
    /// Number of difficulty levels found with three stars by the last LoadMap. It is reset there,
    /// raised in CreateFlagItem, and read by OnClickBox to find the next box tier.
    /// </summary>
    int totleStar;
    public UISprite mStarSprite;//图表
    public GameObject m_boxEffect;//宝箱特效
    public UIImageButton m_btnBox;//点击宝箱
    public GameObject boxTipsPrefab;

    public GameObject mUIGrid;//地图

    const float panelTop = 142;
    /// <summary>
    /// X offset of the first flag on a page; each further flag on the same page sits 197 units to
    /// its right.
    /// </summary>
    const float panelLeft = -295.5f;   

    protected Dictionary<int, ExlRow_bw> mBattleScenes = new Dictionary<int, ExlRow_bw>();//当前场景的副本

    /// <summary>
    /// Pages of flags keyed 0, 1, 2… in creation order. AddFlagNew always appends to the entry with
    /// the highest key, and IsContainsFlag searches all of them.
    /// </summary>
    protected Dictionary<int, BattleMapItemCtrl> mFlagItems = new Dictionary<int, BattleMapItemCtrl>();//已创建的flagitems

    /// <summary>
    /// The loaders overwrite this path only when the chapter table gives a non-empty name, so an
    /// empty entry keeps the previous path.
    /// </summary>
    string _BattleMapTex = "Textures/UI/SimpleTexture/PvpBgTex";

    int NowStart;

    /// <summary>
    /// Rewards of the next box tier. BoxRewardType rebuilds it, and the max-tier path of OnClickBox
    /// empties it before it is passed to the tip.
    /// </summary>
    List<socket_struct.StructReward> boxAwards = new List<socket_struct.StructReward>();

    GameObject boxTip;

    BattleCrossUI_bw _battleCrossUI;

    public BattleCrossUI_bw TreasureUI
    {
        get { return _battleCrossUI; }
        set { _battleCrossUI = value; }
    }

    #region unity method

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary> 激活时提前拼好地图 </summary>
    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so the award handler is attached only while
        // the screen is enabled. The map is rebuilt on every enable, so it reflects current
        // progress.
        Game.Instance.GetCopyAwardEvt += GetCopyAwardDelegate;

        // Any other copy type leaves the grid as it was.
        if (BattleUIMain_bw.SelectCopyType == CopyType.OrdinaryCopy)//普通副本
        {
            LoadMap();
        }
        else if (BattleUIMain_bw.SelectCopyType == CopyType.EliteCopy)//精英
        {
            LoadEliteMap(CopyType.EliteCopy);
        }
        else if (BattleUIMain_bw.SelectCopyType == CopyType.ActivityCopy)//活动
        {
            LoadEliteMap(CopyType.ActivityCopy);
        }
    }

    void OnDisable()
    {
        Game.Instance.GetCopyAwardEvt -= GetCopyAwardDelegate;
    }

    void OnDestroy()
    {
        // Drops the widget's reference to the material only when that material has a main texture;
        // nothing else is released here.
        if (m_BattleMap.material != null && m_BattleMap.material.mainTexture != null)
        {
            m_BattleMap.material = null;
        }
    }

    #endregion

    void ShowBattleStars(int all, int now)
    {
        NowStart = now;
        // Example: now 5 and all 24 give the label "5/24".
        mStars.text = now.ToString() + "/" + all.ToString();
    }
    /// <summary> 第几个跓 </summary>
    int index=0;

    /// <summary> 显示宝箱特效 true显示 false不显示</summary>
    bool BeEffectShow()
    {
        // True only when the award table has an entry for this chapter whose value is at least 1;
        // a missing entry means no effect.
        if (Game.BattleSysMgr.BattleCopyAwardList.ContainsKey(mBattleID))
        {
            return Game.BattleSysMgr.BattleCopyAwardList[mBattleID] >= 1 ? true : false;
        }
       
        return false;
    }

    /// <summary> 返回场景地址，不存在返回空</summary>
    SceneFlag IsContainsFlag(int sceneId)
    {
        
        // Zero is treated as no scene and returns null without searching.
        if (sceneId == 0)
        {
            return null;
        }

        // Linear search over every flag on every page. It runs once per flag added, so its cost
        // grows with the number of flags shown.
        foreach (var pair in mFlagItems)
        {
            BattleMapItemCtrl ctrl = pair.Value;

            foreach (var pair1 in ctrl.mSceneFlags)
            {
                SceneFlag pFlag = pair1.Value;

                if (pFlag.mSceneID == sceneId)
                {
                    return pFlag;
                }
            }
        }
        return null;
    }
    /// <summary> 显示空地图</summary>
    public void LoadEmptyEliteMap()
    {
        // Unlike LoadEliteMap, this only clears the grid and updates the texture path; it creates
        // no flags and leaves the star and box widgets untouched.
        if (mBattleID <= 0) { return; }

        ClearFlags();

        string battleMapTex = ExlDataMgr.Chapters.GetField(mBattleID, ExlField_Chapters.MapTex).ToString();
      
        if (!string.IsNullOrEmpty(battleMapTex))
        {
            _BattleMapTex = battleMapTex;
        }
    }
    /// <summary> 显示精英地图 精英副本和活动副本</summary>
    public void LoadEliteMap(CopyType copyType = CopyType.EliteCopy)
    {   
        // A zero or negative chapter id leaves the current grid untouched.
        if (mBattleID <= 0) { return; }

        ClearFlags();

        string battleMapTex = ExlDataMgr.Chapters.GetField(mBattleID, ExlField_Chapters.MapTex).ToString();

        if (!string.IsNullOrEmpty(battleMapTex))
        {
            _BattleMapTex = battleMapTex;
        }
  
        //星数
        mStars.gameObject.SetActiveRecursively(false);
        //宝箱
        m_boxEffect.SetActiveRecursively(false);
        m_btnBox.gameObject.SetActiveRecursively(false);
        //图表
        mStarSprite.gameObject.SetActiveRecursively(false);

        // Any type other than EliteCopy, including ActivityCopy, takes the activity path.
        if (copyType == CopyType.EliteCopy)
        {
            CreateEliteFlag();
        }
        else
        {
            ActivityBattleRefresh();
        }
    }

    /// <summary>
    /// Sorts ascending by explicit comparison; unlike returning a - b, this cannot overflow for
    /// extreme ints.
    /// </summary>
    public static int SortById(int a,int b)
    {
        if (a < b) { return -1; }
        else if (a > b) { return 1; }
        else { return 0; }
    }

    /// <summary> 刷新活动进度界面</summary>
    void ActivityBattleRefresh()
    {
        List<int> openSceneList = Game.BattleSysMgr.GetBattleOpenCopyList_bw(mBattleID);
        List<int> passSceneList = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);

        List<int> battleActivityIDList = new List<int>();
        // Either list may be null; a null list simply contributes nothing.
        if (openSceneList != null)
        {
            battleActivityIDList.AddRange(openSceneList);
        }

        if (passSceneList != null)
        {
            battleActivityIDList.AddRange(passSceneList);
        }

        // Merged ids are sorted so flags appear in id order. An id present in both lists yields
        // one flag, because AddFlagNew skips a scene that already has one.
        battleActivityIDList.Sort(SortById);

        CreateActivityFlag(battleActivityIDList);
    }
    /// <summary> 活动副本 </summary>
    void CreateActivityFlag(List<int> sceneList)
    { 
        // index numbers flags in creation order starting at 1, since it is raised before each
        // AddFlagNew. That is why each loader resets it before creating flags.
        index = 0;
        if (sceneList != null)
        {
            foreach (int sceneId in sceneList)
            {
                CreateEliteFlagItem(sceneId);
            }
        }
    }

    //创建精英地图上的副本
    void CreateEliteFlag()
    {     
        //已通关的副本
        List<int> passedSceneIDList = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);

        index = 0;
        // Passed scenes come first, sorted, then opened ones, then locked ones. AddFlagNew ignores
        // a scene already on the map, so a scene in more than one list keeps the position of its
        // first appearance.
        if (passedSceneIDList != null && passedSceneIDList.Count > 0)
        {
            passedSceneIDList.Sort();

            foreach (int sceneId in passedSceneIDList)
            {
                CreateEliteFlagItem(sceneId);
            }
        }

        //已开启，未通关的副本
        List<int> openedSceneIDList = Game.BattleSysMgr.GetBattleOpenCopyList_bw(mBattleID);
        if (openedSceneIDList != null)
        {
            foreach (int sceneId in openedSceneIDList)
            {
                CreateEliteFlagItem(sceneId);
            }
        }

        //锁住，不能打的副本
        List<int> showHeroSceneList = Game.BattleSysMgr.GetBattleShowHeroCopyList();
        if (showHeroSceneList != null)
        {
            foreach (int sceneId in showHeroSceneList)
            {
                CreateEliteFlagItem(sceneId);
            }
        }
    }
    //精英副本
    void CreateEliteFlagItem(int sceneId)
    {    
        // Ids of 1000 or less are rejected before any lookup.
        if (sceneId <= 1000) { return; }

        GameCopy_bw pCopyData = Game.BattleSysMgr.GetCopy_bw(sceneId);
        if (pCopyData == null) { return; }
        int copyConn = pCopyData.ConnCopy;

        // Ids from 20000 up become ActivityBattle flags further down, and they are shown only when
        // their ConnCopy is exactly 1000.
        if (sceneId >= 20000)
        {
            if (pCopyData == null)
            {
                return;
            }

            if (pCopyData.ConnCopy != 1000)
            {
                return;
            }
        }

        // A flag is created only when the copy named in ConnCopy has been passed in some battle;
        // otherwise the scene is left off the map without notice.
        if (Game.BattleSysMgr.IfCopyPassedInAllBattle_bw(copyConn))
        {
            //这一关存在 并且需要引导
            CopyGuideType guideType = sceneId == Game.BattleSysMgr.GuideCopy ? Game.BattleSysMgr.GuideType : CopyGuideType.None;

            //副本类型
            SceneFlag.SceneFlagType sceneFlaType = SceneFlag.SceneFlagType.Elite;
            if (sceneId >= 20000)
            {
                sceneFlaType = SceneFlag.SceneFlagType.ActivityBattle;
            }
            else
            {
                sceneFlaType = SceneFlag.SceneFlagType.Elite;
            }

            //副本星数
            int[] tempStars = new int[3];
            // Elite and activity flags carry only their own star count, in slot 0, and always pass
            // type 0.
            tempStars[0] = pCopyData.CopyStar;

            index++;
            AddFlagNew(sceneId, pCopyData, index, sceneFlaType, guideType, 0, tempStars);
        }
    }
    /// <summary>普通副本的创建 </summary>
    void CreateFlagItem(int sceneId)
    {
        if (sceneId <= 1000) { return; }


        List<int> passedSceneList = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);

        GameCopy_bw pCopyData = Game.BattleSysMgr.GetCopy_bw(sceneId);

        if (pCopyData == null) { return; }


        // Only copies with ConnCopy -1 and Easy difficulty get a flag. The medium and hard
        // versions are found from the easy one below, so one flag stands for all three levels.
        if (pCopyData.ConnCopy != -1) { return; }
        //必须为普通副本
        if (pCopyData.Difficulty != GameCopy_bw.CopyDifficulty.Easy) { return; }
        //副本星数
        int[] tempStars = new int[3];
        tempStars[0] = pCopyData.CopyStar;
        if (pCopyData.CopyStar == 3)
        {
            totleStar++;
        }
        // The medium id is derived from the easy id, and the hard id from the medium id; -1 is
        // treated as absent.
        int mediumSceneId = Game.BattleSysMgr.FindNormalCopy_bw(sceneId);
        int hardSceneId = Game.BattleSysMgr.FindDiffCopy_bw(mediumSceneId);
        int passSceneTypeVal = -1;
        GameCopy_bw pReturnSceneData = null;

        // The highest passed level decides passSceneTypeVal: 3 for hard, 2 for medium, and 1
        // otherwise. Example: with easy at 3 stars, medium at 2 and hard at 3, and hard passed,
        // this gives stars {3, 2, 3}, passSceneTypeVal 3, and totleStar raised by 2 in all.
        if (hardSceneId != -1 && passedSceneList != null && passedSceneList.Contains(hardSceneId))//打过dif
        {
            passSceneTypeVal = 3;
            pReturnSceneData = Game.BattleSysMgr.GetCopy_bw(hardSceneId);
            tempStars[2] = pReturnSceneData.CopyStar;
            if (pReturnSceneData.CopyStar == 3)
            {
                totleStar++;
            }
            pReturnSceneData = Game.BattleSysMgr.GetCopy_bw(mediumSceneId);
            tempStars[1] = pReturnSceneData.CopyStar;
            if (pReturnSceneData.CopyStar == 3)
            {
                totleStar++;
            }
        }
        else if (mediumSceneId != -1 && passedSceneList != null && passedSceneList.Contains(mediumSceneId))//打过med
        {
            passSceneTypeVal = 2;
            pReturnSceneData = Game.BattleSysMgr.GetCopy_bw(mediumSceneId);
            tempStars[1] = pReturnSceneData.CopyStar;
            if (pReturnSceneData.CopyStar == 3)
            {
                totleStar++;
            }
        }
        else
        {
            passSceneTypeVal = 1;
        }

        //这一关存在 并且需要引导
        CopyGuideType guideType = sceneId == Game.BattleSysMgr.GuideCopy ? Game.BattleSysMgr.GuideType : CopyGuideType.None;
        //副本类型
        SceneFlag.SceneFlagType sceneFlaType;
        // Any BossPic other than the string "-1" makes a Boss flag; "-1" gives a Normal flag.
        if (pCopyData.BossPic != "-1")
        {
            sceneFlaType = SceneFlag.SceneFlagType.Boss;
        }
        else
        {
            sceneFlaType = SceneFlag.SceneFlagType.Normal;
        }



        index++;
        AddFlagNew(sceneId, pCopyData, index, sceneFlaType, guideType, passSceneTypeVal, tempStars);
    }

    /// <summary>
    /// 加载战役地图
    /// </summary> 
    public void LoadMap()
    {
        // Only zero is rejected here, while the elite loaders also reject negative ids.
        if (mBattleID == 0)
        {
            return;
        }


        ClearFlags();

        string battleMapTex = ExlDataMgr.Chapters.GetField(mBattleID, ExlField_Chapters.MapTex).ToString();
       
        if (!string.IsNullOrEmpty(battleMapTex))
        {
            _BattleMapTex = battleMapTex;
        }
        List<int> passedSceneIDList = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);
        //显示宝箱
        m_boxEffect.SetActiveRecursively(BeEffectShow()); 
        // index and totleStar are reset together, so each rebuild numbers flags from 1 and counts
        // stars from scratch.
        index = 0;
        totleStar = 0;
        if (passedSceneIDList != null)
        {
            passedSceneIDList.Sort();
            foreach (int sceneId in passedSceneIDList)
            {
                CreateFlagItem(sceneId);
            }
        }
        // Set before the quest-driven scenes below are added, so the label counts only scenes from
        // the passed list.
        ShowBattleStars(ExlField_Chapters.GetGoldStar(mBattleID), totleStar);
        //已开启，未通关的副本
        List<int> openedSceneIDList = Game.BattleSysMgr.GetBattleOpenCopyList_bw(mBattleID);
        // The opened list serves only as a gate. The scenes actually added come from accepted and
        // finishable quests whose target copy (Direct above 1000) belongs to this chapter, mapped
        // through GetFirstOpenedCopy_bw.
        if (openedSceneIDList != null)
        {
            foreach (int questId in Game.QuestMgr.HasAcceptQuestList)
            {
                QuestPojo_bw pQuest = Game.QuestMgr.GetQuest(questId);
                if (pQuest.Direct > 1000
                    && mBattleID == (int)ExlDataMgr.GameCopy.GetField(pQuest.Direct, ExlField_GameCopy.TownsType))
                {
                    int firstOpenedSceneId = Game.BattleSysMgr.GetFirstOpenedCopy_bw(pQuest.Direct);
                    CreateFlagItem(firstOpenedSceneId);
                }
            }

            foreach (int questId in Game.QuestMgr.CanFinishQuestList)
            {
                QuestPojo_bw pQuest = Game.QuestMgr.GetQuest(questId);
                if (pQuest.Direct > 1000
                    && mBattleID == (int)ExlDataMgr.GameCopy.GetField(pQuest.Direct, ExlField_GameCopy.TownsType))
                {
                    int firstOpenedSceneId = Game.BattleSysMgr.GetFirstOpenedCopy_bw(pQuest.Direct);
                    CreateFlagItem(firstOpenedSceneId);
                }
            }
        }

        // Lays the pages out in the grid once every flag is in place.
        mUIGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Instantiates a page prefab under the grid at z -1 and points its drag target at the grid.
    /// The page is not added to mFlagItems.
    /// </summary>
    void AddBattleMapItem(int index)
    {
        GameObject go = Instantiate(Resources.Load("PrefabN/UI/BattleMap/BattleMapItemCopy")) as GameObject;
        go.name = "BattleMapItem" + index;
        go.transform.parent = mUIGrid.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = new Vector3(0, 0, -1);
        BattleMapItemCtrl ctrl = go.GetComponent<BattleMapItemCtrl>();

        UIDragObject drag = ctrl.GetComponent<UIDragObject>();
        drag.target = mUIGrid.transform;
        ctrl.mUIGrid = mUIGrid;
    }
    void ClearFlags()
    {
        // Destroys the page objects immediately and forgets them, so IsContainsFlag and AddFlagNew
        // start from an empty map.
        NGUITools.RemoveChildImmediate(mUIGrid.transform);
        mFlagItems.Clear();
    }

    void AddFlagNew(int sceneId, GameCopy_bw scene, int sceneFlagIndex, SceneFlag.SceneFlagType sceneFlagType, CopyGuideType guideType, int passSceneType, int[] stars)
    {
        // A scene that already has a flag is skipped, which keeps each scene on the map at most
        // once per rebuild.
        SceneFlag npc = IsContainsFlag(sceneId);
        if (npc != null)
        {
            return;
        }

        float baseX = 0;
        float baseY = 0;

        BattleMapItemCtrl ctrl = null;

        // The first flag creates page 0. Later flags reuse the last page, and a new page is opened
        // when that one reports Full.
        if (mFlagItems.Count == 0)
        {
            GameObject go = Resources.Load("PrefabN/UI/BattleMap/BattleMapItem") as GameObject;
            GameObject ctrlGo = NGUITools.AddChild(mUIGrid, go);
            ctrlGo.name = "BattleMapItem" + mFlagItems.Count;
            ctrl = ctrlGo.GetComponent<BattleMapItemCtrl>();
            mFlagItems.Add(mFlagItems.Count, ctrl);
        }
        else
            ctrl = mFlagItems[mFlagItems.Count - 1];


        if (ctrl.Full)
        {
            GameObject go = Resources.Load("PrefabN/UI/BattleMap/BattleMapItem") as GameObject;
            GameObject ctrlGo = NGUITools.AddChild(mUIGrid, go);
            ctrlGo.name = "BattleMapItem" + mFlagItems.Count;
            ctrl = ctrlGo.GetComponent<BattleMapItemCtrl>();
            mFlagItems.Add(mFlagItems.Count, ctrl);
        }


        // The drag target is set on every call, including for a reused page; it is the same grid
        // each time.
        UIDragObject drag = ctrl.GetComponent<UIDragObject>();
        drag.target = mUIGrid.transform;
        ctrl.mUIGrid = mUIGrid;

        GameObject obj = NGUITools.AddChild(ctrl.gameObject, Resources.Load("PrefabN/UI/BattleMap/BattleCopy") as GameObject);
        obj.name = "BattleCopy" + sceneId.ToString();
        SceneFlag flag = obj.GetComponent<SceneFlag>();
        flag.mBattleUIObject = this.gameObject;

        ctrl.mSceneFlags.Add(ctrl.mSceneFlags.Count, flag);
        // Position comes from the flag's slot on its page. Example: the third flag on a page gets
        // x = -295.5 + 2 * 197 = 98.5, with y 0.
        if (ctrl.mSceneFlags.Count <= 1)
        {
            baseX = panelLeft;
        }
        else
        {
            baseX = panelLeft + (ctrl.mSceneFlags.Count - 1) * 197;
        }
        obj.transform.localPosition = new Vector3(baseX, baseY, 0);
        // Without copy data, the flag is initialised with scene id 0 and empty text and stars.
        if (scene != null)
        {
            flag.InitSceneFlagData(sceneFlagType, sceneId, scene.Name, passSceneType, scene.BossPic, stars, guideType, sceneFlagIndex);
        }
        else
        {
            flag.InitSceneFlagData(sceneFlagType, 0, string.Empty, passSceneType, string.Empty, new int[3], guideType, sceneFlagIndex);
        }
    }

    /// <summary> 点击宝箱 </summary>
    public void OnClickBox()
    {
        // A visible box effect is what BeEffectShow reports as a pending reward, so the click
        // sends the award request. Otherwise it shows a tip about the next tier.
        if (m_boxEffect.active)
        {
            GameSendMsg.SendGetBattleAward(mBattleID);
        }
        else
        {
            boxTip = NGUITools.AddChild(this.gameObject, boxTipsPrefab);
            // a is the amount still needed for the next tier given totleStar; -1 means there is no
            // further tier.
            int a = ExlField_RewardBox.GetNextAwardNum(mBattleID, totleStar);
            string num = ExlDataMgr.GetText(9121);
            string tipstr = string.Empty;
            string boxRewardStr = string.Empty;
            BattleboxTips tip = boxTip.GetComponent<BattleboxTips>();
            Vector3 pos = m_btnBox.transform.localPosition;

            if (a == -1)
            {
                //已最大化
                tipstr = ExlDataMgr.GetText(9123);
                boxAwards = new List<StructReward>();
                
                // The two branches place the tip at different offsets from the box button. This
                // branch writes Lab, while the other writes TipName.
                tip.transform.localPosition = new Vector3(pos.x / 2 - 80, pos.y / 2, -100);
                tip.Lab.text = tipstr;
            }
            else
            {
                //还需
                tipstr = string.Format(ExlDataMgr.GetText(9719), a);
                boxRewardStr = BoxRewardType(mBattleID, a);
                tip.transform.localPosition = new Vector3(pos.x, pos.y / 4 - 80, -100);
                tip.TipName.text = tipstr;
            }


            // Reached on both branches; on the -1 branch the list has just been emptied.
            tip.CreatRewardTips(boxAwards);

        }
    }

    private string BoxRewardType(int battleId, int rewardNum)
    {
        // Starts a fresh list so rewards from an earlier click are not mixed in.
        this.boxAwards = new List<StructReward>();
        //根据揭幕ID 和关卡数 确定下一个宝箱阶段 的ID
        int awardId = ExlField_RewardBox.GetNextAwardId(battleId, rewardNum);

        // Each of the five reward slots has a type and two arguments. The first argument is parsed
        // from its text form, so a non-numeric value throws FormatException; the second is cast
        // directly.
        int type = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.RewardType_1);
        int Age1 = int.Parse(ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_1_1).ToString());
        int Age2 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_1_2);

        creatRewardList(type, Age1, Age2);

        int type2 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.RewardType_2);

        int Age12 = int.Parse(ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_2_1).ToString());
        int Age22 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_2_2);
        creatRewardList(type2, Age12, Age22);

        int type3 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.RewardType_3);

        int Age13 = int.Parse(ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_3_1).ToString());
        int Age23 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_3_2);
        creatRewardList(type3, Age13, Age23);

        int type4 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.RewardType_4);

        int Age14 = int.Parse(ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_4_1).ToString());
        int Age24 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_4_2);
        creatRewardList(type4, Age14, Age24);

        int type5 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.RewardType_5);

        int Age15 = int.Parse(ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_5_1).ToString());
        int Age25 = (int)ExlDataMgr.RewardBox.GetField(awardId, ExlField_RewardBox.Reward_5_2);

        creatRewardList(type5, Age15, Age25);

        return RewardList.BuildStrByPBAward(boxAwards);       
    }

    private void creatRewardList(int type1, int age11, int age22)
    {
        StructReward tempStactReward = new StructReward();
        // Slots whose type is -1 are skipped, so a tier with three used slots yields three
        // entries.
        if (type1 != -1)
        {
            tempStactReward.type = type1;
            tempStactReward.arg1 = age11;
            tempStactReward.arg2 = age22;
            boxAwards.Add(tempStactReward);
        }
    }

    public void GetCopyAwardDelegate(List<StructChapterReward> battleAward)
    {
        //刷新宝箱领取状态
        m_boxEffect.SetActiveRecursively(BeEffectShow());
      
        // The heading text is followed by one line of reward text per chapter reward.
        string tipstr = ExlDataMgr.GetText(9122) + " ";

        string num = ExlDataMgr.GetText(9121);

        foreach (StructChapterReward award in battleAward)
        {
            tipstr = tipstr + RewardList.BuildStrByPBAward(award.rewards) + "\n";
        }

        // The message box is attached to the grid's parent rather than to the grid, so ClearFlags
        // does not remove it.
        GameObject parentGo = mUIGrid.transform.parent.gameObject;

        AutoMessageBox msgBox = new AutoMessageBox();

        msgBox.Show(tipstr, num, parentGo, parentGo);
    }
}
