/*
 * Runs a loading screen that works out which asset bundles the next scene needs, asks
 * Global.Instance.BundleManagerN to download them, and then switches scene. Start clears the
 * previous bundles and memory. LoadAssetInfo_bw then picks a branch from Game.NextScene, the
 * battle type and the movie flags. Each branch calls collector methods that read the Exl tables
 * and append paths to the shared _AssetList, mostly through AddLoadAssetInfo_bw or
 * AddLoadMapAsset_bw, which drop empty ids and duplicates; the collectors call one another from
 * roles and monsters down to actors, skills, emitters, bullets and effects. When the download
 * finishes, a callback starts the async scene load, while scenes without a download branch load at
 * once. Meanwhile Update rotates a random tip and background and drives the progress bar from the
 * download percentage or from simulated steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
using System.Xml;

/// <summary>
/// Update writes to _LoadingText and _UIJingDu without a null check, so both must be assigned on
/// the component before it runs.
/// </summary>
public class LoadingMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Actor ids that LoadActorAsset_bw treats as already handled; an id found here is skipped. The
    /// list is created on first use.
    /// </summary>
    private List<int> _LoadedActorList; //用于加载角色模型时判断，是否已经加载过

    public UITexture _BGTex;    //背景图
    public UILabel _Introduce;  //游戏简介
    public UISlider _UIJingDu;  //进度条
    public UILabel _LoadingText;// 正在加载..文本
    public UISprite _SpriteLeft;    //左右边界线
    public UISprite _SpriteRight;

    /// <summary>
    /// Seconds until the next tip. LoadGameIntroduce_bw sets it to 5 and Update counts it down by
    /// Time.deltaTime, reloading once it reaches zero or below. While ExlDataMgr.Waiting is null
    /// the value is not reset, so Update retries every frame.
    /// </summary>
    private float _RefeshIntroduceTime = 0.0f;  //切换 背景图和 简介文本的 时间
    /// <summary>
    /// Simulated progress in the range 0..1, used only while _loadAsset is false. Update adds 0.1
    /// per frame while it is at most 0.9, then pins it at 1.0.
    /// </summary>
    private float _FJinDu = 0.0f; //进度条

    /// <summary>
    /// Paths handed to BundleManagerN.DownLoad. It is created on demand by the add helpers or by
    /// CheckAssetInfoList_bw, and cleared at the start of every LoadAssetInfo_bw. Several Gain
    /// methods call Add on it directly, so they rely on the list already existing and make no
    /// duplicate check.
    /// </summary>
    private List<string> _AssetList;    //要下载的 文件列表
    /// <summary>
    /// Set false when the battle branch starts collecting; CheckLoadAssetFinished_bw reports it and
    /// LoadAssetProcess_bw sets it back to true.
    /// </summary>
    private bool _BLoadAssetEnd = true; //地图资源（需要下载） 是否加载完毕
    /// <summary>
    /// True while a bundle download is running; Update then copies BundleManagerN's download
    /// percentage into the slider. Both download callbacks set it false before starting the scene
    /// load.
    /// </summary>
    private bool _BLoadingScene;
    /// <summary>
    /// Handle of the most recent LoadLevelAsync call, stored by both Loading and LoadingNext.
    /// </summary>
    private AsyncOperation _Async;
    private bool _BLoading;
    /// <summary>
    /// Number of paths in the last download request, written just before DownLoad is called; it
    /// starts at 1.
    /// </summary>
    private int _nTotalAsset = 1;   //总共要加载的资源数目
    /// <summary>
    /// When false, Update shows simulated progress instead of download progress. The no-download
    /// branches set it false; the download paths and Update's final simulated step set it true.
    /// </summary>
    public bool _loadAsset = true;

    /// <summary>
    /// 加载游戏简介
    /// </summary>
    private void LoadGameIntroduce_bw()
    {
        // Without the Waiting table nothing changes, including the refresh timer.
        if (ExlDataMgr.Waiting != null)
        {
            // The next tip and background appear after five seconds.
            _RefeshIntroduceTime = 5.0f;
            System.Random randGet = new System.Random();
            // Random.Next excludes its upper bound, so the index lies in 1 .. count-2; with 10
            // rows, rows 1 to 8 can be picked.
            int nRand = randGet.Next(1, ExlDataMgr.Waiting.GetRowCount() - 1);
            ExlRow_bw row = ExlDataMgr.Waiting.GetRowByIndex(nRand);
            string stext = row.GetRowField(ExlField_Waiting.Text).ToString();
            _Introduce.text = stext;
            _Introduce.enabled = true;

            //加载 各种图
            string asset = "Textures/Loading/" + row.GetRowField(ExlField_Waiting.UseTex).ToString();
            Texture2D tex = null;
            // The texture is loaded from Resources under Textures/Loading using the row's UseTex
            // value; if the load fails or the asset is not a Texture2D, tex is null and the
            // background gets no texture.
            tex = Resources.Load(asset) as Texture2D;
            _BGTex.material.mainTexture = tex;
            // MakePixelPerfect resizes the widget to the texture's pixel size before the depth is
            // set.
            _BGTex.MakePixelPerfect();
            _BGTex.depth = 2;
        }
    }

    /// <summary>
    /// 检查资源加载是否完毕
    /// </summary>
    /// <returns></returns>
    private bool CheckLoadAssetFinished_bw()
    {
        return _BLoadAssetEnd;
    }

    #region 加载各种类型的资源

    /// <summary>
    /// Marks the asset load as finished; the argument is not read. The object parameter gives it
    /// the same shape as the download callbacks.
    /// </summary>
    private void LoadAssetProcess_bw(object obj)
    {
        _BLoadAssetEnd = true;
    }

    /// <summary>
    /// 加载地图
    /// </summary>
    /// <param name="name"></param>
    private void LoadMapAsset_bw(string name)
    {
        // Null or empty names are dropped here; AddLoadMapAsset_bw also rejects "0".
        if (name != null && name != string.Empty)
        {
            AddLoadMapAsset_bw(name);
        }
    }

    /// <summary>
    /// 加载地图
    /// </summary>
    private void LoadMapAsset_bw()
    {
        // Looks up the current copy's GameCopy row, keyed by Game.CurSceneAttrInfo.ID, and queues
        // its CopyMap prefab; a missing row or field queues nothing.
        if (ExlDataMgr.GameCopy != null)
        {
            int nColume = 0;
            // 是否有此副本 ID 号 地图路径
            ExlRow_bw tempMapRow = ExlDataMgr.GameCopy.GetRowByIndex(Game.CurSceneAttrInfo.ID);
            if ((tempMapRow != null) && (tempMapRow.GetRowField(ExlField_GameCopy.CopyMap) != null))
            {
                name = tempMapRow.GetRowField(ExlField_GameCopy.CopyMap).ToString();

                AddLoadMapAsset_bw(name);
            }
        }
    }

    /// <summary>
    /// 增加地图
    /// </summary>
    /// <param name="asset"></param>
    private void AddLoadMapAsset_bw(string asset)
    {
        // Maps are queued as raw prefab paths, so "GameMaps/m_25" becomes
        // "Assets/Resources/GameMaps/m_25.prefab". They do not go through GetDownLoadAssetPath,
        // and the duplicate test here is case-sensitive.
        if (asset != null && asset != string.Empty && asset != "0")
        {
            asset = "Assets/Resources/" + asset + ".prefab";

            if (_AssetList == null)
            {
                _AssetList = new List<string>();
            }
            if (!_AssetList.Contains(asset))
            {
                _AssetList.Add(asset);
            }
        }
    }

    /// <summary>
    ///增加资源
    /// </summary>
    /// <param name="asset"></param>
    private void AddLoadAssetInfo_bw(string asset)
    {
        // Empty ids (null, "" or "0") are ignored before any path mapping.
        if (!CheckAssetIsEmpty_bw(asset))
        {
            // Table values are mapped through BundleDownLoadControl.GetDownLoadAssetPath, and the
            // duplicate test compares the mapped values.
            asset = BundleDownLoadControl.GetDownLoadAssetPath(asset);
            if (_AssetList == null)
            {
                _AssetList = new List<string>();
            }
            bool bHave = false;
            // A linear, case-insensitive search: two paths that differ only in letter case count
            // as one entry, and only the first spelling is kept.
            foreach (string assetStr in _AssetList)
            {
                if (assetStr.ToLower() == asset.ToLower())
                {
                    bHave = true;
                    break;
                }
            }
            if (!bHave)
            {
                _AssetList.Add(asset);
            }
        }
    }

    /// <summary>
    /// 加载特效
    /// </summary>
    /// <param name="effect"></param>
    private void LoadAssetOfEffect_bw(int effect)
    {
        // Effect ids of zero or below mean no effect. A positive id is resolved through
        // SpecialEffects to its Name, which is queued like any other asset.
        if (effect > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.SpecialEffects.GetRowByIndex(effect);
            if (row != null)
            {
                if (row.GetRowField(ExlField_SpecialEffects.Name) != null)
                {
                    AddLoadAssetInfo_bw(row.GetRowField(ExlField_SpecialEffects.Name).ToString());
                }
            }
        }
    }

    /// <summary>
    /// Splits a ';'-separated id list into ints. Empty pieces stay 0, so "101;;205" gives {101, 0,
    /// 205}, and callers skip the zeros through their id &gt; 0 checks. A non-numeric piece makes
    /// int.Parse throw, and null input returns null.
    /// </summary>
    private int[] ParseIdToInt_bw(string values)
    {
        char[] split = new char[] { ';' };
        if (values != null)
        {
            string[] splitValues = values.Split(split);
            // String.Split returns at least one element, so this test passes for any non-null
            // string; "" gives a single 0.
            if (splitValues != null && splitValues.Length > 0)
            {
                int[] intResults = new int[splitValues.Length];
                for (int i = 0; i < splitValues.Length; ++i)
                {
                    string strValue = splitValues[i];
                    if (strValue != null && strValue != string.Empty)
                    {
                        intResults[i] = int.Parse(strValue);
                    }
                }
                return intResults;
            }
        }
        return null;
    }

    /// <summary>
    /// 加载剧本用到哪些资源
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    private void LoadCrossNextAsset(int type, int id)
    {
        // Type 1 follows another Cargo row and type 2 a Monsters row; any other type, or an id of
        // 0 or below, is ignored.
        if (type > 0 && id > 0)
        {
            if (type == 1)
            {
                LoadAssetOfCross_bw(id);
            }
            else if (type == 2)
            {
                LoadAssetOfMonster_bw(id);
            }
        }
    }

    /// <summary>
    /// 加载剧本 根据不同剧本ID 加载不同资源
    /// </summary>
    /// <param name="id"></param>
    private void LoadAssetOfCross_bw(int id)
    {
        // Collects everything a Cargo row references: its cartoon actor, one effect, two clothes
        // assets, and up to ten Output/Op pairs that point at further Cargo or Monsters rows.
        if (id > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.Cargo.GetRowByIndex(id);
            if (row == null)
            {
                return;
            }
            if (row.GetRowField(ExlField_Cargo.CartoonModel) != null)
            {
                // The actor is loaded with isMainPlayer true and with no skills or role row.
                // Outside copy 1000, LoadActorAssetParse_bw therefore looks up the current role's
                // valid skills against this actor's Cartoon row.
                LoadActorAsset_bw(int.Parse(row.GetRowField(ExlField_Cargo.CartoonModel).ToString()), true, null, null);
            }
            if (row.GetRowField(ExlField_Cargo.SpecialEffects) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cargo.SpecialEffects).ToString()));
            }
            if (row.GetRowField(ExlField_Cargo.Clothes_1) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cargo.Clothes_1).ToString());
            }
            if (row.GetRowField(ExlField_Cargo.Clothes_2) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cargo.Clothes_2).ToString());
            }
            // Each pair is read the same way: Output_n gives the type and Op_n the id. Both are
            // reset to 0 first, so a missing Op_n yields id 0 and the pair is skipped. For
            // example, Output_3 = 2 with Op_3 = 5001 loads monster 5001.
            int type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_1) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_1).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_1) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_1).ToString());
                }
                // Type 1 recurses into LoadAssetOfCross_bw with no record of visited ids, so
                // chains of Cargo outputs in the table must end.
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_2) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_2).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_2) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_2).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_3) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_3).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_3) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_3).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_4) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_4).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_4) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_4).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_5) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_5).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_5) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_5).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_6) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_6).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_6) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_6).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_7) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_7).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_7) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_7).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_8) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_8).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_8) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_8).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_9) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_9).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_9) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_9).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
            type = 0;
            id = 0;
            if (row.GetRowField(ExlField_Cargo.Output_10) != null)
            {
                type = int.Parse(row.GetRowField(ExlField_Cargo.Output_10).ToString());
                if (row.GetRowField(ExlField_Cargo.Op_10) != null)
                {
                    id = int.Parse(row.GetRowField(ExlField_Cargo.Op_10).ToString());
                }
                LoadCrossNextAsset(type, id);
            }
        }
    }

    /// <summary>
    /// 加载根据monster 的id 加载不同 资源
    /// </summary>
    /// <param name="monster"></param>
    private void LoadAssetOfMonster_bw(int monster)
    {
        // Loads a monster's actor, its base-skill and base-attack id lists, and two clothes
        // assets.
        if (monster > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(monster);
            if (row != null)
            {
                if (row.GetRowField(ExlField_Monsters.B_Actor) != null)
                {
                    // As with Cargo actors, isMainPlayer is true here, so skill clips come from
                    // the current role's skill list outside copy 1000.
                    LoadActorAsset_bw(int.Parse(row.GetRowField(ExlField_Monsters.B_Actor).ToString()), true, null, null);
                }
                if (row != null && row.GetRowField(ExlField_Monsters.B_Skill) != null)
                {
                    LoadAssetSkillList_bw(row.GetRowField(ExlField_Monsters.B_Skill).ToString());
                }
                if (row != null && row.GetRowField(ExlField_Monsters.B_Attack) != null)
                {
                    LoadAssetAttackList_bw(row.GetRowField(ExlField_Monsters.B_Attack).ToString());
                }
                if (row != null && row.GetRowField(ExlField_Monsters.Clothes_1) != null)
                {
                    AddLoadAssetInfo_bw(row.GetRowField(ExlField_Monsters.Clothes_1).ToString());
                }
                if (row != null && row.GetRowField(ExlField_Monsters.Clothes_2) != null)
                {
                    AddLoadAssetInfo_bw(row.GetRowField(ExlField_Monsters.Clothes_2).ToString());
                }
            }
        }
    }

    /// <summary>
    /// 加载 怪物模型资源 ,不同副本对应不同 怪物 >critical
    /// </summary>
    private void LoadAssetOfMonster_bw()
    {
        // Game.GainMonsterListByCopyID_bw reports the monsters, refresh entries and emitters for
        // the current copy, with the copy ID passed for both id arguments. emitterList is filled
        // by that call.
        List<MonsterData_bw> monsterList, refreshMonsterList;
        List<int> emitterList = new List<int>();
        if (Game.GainMonsterListByCopyID_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.ID, out monsterList, out refreshMonsterList, emitterList))
        {
            // monsterList is used without a null check, so a true return must come with a list.
            foreach (MonsterData_bw pojoMonster in monsterList)
            {
                if (pojoMonster != null)
                {
                    LoadAssetOfMonster_bw(pojoMonster.ID);
                }
            }
            if (refreshMonsterList != null)
            {
                foreach (MonsterData_bw pojo in refreshMonsterList)
                {
                    if (pojo != null)
                    {
                        // Refresh entries are looked up in the Cargo table by their ID, not in
                        // Monsters.
                        LoadAssetOfCross_bw(pojo.ID);
                    }
                }
            }
            if (emitterList != null && emitterList.Count > 0)
            {
                foreach (int emitter in emitterList)
                {
                    LoadAssetEmitter_bw(emitter);
                }
            }
        }
    }

    /// <summary>
    /// 加载指定id 发射子弹
    /// </summary>
    /// <param name="xclip"></param>
    private void LoadClipNodeActionEmitter_bw(XmlNode xclip)
    {
        // Each child element named Bullet carries an emitter id in its id attribute. A Bullet
        // without that attribute, or with a non-numeric value, throws.
        foreach (XmlNode xBullet in xclip.ChildNodes)
        {
            if (xBullet != null && xBullet.Name == "Bullet")
            {
                LoadAssetEmitter_bw(int.Parse(xBullet.Attributes["id"].Value));
            }
        }
    }

    /// <summary>
    /// 加载 模型的 发射子弹
    /// </summary>
    /// <param name="actionName"></param>
    private void LoadActionEmitter_bw(string actionName)
    {
        // The clip name must be non-empty, not "0", and a key of XmlMgr_bw.XClipBullet.ClipNodes.
        // The node must also be a Clip element whose name attribute equals that key.
        if (actionName != null && actionName != string.Empty && actionName != "0" && XmlMgr_bw.XClipBullet != null && XmlMgr_bw.XClipBullet.ClipNodes != null && XmlMgr_bw.XClipBullet.ClipNodes.ContainsKey(actionName))
        {
            XmlNode xClip = XmlMgr_bw.XClipBullet.ClipNodes[actionName];
            if (xClip != null && xClip.Name == "Clip")
            {
                string name = xClip.Attributes["name"].Value;
                if (name == actionName)
                {
                    LoadClipNodeActionEmitter_bw(xClip);
                }
            }
        }
    }

    /// <summary>
    ///获取技能 返回此技能（按参数区分）的所有资源  >critical
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private int[] GetSkillAssetListBySkillIntName(string name)
    {
        // Maps a skill action name to four Cartoon column ids: the skill clip and its three
        // effects. The known names are cast1 to cast6 and catch1 to catch2. Any other name leaves
        // all four at 0, so callers then read column 0 of the Cartoon row.
        int[] assetList = new int[4] { 0, 0, 0, 0 };
        if (name == "cast1")
        {
            assetList[0] = ExlField_Cartoon.Skill_01;
            assetList[1] = ExlField_Cartoon.Skill_01_EF_01;
            assetList[2] = ExlField_Cartoon.Skill_01_EF_02;
            assetList[3] = ExlField_Cartoon.Skill_01_EF_03;
        }
        else if (name == "cast2")
        {
            assetList[0] = ExlField_Cartoon.Skill_02;
            assetList[1] = ExlField_Cartoon.Skill_02_EF_01;
            assetList[2] = ExlField_Cartoon.Skill_02_EF_02;
            assetList[3] = ExlField_Cartoon.Skill_02_EF_03;
        }
        else if (name == "cast3")
        {
            assetList[0] = ExlField_Cartoon.Skill_03;
            assetList[1] = ExlField_Cartoon.Skill_03_EF_01;
            assetList[2] = ExlField_Cartoon.Skill_03_EF_02;
            assetList[3] = ExlField_Cartoon.Skill_03_EF_03;
        }
        else if (name == "cast4")
        {
            assetList[0] = ExlField_Cartoon.Skill_04;
            assetList[1] = ExlField_Cartoon.Skill_04_EF_01;
            assetList[2] = ExlField_Cartoon.Skill_04_EF_02;
            assetList[3] = ExlField_Cartoon.Skill_04_EF_03;
        }
        else if (name == "cast5")
        {
            assetList[0] = ExlField_Cartoon.Skill_05;
            assetList[1] = ExlField_Cartoon.Skill_05_EF_01;
            assetList[2] = ExlField_Cartoon.Skill_05_EF_02;
            assetList[3] = ExlField_Cartoon.Skill_05_EF_03;
        }
        else if (name == "cast6")
        {
            assetList[0] = ExlField_Cartoon.Skill_06;
            assetList[1] = ExlField_Cartoon.Skill_06_EF_01;
            assetList[2] = ExlField_Cartoon.Skill_06_EF_02;
            assetList[3] = ExlField_Cartoon.Skill_06_EF_03;
        }
        else if (name == "catch1")
        {
            assetList[0] = ExlField_Cartoon.Catch_01;
            assetList[1] = ExlField_Cartoon.Catch_01_SE_01;
            assetList[2] = ExlField_Cartoon.Catch_01_SE_02;
            assetList[3] = ExlField_Cartoon.Catch_01_SE_03;
        }
        else if (name == "catch2")
        {
            assetList[0] = ExlField_Cartoon.Catch_02;
            assetList[1] = ExlField_Cartoon.Catch_02_SE_01;
            assetList[2] = ExlField_Cartoon.Catch_02_SE_02;
            assetList[3] = ExlField_Cartoon.Catch_02_SE_03;
        }
        return assetList;
    }

    /// <summary>
    ///加载 角色 模型,根据模型情况的不同返回不同模型 ，例如 是否主角、是主角的话 技能也不同，那么其模型也不同
    /// </summary>
    /// <param name="actor"></param>
    private void LoadActorAssetParse_bw(int actor, bool isMainPlayer, List<socket_struct.StructSkill> skills, ExlRow_bw roleExlRow)
    {
        // Nothing is loaded for a non-positive actor or when the Cartoon table is absent.
        if (actor > 0 && ExlDataMgr.Cartoon != null)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.Cartoon.GetRowByIndex(actor);
            // For each action, the clip name is queued as an asset and its _SE_01 column is
            // treated as an effect id. The SE columns must hold integer text because they go
            // through int.Parse.
            if (row != null && row.GetRowField(ExlField_Cartoon.Victory) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Victory).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Victory_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Victory_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Dizzy) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Dizzy).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Dizzy_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Dizzy_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.In) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.In).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.In_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.In_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Act) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Act).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Act_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Act_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Standby) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Standby).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Standby_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Standby_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Rest) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Rest).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Rest_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Rest_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Interval) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Interval).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Interval_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Interval_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Go) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Go).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Go_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Go_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Run) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Run).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Run_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Run_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Hidden) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Hidden).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Hidden_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Hidden_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Speed) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Speed).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Speed_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Speed_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Die) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Die).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Die_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Die_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Fly) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Fly).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Fly_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Fly_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.BeHit) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.BeHit).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Fly_BeHit) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cartoon.Fly_BeHit).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Fly_BeHit_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Fly_BeHit_SE_01).ToString()));
            }
            // Cut clips also pull bullet emitters from the XML clip data keyed by the same clip
            // name, and each has three effect columns.
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_01) != null)
            {
                string clipName = row.GetRowField(ExlField_Cartoon.Cut_01).ToString();
                AddLoadAssetInfo_bw(clipName);
                LoadActionEmitter_bw(clipName);
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_01_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_01_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_01_SE_02) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_01_SE_02).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_01_SE_03) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_01_SE_03).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_02) != null)
            {
                string clipName = row.GetRowField(ExlField_Cartoon.Cut_02).ToString();
                AddLoadAssetInfo_bw(clipName);
                LoadActionEmitter_bw(clipName);
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_02_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_02_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_02_SE_02) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_02_SE_02).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_02_SE_03) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_02_SE_03).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_03) != null)
            {
                string clipName = row.GetRowField(ExlField_Cartoon.Cut_03).ToString();
                AddLoadAssetInfo_bw(clipName);
                LoadActionEmitter_bw(clipName);
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_03_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_03_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_03_SE_02) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_03_SE_02).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_03_SE_03) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_03_SE_03).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_04) != null)
            {
                string clipName = row.GetRowField(ExlField_Cartoon.Cut_04).ToString();
                AddLoadAssetInfo_bw(clipName);
                LoadActionEmitter_bw(clipName);
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_04_SE_01) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_04_SE_01).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_04_SE_02) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_04_SE_02).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_Cartoon.Cut_04_SE_03) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_Cartoon.Cut_04_SE_03).ToString()));
            }
           
            // Skill ids come from one of three sources. Other players use the skills sent in their
            // player info. The main player in copy 1000 uses the four default skills on the role
            // row, loaded at once. Otherwise the client's current valid skill list is used.
            List<int> skillIds = new List<int>();
            if (!isMainPlayer)
            {
                if (skills != null && skills.Count > 0)
                {
                    foreach (socket_struct.StructSkill pSkill in skills)
                    {
                        skillIds.Add(pSkill.skill_id);
                    }
                }
            }
            else
            {
                // Default skills are loaded directly and never enter skillIds, so the Buff_3
                // follow-up below does not run for them. A null roleExlRow, as passed for
                // monsters, cargo and beasts, loads none.
                if (Game.CurSceneAttrInfo.ID == 1000)//new手中 确定为新手教学剧本了
                {
                    if (roleExlRow != null && roleExlRow.GetRowField(ExlField_Role.Def_Skill1) != null)
                    {
                        int skill = int.Parse(roleExlRow.GetRowField(ExlField_Role.Def_Skill1).ToString());
                        if (skill > 0)
                        {
                            loadSkillAsset(skill, row);
                        }
                    }
                    if (roleExlRow != null && roleExlRow.GetRowField(ExlField_Role.Def_Skill2) != null)
                    {
                        int skill = int.Parse(roleExlRow.GetRowField(ExlField_Role.Def_Skill2).ToString());
                        if (skill > 0)
                        {
                            loadSkillAsset(skill, row);
                        }
                    }
                    if (roleExlRow != null && roleExlRow.GetRowField(ExlField_Role.Def_Skill3) != null)
                    {
                        int skill = int.Parse(roleExlRow.GetRowField(ExlField_Role.Def_Skill3).ToString());
                        if (skill > 0)
                        {
                            loadSkillAsset(skill, row);
                        }
                    }
                    if (roleExlRow != null && roleExlRow.GetRowField(ExlField_Role.Def_Skill4) != null)
                    {
                        int skill = int.Parse(roleExlRow.GetRowField(ExlField_Role.Def_Skill4).ToString());
                        if (skill > 0)
                        {
                            loadSkillAsset(skill, row);
                        }
                    }
                }
                else
                {
                    // Used for the main player outside copy 1000, including when this method runs
                    // for a monster, cargo or beast actor.
                    ArrayList skills1 = Game.RoleSkillList.GetValidSkillList();
                    if (skills1 != null && skills1.Count > 0)
                    {
                        foreach (PlayerValidSkillData_bw pSkill in skills1)
                        {
                            skillIds.Add(pSkill.skill.GetSkillId());
                        }
                    }
                }
            }
            // Each skill's Cartoon clip and effects are queued. If its SkInit Buff_3 is 20000, the
            // skills in Buff_3_1 and Buff_3_2 are loaded as well. For example, skill 301 with
            // Buff_3 = 20000, Buff_3_1 = 302 and Buff_3_2 = 0 loads 301 and 302.
            if (skillIds != null && skillIds.Count > 0)
            {
                foreach (int skillId in skillIds)
                {
                    loadSkillAsset(skillId, row);
                    ExlRow_bw exlRowSk = ExlDataMgr.SkInit.GetRowByIndex(skillId);
                    if (exlRowSk != null)
                    {
                        // The casts unbox the field, so these SkInit cells must hold int values or
                        // an InvalidCastException follows.
                        int passSkillId = (int)exlRowSk.GetRowField(ExlField_SkInit.Buff_3);
                        if (passSkillId == 20000)
                        {
                            int skill1 = (int)exlRowSk.GetRowField(ExlField_SkInit.Buff_3_1);
                            if (skill1 > 0)
                            {
                                loadSkillAsset(skill1, row);
                            }
                            int skill2 = (int)exlRowSk.GetRowField(ExlField_SkInit.Buff_3_2);
                            if (skill2 > 0)
                            {
                                loadSkillAsset(skill2, row);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads one skill's assets against an actor's Cartoon row. SkInit gives the action name, and
    /// GetSkillAssetListBySkillIntName turns it into four Cartoon columns; the first is queued as
    /// an asset and the other three are effect ids. exlRow and the clip column must be non-null,
    /// because both are dereferenced.
    /// </summary>
    private void loadSkillAsset(int skillId, ExlRow_bw exlRow)
    {
        ExlRow_bw exlRowSk = ExlDataMgr.SkInit.GetRowByIndex(skillId);
        if (exlRowSk != null)
        {
            String skillName = exlRowSk.GetRowField(ExlField_SkInit.Act_Name).ToString();
            int[] assetList = GetSkillAssetListBySkillIntName(skillName);
            string asset = exlRow.GetRowField(assetList[0]).ToString();//模型包括 技能特效 
            AddLoadAssetInfo_bw(asset);
            int effect1 = int.Parse(exlRow.GetRowField(assetList[1]).ToString());
            int effect2 = int.Parse(exlRow.GetRowField(assetList[2]).ToString());
            int effect3 = int.Parse(exlRow.GetRowField(assetList[3]).ToString());
            LoadAssetOfEffect_bw(effect1);
            LoadAssetOfEffect_bw(effect2);
            LoadAssetOfEffect_bw(effect3);
        }
    }

    /// <summary>
    /// 加载技能 > critcal
    /// </summary>
    /// <param name="id"></param>
    private SkillPojo_bw LoadSkillPo_bw(int id)
    {
        // Builds a skill object from the Skills row, then overlays the SkInit row for type 1 or
        // the SkPass row for type 2, both keyed by the skill's Id. Level is set to 1 only when
        // that table exists, and BeginTime is always reset to 0. Returns null for id <= 0 or a
        // missing Skills row.
        if (id > 0)
        {
            ExlRow_bw row = ExlDataMgr.Skills.GetRowByIndex(id);
            if (row != null)
            {
                SkillPojo_bw skill = new SkillPojo_bw();
                skill.LoadConfig_bw(ExlDataMgr.Skills, row);

                if (skill.Skill_Type == 1)
                {
                    if (ExlDataMgr.SkInit != null)
                    {
                        ExlRow_bw rowSk = ExlDataMgr.SkInit.GetRowByIndex(skill.Id);
                        skill.LoadConfig_bw(ExlDataMgr.SkInit, rowSk);
                        skill.Level = 1;
                    }
                }
                else if (skill.Skill_Type == 2)
                {
                    if (ExlDataMgr.SkPass != null)
                    {
                        ExlRow_bw rowSk = ExlDataMgr.SkPass.GetRowByIndex(skill.Id);
                        skill.LoadConfig_bw(ExlDataMgr.SkPass, rowSk);
                        skill.Level = 1;
                    }
                }
                skill.BeginTime = 0;
                return skill;
            }
        }
        return null;
    }

    /// <summary>
    /// 加载 角色模型.先判定是否已经加载过这个角色模型了 ,防止重复加载，浪费系统资源 假设9 角色 + 9个角色技能*4(特效是共用资源不用考虑这种情况） = 45,最坏情况是747 > critical
    /// </summary>
    /// <param name="actor"></param>
    private void LoadActorAsset_bw(int actor, bool isMainPlayer, List<socket_struct.StructSkill> skills, ExlRow_bw exlRow)
    {
        // Actors already in _LoadedActorList are skipped; others are parsed with the given player
        // flag, skill list and role row. Assets reached twice are still filtered by the duplicate
        // checks in the add helpers.
        if (actor > 0)
        {
            if (_LoadedActorList == null)
            {
                _LoadedActorList = new List<int>();
            }
            if (!_LoadedActorList.Contains(actor))
            {
                LoadActorAssetParse_bw(actor, isMainPlayer, skills, exlRow);
            }
        }
    }

    /// <summary>
    /// 根据职业读取角色ID 这里要注意实际使用的时候 当前所有角色模型id 应该从表中读取
    /// </summary>
    /// <param name="career"></param>
    /// <returns></returns>
    private int GainActorByCareer_bw(int career)
    {
        // Maps career to a Role row id: 0 gives 1, 1 gives 3, 2 gives 2 and 3 gives 4. Any other
        // career yields 0, which callers read as nothing to load.
        switch (career)
        {
            case 0://留给玩家啥都不选择/不1P 不2P 时使用的地方
                return 1;
            case 2:
                return 2;
            case 1:
                return 3;
            case 3:
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 获取 画的图像
    /// </summary>
    private void GainPaintingTexture()
    {
        // Reads the copy's UseCopy file name, loads Data/Scenes/<name> through GameDataLoader_bw
        // and takes its CopyTask value. The GameCopy row and the loaded data must exist, since
        // both are dereferenced.
        ExlRow_bw copyRow = ExlDataMgr.GameCopy.GetRowByIndex(Game.CurSceneAttrInfo.ID);
        string copyMapfile = copyRow.GetRowField(ExlField_GameCopy.UseCopy).ToString();
        //副本ID对应的副本地图
        string result = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + copyMapfile).ToString();
        int copyMapShowTaskId = -1;
        if (result != null)
        {
            //copyMapfile获取到副本ID对应的副本地图中的任务ID
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(result);
            result = System.Text.Encoding.UTF8.GetString(buffer);
            JSONObject json = JSONConvert.DeserializeObject(result);
            if (json != null)
            {
                copyMapShowTaskId = System.Convert.ToInt32(json["CopyTask"].ToString());
            }
        }
        // Each Painting row whose QuestID equals that task and whose Play equals
        // Game._PaintingBegin appends every PaintingPart Res entry as an .asset path. The paths go
        // straight into _AssetList with no duplicate check.
        if (copyMapShowTaskId != -1)
        {
            for (int i = 0; i < ExlDataMgr.Painting.GetRowCount(); i++)
            {
                // These casts unbox, so QuestID and Play must be stored as ints.
                int taskId = (int)ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.QuestID);
                int order = (int)ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.Play);
                if (copyMapShowTaskId == taskId && order == Singleton<Game>.Instance._PaintingBegin)
                {
                    for (int j = 0; j < ExlDataMgr.PaintingPart.GetRowCount(); j++)
                    {
                        string partName = ExlDataMgr.PaintingPart.GetFieldByRowAndNum(j, ExlField_PaintingPart.Res).ToString();
                        _AssetList.Add("Assets/Resources/" + partName + ".asset");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取当前地图  名称
    /// </summary>
    private void GainCurMap_bw()
    {
        // The current city's Towns row supplies the map prefab. This adds directly to _AssetList,
        // which the gamecity branch has already prepared with CheckAssetInfoList_bw.
        ExlRow_bw row = ExlDataMgr.Towns.GetRowByIndex(Game._CurGameCityID);

        string mapName = string.Empty;
        if (row != null)
        {
            string address = (string)row.GetRowField(ExlField_Towns.UseMap);
            if (!CheckAssetIsEmpty_bw(address))
            {
                mapName = "Assets/Resources/" + address + ".prefab";
                _AssetList.Add(mapName);
            }
        }
    }

    /// <summary>
    /// 获取 齐天之战 的 地图
    /// </summary>
    private void GainTeamBattleMapAsset()
    {
        // A fixed path, added without GetDownLoadAssetPath mapping or a duplicate check, as in the
        // other fixed-asset Gain methods below.
        string asset= "Assets/Resources/GameMaps/m_25.prefab";
        _AssetList.Add(asset);
    }
    
    /// <summary>
    /// 获取  鼠标点击位置的 光效
    /// </summary>
    private void GainMouseEffectAsset()
    {
        string asset = "Assets/Resources/SpecialEffect/Scene/t_secne_40.asset";
        _AssetList.Add(asset);
    }

    /// <summary>
    ///  获取 齐天之战 (跨服大乱斗)下一场的地图 法阵
    /// </summary>
    private void GainTeamBattleCityFazhenEffectAsset()
    {
        string asset = "Assets/Resources/SpecialEffect/Scene/t_secne_45.asset";
        _AssetList.Add(asset);
    }
    /// <summary>
    /// 获取 齐天之战 vs 正在 战斗中 动画
    /// </summary>
    private void GainTeamBattleCityBattlingAsset()
    {
        string asset = "Assets/Resources/SpecialEffect/UI/t_ui_quest_06.asset";
        _AssetList.Add(asset);
    }

    /// <summary>
    /// 获取 问候词 气泡框 特效名称
    /// </summary>
    private void GainOtherHallAsset_bw()
    {
        // Five fixed hall effects. The mouse-click path is the same one GainMouseEffectAsset adds;
        // each scene branch calls only one of the two methods.
        string effectNameOpen = "Assets/Resources/SpecialEffect/UI/t_ui_quest_01.asset";
        string effectNameClose = "Assets/Resources/SpecialEffect/UI/t_ui_quest_02.asset";
        string effectMouseClickNameAssetName = "Assets/Resources/SpecialEffect/Scene/t_secne_40.asset";
        string effectTownDoorFlickNameAssetName = "Assets/Resources/SpecialEffect/Scene/t_secne_44.asset";
        string effectStreetDestInfoNameAssetName = "Assets/Resources/SpecialEffect/Scene/t_secne_41.asset";
        _AssetList.Add(effectNameOpen);//开门动画资源
        _AssetList.Add(effectNameClose);//关门动画资源
        _AssetList.Add(effectMouseClickNameAssetName);//鼠标点击位置处  的特效资源
        _AssetList.Add(effectTownDoorFlickNameAssetName);//门 资源
        _AssetList.Add(effectStreetDestInfoNameAssetName);//街道上  的 箭头箭杆 闪动 资源  
    }

    /// <summary>
    /// 获取NPC 资源
    /// </summary>
    private void GainHallNPC_bw()
    {
        // Scans NPC rows for the current city and queues both cartoon assets of each. An NPC
        // missing either one queues neither.
        for (int i = 0; i < ExlDataMgr.NPC.GetRowCount(); i++)
        {
            ExlRow_bw row = ExlDataMgr.NPC.GetRowByNum(i);

            // 地图ID
            int nTownsID = (int)row.GetRowField(ExlField_Npc.Towns);
            // The cast unboxes, so Towns and ID must be stored as ints.
            if (nTownsID == Game._CurGameCityID)
            {
                int nID = (int)row.GetRowField(ExlField_Npc.ID);
                // A non-positive ID ends the whole scan with return, so rows after it are not
                // visited.
                if (nID <= 0)
                {
                    return;
                }
                string asset1 = (string)row.GetRowField(ExlField_Npc.Cartoon_1);
                string asset2 = (string)row.GetRowField(ExlField_Npc.Cartoon_2);
                if (CheckAssetIsEmpty_bw(asset1) || CheckAssetIsEmpty_bw(asset2))
                {
                    continue;
                }
                AddLoadAssetInfo_bw(asset1);
                AddLoadAssetInfo_bw(asset2);
            }
        }
    }

    /// <summary>
    /// 获取当前地图的 Trigger 资源
    /// </summary>
    /// <param name="MapID">地图ID</param>
    private void GetAssetTriggerList_bw(int MapID)
    {
        // Queues the door effect of each TownsDoor row that leads from MapID to a different map.
        // With MapID 3, a row (3, 5) is queued, while (3, 3) and (5, 3) are skipped.
        for (int i = 0; i < ExlDataMgr.TownsDoor.GetRowCount(); i++)
        {
            ExlRow_bw row = ExlDataMgr.TownsDoor.GetRowByNum(i);

            // 地图 ID 1
            int nTownsID1 = (int)row.GetRowField(ExlField_TownsDoor.TownsID1);
            // 地图 ID 2
            int nTownsID2 = (int)row.GetRowField(ExlField_TownsDoor.TownsID2);

            // 如果 地图ID 不是 传进来的 这个 地图 ID
            if (MapID != nTownsID1)
            {
                continue;
            }

            // 如果 第一个地图 ID  等于 传进来的 地图 ID
            if (nTownsID1 == MapID && nTownsID2 == MapID)
            {
                continue;
            }

            // DoorEffect is cast to string, so the cell must be a string or null; empty and "0"
            // values are dropped by AddLoadAssetInfo_bw.
            string effect = (string)row.GetRowField(ExlField_TownsDoor.DoorEffect);
            // 添加 门 的 资源
            AddLoadAssetInfo_bw(effect);
        }
    }

    /// <summary>
    /// 加载 动画 ,获取动画/特效  资源 等等 场景地图上 玩家的动作
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="nodeName"></param>
    private void GainEffectActorNode_bw(int actor, string nodeName)
    {
        // Reads three effect columns whose names are built from the node name; "Run" gives
        // Run_SE_01, Run_SE_02 and Run_SE_03 on the actor's Cartoon row. Each non-null value is
        // unboxed as an int SpecialEffects id.
        for (int index = 1, _Count = 3; index <= _Count; index++)
        {
            object objSE = ExlDataMgr.Cartoon.GetField(actor, nodeName + "_SE_0" + index);//任务_SE_0X
            if (objSE != null)
            {
                ExlRow_bw _SERow = ExlDataMgr.SpecialEffects.GetRowByIndex((int)objSE);
                if (_SERow != null)
                {
                    // The name is read from column index 1 of the SpecialEffects row and must be a
                    // string.
                    string seName = (string)_SERow.GetRowField(1);//动画名称
                    AddLoadAssetInfo_bw(seName);
                }
            }
        }
    }

    /// <summary>
    /// 加载 城中 所有的 动作
    /// </summary>
    private void GainHallActorAllAnim_bw()
    {
        // Covers Role rows 1 to 3. For each, it queues the actor's Run and Rest effects, its Run
        // and Rest clips, and the role's body and weapon models. CreatePlayerPojo_bw returns null
        // for a missing row, and the Cartoon row and its Run and Rest fields are dereferenced, so
        // all must exist.
        for (int index = 1, _Count = 3; index <= _Count; index++)
        {
            PlayerPojo_bw player = CreatePlayerPojo_bw(index);//每个角色的数据
            GainEffectActorNode_bw(player.B_Actor, "Run");
            GainEffectActorNode_bw(player.B_Actor, "Rest");
            ExlRow_bw _Row = ExlDataMgr.Cartoon.GetRowByIndex(player.B_Actor);
            string RunName = _Row.GetRowField(ExlField_Cartoon.Run).ToString();
            string RestName = _Row.GetRowField(ExlField_Cartoon.Rest).ToString();
            string Model_BodyName = player.Model_Body;//角色 身体
            string Model_WeaponName = player.Model_Weapon;//角色 武器
            AddLoadAssetInfo_bw(RunName);
            AddLoadAssetInfo_bw(RestName);
            AddLoadAssetInfo_bw(Model_BodyName);
            AddLoadAssetInfo_bw(Model_WeaponName);
        }
    }

    /// <summary>
    /// 加载 角色 动作资源 ,假设9 9角色 + 9角色武器 + 9角色身体 +翅膀 = 39
    /// </summary>
    private void GainRoleWeaponRoleBody_bw()
    {
        // Queues the local role's equipped avatars. Fashion replaces body when the fashion avatar
        // is non-empty; otherwise the body avatar is used. The weapon is always passed, and empty
        // strings are dropped by AddLoadAssetInfo_bw.
        string asset_weapon = string.Empty;
        string asset_body = string.Empty;
        string asset_fashion = string.Empty;
        ClientItem item_weapon = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);//武器
        if (item_weapon != null && item_weapon.Const != null)
        {
            asset_weapon = item_weapon.Const.GetEquipAvatar_bw();
        }
        ClientItem item_body = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);//衣物
        if (item_body != null && item_body.Const != null)
        {
            asset_body = item_body.Const.GetEquipAvatar_bw();
        }
        ClientItem item_fashion = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);//翅膀、铠甲、尾巴之类的装备资源
        if (item_fashion != null && item_fashion.Const != null)
        {
            asset_fashion = item_fashion.Const.GetEquipAvatar_bw();
        }
        if (!string.IsNullOrEmpty(asset_fashion))
        {
            AddLoadAssetInfo_bw(asset_fashion);
        }
        else
        {
            AddLoadAssetInfo_bw(asset_body);
        }
        AddLoadAssetInfo_bw(asset_weapon);
    }

    /// <summary>
    /// 加载装备资源>critical
    /// </summary>
    private void LoadRoleEquipment_bw()
    {
        // Works like GainRoleWeaponRoleBody_bw, but the body slot is checked only when no fashion
        // item with a Const is equipped. A fashion item whose avatar is empty therefore leaves the
        // body unloaded.
        string asset_weapon = string.Empty;
        string asset_body = string.Empty;
        ClientItem item_weapon = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if (item_weapon != null && item_weapon.Const != null)
        {
            AddLoadAssetInfo_bw(item_weapon.Const.GetEquipAvatar_bw());
        }
        ClientItem item_fashion = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
        if (item_fashion != null && item_fashion.Const != null)
        {
            AddLoadAssetInfo_bw(item_fashion.Const.GetEquipAvatar_bw());
        }
        else
        {
            ClientItem item_body = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
            if (item_body != null && item_body.Const != null)
            {
                AddLoadAssetInfo_bw(item_body.Const.GetEquipAvatar_bw());
            }
        }
    }

    /// <summary>
    /// 加载 角色 默认装备
    /// </summary>
    /// <param name="career"></param>
    private void LoadRoleDefaultEquipment_bw(int career)
    {
        // Queues the Role row's default body and weapon models. Single PVE uses this in copy 1000
        // instead of the equipped items.
        int actor = GainActorByCareer_bw(career);
        if (actor > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(actor);
            if (row != null && row.GetRowField(ExlField_Role.Def_Model_Body) != null)
            {
                string asset = row.GetRowField(ExlField_Role.Def_Model_Body).ToString();
                if (asset != null && asset != "0")
                {
                    AddLoadAssetInfo_bw(asset);
                }
            }
            if (row != null && row.GetRowField(ExlField_Role.Def_Model_Weapon) != null)
            {
                string asset = row.GetRowField(ExlField_Role.Def_Model_Weapon).ToString();
                if (asset != null && asset != "0")
                {
                    AddLoadAssetInfo_bw(asset);
                }
            }
        }
    }

    /// <summary>
    /// 获取装备资源名称
    /// </summary>
    /// <param name="equipId"></param>
    /// <returns></returns>
    public string GetEquipName_bw(int equipId)
    {
        // Returns the Avatars value of a GameEquip row, or null when equipId <= 0, the table is
        // missing or the field is null. The row itself is not null-checked, so a positive id must
        // exist in GameEquip.
        if (equipId > 0 && ExlDataMgr.GameEquip != null)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.GameEquip.GetRowByIndex(equipId);
            if (row.GetRowField(ExlField_GameEquip.Avatars) != null)
            {
                return row.GetRowField(ExlField_GameEquip.Avatars).ToString();
            }
        }
        return null;
    }

    /// <summary>
    /// 加载 装备
    /// </summary>
    /// <param name="body"></param>
    /// <param name="swepon"></param>
    /// <param name="fashion"></param>
    private void LoadAssetEquipment_bw(int body, int swepon, int fashion)
    {
        // A fashion id above 0 takes the place of the body; the weapon is handled separately. For
        // example, body 10, weapon 20 and fashion 0 queue the avatars of 10 and 20. A null name
        // from GetEquipName_bw is dropped by AddLoadAssetInfo_bw.
        if (fashion > 0)
        {
            AddLoadAssetInfo_bw(GetEquipName_bw(fashion));
        }
        else if (body > 0)
        {
            AddLoadAssetInfo_bw(GetEquipName_bw(body));
        }
        if (swepon > 0)
        {
            AddLoadAssetInfo_bw(GetEquipName_bw(swepon));
        }
    }

    /// <summary>
    /// 所有 角色 + 角色技能（4个） + 角色装备 + 宠物
    /// </summary>
    /// <param name="career"></param>
    private void LoadRoleAssetsInBattle_bw(int career, bool isMainPlayer, List<socket_struct.StructSkill> skills)
    {
        // Queues a role in battle: its Cartoon actor (with the skill rules of
        // LoadActorAssetParse_bw), its base-attack and base-skill lists, and the row's weapon and
        // body models.
        int actor = GainActorByCareer_bw(career);
        if (actor > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(actor);
            if (row != null && row.GetRowField(ExlField_Role.Cartoon) != null)
            {
                LoadActorAsset_bw(int.Parse(row.GetRowField(ExlField_Role.Cartoon).ToString()), isMainPlayer, skills, row);
            }
            if (row != null && row.GetRowField(ExlField_Role.R_Attack) != null)
            {
                LoadAssetAttackList_bw(row.GetRowField(ExlField_Role.R_Attack).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Role.R_Skill) != null)
            {
                LoadAssetSkillList_bw(row.GetRowField(ExlField_Role.R_Skill).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Role.Model_Weapon) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Role.Model_Weapon).ToString());
            }
            if (row != null && row.GetRowField(ExlField_Role.Model_Body) != null)
            {
                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Role.Model_Body).ToString());
            }
        }
    }

    /// <summary>
    /// 加载角色与玩家的战斗资源>critical
    /// </summary>
    private void LoadAssetFightWithPlayer_bw()
    {
        // In battle types 3 and 5, the local role, its equipment and its beast are loaded too. In
        // type 2, only the players in Game.PlayerInfoList are loaded.
        if (Game.CurSceneAttrInfo.BattleType == 3 || Game.CurSceneAttrInfo.BattleType == 5)//执行切磋或者拼刀刀
        {
            LoadRoleAssetsInBattle_bw(Game.ClientRoleInfo.profession, true, null);
            LoadRoleEquipment_bw();
            if (Game.ClientRoleInfo.beast != null)
            {
                // petLevel is passed as the Beast table row key.
                LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
            }
        }
        // Other players are loaded with isMainPlayer false, so their skill assets come from the
        // skill list in their player info.
        if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count > 0)
        {
            foreach (socket_struct.StructPlayerInfo pPlayer in Game.PlayerInfoList)
            {
                if (pPlayer != null)
                {
                    LoadRoleAssetsInBattle_bw(pPlayer.profession, false, pPlayer.skills);
                    LoadAssetEquipment_bw(pPlayer.body, pPlayer.weapon, pPlayer.fashion_id);
                    if (pPlayer.beast != null)
                    {
                        LoadBeastAssets_bw(pPlayer.beast.petLevel);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 加载 多人PVE 的 动画 资源 >critical
    /// </summary>
    private void LoadAssetMorePVE_bw()
    {
        // Loads the players in Game.PlayerInfoList as player fights do, then the copy's monsters,
        // Cargo row 100 and the battle-ready asset. The local role is not added by this method.
        if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count > 0)
        {
            foreach (socket_struct.StructPlayerInfo pPlayer in Game.PlayerInfoList)
            {
                if (pPlayer != null)
                {
                    LoadRoleAssetsInBattle_bw(pPlayer.profession, false, pPlayer.skills);
                    LoadAssetEquipment_bw(pPlayer.body, pPlayer.weapon, pPlayer.fashion_id);
                    if (pPlayer.beast != null)
                    {
                        LoadBeastAssets_bw(pPlayer.beast.petLevel);
                    }
                }
            }
        }
        ///加载场景怪物，为当前剧情使用
        LoadAssetOfMonster_bw();
        ///加载剧情配置的数据
        LoadAssetOfCross_bw(100);
        LoadAssetPrepare_bw();
    }

    /// <summary>
    /// 加载 动画 资源 >critical
    /// </summary>
    private void LoadAssetMovie_bw()
    {
        // A result of -1 skips movie assets; otherwise GetAllMovie fills exlList with the rows of
        // that movie.
        int movieID = MovieSceneCtrl.GetMovieID(1, Game.CurSceneAttrInfo.ID);
        if (movieID != -1)
        {
            List<ExlRow_bw> exlList = new List<ExlRow_bw>();
            MovieSceneCtrl.GetAllMovie(movieID, exlList);

            foreach (ExlRow_bw ExlObject in exlList)
            {
                // Handled event types: 1 queues a SpecialEffects asset, 2 is skipped, 3 loads a
                // Cargo actor's clothes and cartoon actor, and 5 picks an effect by the role's
                // profession. Other values add nothing. The cast requires Event to be stored as an
                // int.
                int type = (int)ExlObject.GetRowField(ExlField_Movie.Event);
                if (type == 1)//解锁
                {
                    int effectId = int.Parse(ExlObject.GetRowField(ExlField_Movie.Event_1).ToString());
                    ExlRow_bw row = ExlDataMgr.SpecialEffects.GetRowByIndex(effectId);
                    int nColume = 0;
                    if (row != null && row.GetRowField(ExlField_SpecialEffects.Name) != null)
                    {
                        string asset = row.GetRowField(ExlField_SpecialEffects.Name).ToString();
                        AddLoadAssetInfo_bw(asset);
                    }
                }
                else if (type == 2)
                {
                    continue;
                }
                else if (type == 3)
                {
                    int actor = int.Parse(ExlObject.GetRowField(ExlField_Movie.Event_1).ToString());
                    // Unlike LoadAssetOfCross_bw, only the cartoon actor and clothes are loaded
                    // here; the Cargo row's effect and outputs are not followed.
                    if (actor >= 0)
                    {
                        ExlRow_bw row = ExlDataMgr.Cargo.GetRowByIndex(actor);
                        if (row != null)
                        {
                            int cartoonId = -1;
                            int nColume = 0;
                            if (row.GetRowField(ExlField_Cargo.CartoonModel) != null)
                            {
                                cartoonId = int.Parse(row.GetRowField(ExlField_Cargo.CartoonModel).ToString());
                            }
                            if (row.GetRowField(ExlField_Cargo.Clothes_1) != null)
                            {
                                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cargo.Clothes_1).ToString());
                            }
                            if (row.GetRowField(ExlField_Cargo.Clothes_2) != null)
                            {
                                AddLoadAssetInfo_bw(row.GetRowField(ExlField_Cargo.Clothes_2).ToString());
                            }
                            if (cartoonId > 0 && ExlDataMgr.Cartoon != null)
                            {
                                LoadActorAsset_bw(cartoonId, true, null, null);
                            }
                        }
                    }
                }
                else if (type == 5)//加载Movie中职业特定的动画
                {
                    string str = ExlObject.GetRowField(ExlField_Movie.Event_1).ToString();
                    int id = this.ParseOccupationStr(str);
                    // break leaves the whole foreach, so when no entry matches the profession,
                    // later movie rows are not processed.
                    if(id == -1)
                    {
                        break;
                    }
                    // The row is not null-checked, so the chosen id must exist in SpecialEffects.
                    // The mapped path is added directly with no duplicate check.
                    ExlRow_bw row = ExlDataMgr.SpecialEffects.GetRowByIndex(id);
                    SpriteAnimationClip clip = null;
                    string name = row.GetRowField(ExlField_SpecialEffects.Name).ToString();
                    _AssetList.Add(BundleDownLoadControl.GetDownLoadAssetPath(name));
                }
            }
        }
    }

    /// <summary>
    /// Parses "profession:effectId" pairs separated by ';' and returns the id for the local role's
    /// profession, or -1. With "1:501;2:502" and profession 2 it returns 502. Each piece up to the
    /// match must start with a number, and the matching piece needs ':' followed by a number;
    /// otherwise int.Parse or the kv[1] index throws.
    /// </summary>
    private int ParseOccupationStr(string s)
    {
        int id = -1;
        string[] strs = s.Split(new char[] { ';' });
        if (strs != null)
        {
            foreach (string str in strs)
            {
                string[] kv = str.Split(new char[] { ':' });
                int occupation = int.Parse(kv[0]);
                if (Game.ClientRoleInfo.profession == occupation)
                {
                    id = int.Parse(kv[1]);
                    break;
                }
            }
        }
        return id;
    }

    /// <summary>
    /// 加载 单机PVE 的 动画 资源 >critical
    /// </summary>
    private void LoadAssetSinglePVE_bw()
    {
        // Single PVE loads the local role with its own skills and its beast. It then loads default
        // equipment in copy 1000 or the equipped items elsewhere, followed by the copy's monsters,
        // Cargo row 100 and the battle-ready asset.
        LoadRoleAssetsInBattle_bw(Game.ClientRoleInfo.profession, true, null);
        if (Game.ClientRoleInfo.beast != null)
        {
            LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
        }
        if (Game.CurSceneAttrInfo.ID == 1000)
        {
            LoadRoleDefaultEquipment_bw(Game.ClientRoleInfo.profession);
        }
        else
        {
            LoadRoleEquipment_bw();
        }
        LoadAssetOfMonster_bw();
        //为保证杀戮之都的战斗剧情，直接使用Cargo表与剧情相关的内容
        LoadAssetOfCross_bw(100);
        LoadAssetPrepare_bw();
    }

    private void LoadAssetPrepare_bw()
    {
        // Queues the asset named by BattlePlayReady_bw._battleReadyName, mapped and deduplicated
        // like table values.
        AddLoadAssetInfo_bw(BattlePlayReady_bw._battleReadyName);
    }
    #endregion


    /// <summary>
    /// 加载完成 切换场景
    /// </summary>
    /// <param name="userData"></param>
    private void LoadAssetMovieCallBack_bw(object userData)
    {
        // Clearing the flag stops Update from copying the download percentage into the slider.
        _BLoadingScene = false;
        if (_LoadingText != null)
        {
            _LoadingText.text = Game.GetText(6310);
        }
        // With _StopPlayMovie set, the next LoadAssetInfo_bw skips the movie branch.
        Game._StopPlayMovie = true;
        // LoadingNext tests Game.NextScene, not its argument, so "MovieScene" loads only while
        // NextScene is non-empty.
        LoadingNext("MovieScene");
    }

    /// <summary>
    /// 加载完成 切换场景
    /// </summary>
    /// <param name="userData"></param>
    private void LoadAssetHallCallBack_bw(object userData)
    {
        _BLoadingScene = false;
        if (_LoadingText != null)
        {
            _LoadingText.text = Game.GetText(6310);
        }
        // Starts the async load of Game.NextScene without waiting for it or running the cleanup
        // that Loading does.
        LoadingNext(Game.NextScene);
    }

    /// <summary>
    /// 将Exl 数据包装为角色POJO
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private PlayerPojo_bw CreatePlayerPojo_bw(int id)
    {
        // Returns null if the Role table or the row is missing; GainHallActorAllAnim_bw uses the
        // result without a check.
        if (id > 0 && ExlDataMgr.Role != null)
        {
            ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(id);
            if (row != null)
            {
                PlayerPojo_bw player = new PlayerPojo_bw();
                player.LoadConfig_bw(ExlDataMgr.Role, row);
                return player;
            }
        }
        return null;
    }

    private bool CheckAssetIsEmpty_bw(string asset)
    {
        // "0" counts as empty, together with null and "".
        if (asset == null || asset == string.Empty || asset == "0")
        {
            return true;
        }
        return false;
    }

    private void CheckAssetInfoList_bw()
    {
        // Guarantees an existing, empty _AssetList before the Gain methods that call Add directly.
        if (_AssetList == null)
        {
            _AssetList = new List<string>();
        }
        else
        {
            _AssetList.Clear();
        }
    }

    /// <summary>
    /// 加载 子弹特效 预设
    /// </summary>
    /// <param name="bullet"></param>
    private void LoadAssetBullet_bw(int bullet)
    {
        // Queues a bullet's fly, hit and end effects, follows its Next_Emitter, and handles Buff_1
        // to Buff_3.
        if (bullet > 0)
        {
            int buffID = 0;
            int buffArg = 0;
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.SkBullets.GetRowByIndex(bullet);
            if (row != null && row.GetRowField(ExlField_SkBullets.Effect_Id) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_SkBullets.Effect_Id).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_SkBullets.BeHitEff) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_SkBullets.BeHitEff).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_SkBullets.EndEff) != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_SkBullets.EndEff).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_SkBullets.Next_Emitter) != null)
            {
                // Next_Emitter leads back into LoadAssetEmitter_bw and from there to more bullets.
                // Nothing records visited ids, so emitter and bullet chains in the tables must
                // end.
                LoadAssetEmitter_bw(int.Parse(row.GetRowField(ExlField_SkBullets.Next_Emitter).ToString()));
            }
            // buffID keeps the first buff equal to 10000 and ignores later ones, and buffArg is
            // read from Buff_1_2 each time. With Buff_1 = 5, Buff_2 = 10000, Buff_3 = 7 and
            // Buff_1_2 = 880, buffID becomes 10000 at Buff_2, Buff_3 is skipped, and effect 880 is
            // queued.
            if (buffID != 10000 && row != null && row.GetRowField(ExlField_SkBullets.Buff_1) != null)
            {
                buffID = int.Parse(row.GetRowField(ExlField_SkBullets.Buff_1).ToString());
                if (row.GetRowField(ExlField_SkBullets.Buff_1_2) != null)
                {
                    buffArg = int.Parse(row.GetRowField(ExlField_SkBullets.Buff_1_2).ToString());
                }
            }
            if (buffID != 10000 && row != null && row.GetRowField(ExlField_SkBullets.Buff_2) != null)
            {
                buffID = int.Parse(row.GetRowField(ExlField_SkBullets.Buff_2).ToString());
                if (row.GetRowField(ExlField_SkBullets.Buff_1_2) != null)
                {
                    buffArg = int.Parse(row.GetRowField(ExlField_SkBullets.Buff_1_2).ToString());
                }
            }
            if (buffID != 10000 && row != null && row.GetRowField(ExlField_SkBullets.Buff_3) != null)
            {
                buffID = int.Parse(row.GetRowField(ExlField_SkBullets.Buff_3).ToString());
                if (row.GetRowField(ExlField_SkBullets.Buff_1_2) != null)
                {
                    buffArg = int.Parse(row.GetRowField(ExlField_SkBullets.Buff_1_2).ToString());
                }
            }
            if (buffID == 10000)
            {
                LoadAssetOfEffect_bw(buffArg);
            }
        }
    }

    /// <summary>
    /// 加载技能
    /// </summary>
    /// <param name="skill"></param>
    private void LoadAssetSkill_bw(int skill)
    {
        // Queues a skill's end effect and emitter from SkInit, then the effect id in Buff_1_2 when
        // Buff_1 is 10000. All four fields are parsed without null checks, so a row that is found
        // must have them.
        if (skill > 0)
        {
            int buffID = 0;
            int buffArg = 0;
            ExlRow_bw row = ExlDataMgr.SkInit.GetRowByIndex(skill);
            if (row != null)
            {
                LoadAssetOfEffect_bw(int.Parse(row.GetRowField(ExlField_SkInit.EndEffect).ToString()));
                LoadAssetEmitter_bw(int.Parse(row.GetRowField(ExlField_SkInit.Sk_Emitters).ToString()));
            }
            if (buffID != 10000 && row != null)
            {
                buffID = int.Parse(row.GetRowField(ExlField_SkInit.Buff_1).ToString());
                buffArg = int.Parse(row.GetRowField(ExlField_SkInit.Buff_1_2).ToString());
            }
            if (buffID == 10000)
            {
                LoadAssetOfEffect_bw(buffArg);
            }
        }
    }

    /// <summary>
    /// 加载技能列表
    /// </summary>
    /// <param name="skillIds"></param>
    private void LoadAssetSkillList_bw(string skillIds)
    {
        // Skill id lists use the ';' format of ParseIdToInt_bw; zero entries are ignored by
        // LoadAssetSkill_bw.
        if (skillIds != null)
        {
            int[] skills = ParseIdToInt_bw(skillIds);
            if (skills != null)
            {
                foreach (int skill in skills)
                {
                    LoadAssetSkill_bw(skill);
                }
            }
        }
    }

    /// <summary>
    /// 加载发射资源
    /// </summary>
    /// <param name="emitter"></param>
    private void LoadAssetEmitter_bw(int emitter)
    {
        // Queues both bullets of an SkEmitters row; bullet ids of 0 or below are ignored by
        // LoadAssetBullet_bw.
        if (emitter > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.SkEmitters.GetRowByIndex(emitter);
            if (row != null && row.GetRowField(ExlField_SkEmitters.Bullet_1) != null)
            {
                LoadAssetBullet_bw(int.Parse(row.GetRowField(ExlField_SkEmitters.Bullet_1).ToString()));
            }
            if (row != null && row.GetRowField(ExlField_SkEmitters.Bullet_2) != null)
            {
                LoadAssetBullet_bw(int.Parse(row.GetRowField(ExlField_SkEmitters.Bullet_2).ToString()));
            }
        }
    }

    /// <summary>
    /// 加载攻击资源
    /// </summary>
    /// <param name="attack"></param>
    private void LoadAssetAttack_bw(int attack)
    {
        // A BaseAtt row contributes only its emitter.
        if (attack > 0)
        {
            int nColume = 0;
            ExlRow_bw row = ExlDataMgr.BaseAtt.GetRowByIndex(attack);
            if (row != null && row.GetRowField(ExlField_BaseAtt.Sk_Emitters) != null)
            {
                LoadAssetEmitter_bw(int.Parse(row.GetRowField(ExlField_BaseAtt.Sk_Emitters).ToString()));
            }
        }
    }

    /// <summary>
    /// 加载攻击资源清单
    /// </summary>
    /// <param name="attackIds"></param>
    private void LoadAssetAttackList_bw(string attackIds)
    {
        // Attack id lists use the same ';' format; zero entries are ignored by LoadAssetAttack_bw.
        if (attackIds != null)
        {
            int[] attacks = ParseIdToInt_bw(attackIds);
            if (attacks != null)
            {
                foreach (int attack in attacks)
                {
                    LoadAssetAttack_bw(attack);
                }
            }
        }
    }

    /// <summary>
    /// 加载宠物资源
    /// </summary>
    /// <param name="beastId"></param>
    private void LoadBeastAssets_bw(int beastId)
    {
        // The Beast row key comes from the caller as petLevel, and Resource is a Cartoon actor id.
        // It is parsed directly, without the _LoadedActorList check, using isMainPlayer true and
        // no role row. Outside copy 1000, the current role's valid skills are therefore looked up
        // on the beast's Cartoon row.
        ExlRow_bw beast = ExlDataMgr.Beast.GetRowByIndex(beastId);
        if (beast != null && beast.GetRowField(ExlField_Beast.Resource) != null)
        {
            int actor = int.Parse(beast.GetRowField(ExlField_Beast.Resource).ToString());
            LoadActorAssetParse_bw(actor, true, null, null);
        }
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    private void LoadAssetInfo_bw()
    {
        // Any running download is stopped and the list emptied before a new set is collected.
        _loadAsset = true;
        Global.Instance.BundleManagerN.StopAllDownloads();
        if (_AssetList != null)
        {
            _AssetList.Clear();
        }
        // ResLoaderFlag 1 skips all bundle work and loads the scene directly, like the default
        // case below.
        if (GameDataLoaderConfig_bw.ResLoaderFlag != 1)
        {
            // A pending movie that has not been stopped takes precedence over NextScene: the copy
            // map and movie assets are downloaded, and the callback switches to MovieScene. This
            // path returns before nTotalAsset and _BLoadingScene are set; Start sets
            // _BLoadingScene afterwards.
            if (Game._NeedToPlayMovie && !Game._StopPlayMovie)
            {
                LoadMapAsset_bw();
                LoadAssetMovie_bw();
                Global.Instance.BundleManagerN.DownLoad(_AssetList, LoadAssetMovieCallBack_bw, null, false, true);
                return;
            }
            // Scene names are compared in lower case, so "GameCity" and "gamecity" select the same
            // branch.
            string sNextScene = Game.NextScene.ToLower();
            bool bNeedDownLoad = false;
            switch (sNextScene)
            {
                case "battlescene":
                    {
                        // Battle types 0 and 4 are single PVE, 1 is multi-player PVE, and 2, 3 and
                        // 5 are player fights; any other type only queues the map. This branch
                        // does not call CheckAssetInfoList_bw, because the add helpers create the
                        // list when needed.
                        _BLoadAssetEnd = false;
                        if (Game.CurSceneAttrInfo.BattleType == 0 || Game.CurSceneAttrInfo.BattleType == 4)
                        {
                            //单机PVE
                            LoadAssetSinglePVE_bw();
                        }
                        else if (Game.CurSceneAttrInfo.BattleType == 1)
                        {
                            //多人PVE
                            LoadAssetMorePVE_bw();
                        }
                        else if (Game.CurSceneAttrInfo.BattleType == 2 || Game.CurSceneAttrInfo.BattleType == 3 || Game.CurSceneAttrInfo.BattleType == 5)
                        {
                            //角色与角色战斗，包括切磋
                            LoadAssetFightWithPlayer_bw();
                        }
                        LoadMapAsset_bw();
                        bNeedDownLoad = false;
                    }
                    break;
                case "gamecity":
                    {
                        // Town scenes queue NPCs, fixed hall effects, the city map, the role's
                        // equipment, the three role animations, door effects and the beast.
                        CheckAssetInfoList_bw();
                        GainHallNPC_bw();
                        GainOtherHallAsset_bw();
                        GainCurMap_bw();
                        GainRoleWeaponRoleBody_bw();
                        GainHallActorAllAnim_bw();
                        GetAssetTriggerList_bw(Game._CurGameCityID);
                        if (Game.ClientRoleInfo.beast != null)
                        {
                            LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
                        }
                        bNeedDownLoad = false;
                    }
                    break;
                case "painting":
                    {
                        CheckAssetInfoList_bw();
                        // Painting scenes download only the painting parts.
                        GainPaintingTexture();
                        bNeedDownLoad = false;
                        break;
                    }
                case "teambattlecity":
                    {
                        // The team battle city gets fixed effects and its map, plus the same role
                        // and beast assets as a town, but no NPCs or doors.
                        CheckAssetInfoList_bw();
                        GainTeamBattleCityFazhenEffectAsset();
                        GainMouseEffectAsset();
                        GainTeamBattleCityBattlingAsset();
                        GainTeamBattleMapAsset();
                        GainRoleWeaponRoleBody_bw();
                        GainHallActorAllAnim_bw();
                        if (Game.ClientRoleInfo.beast != null)
                        {
                            LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
                        }
                    }
                    break;
                default:
                    // Scenes with no download branch start the scene load at once and show
                    // simulated progress.
                    _loadAsset = false;
                    _FJinDu = 0.00f;
                    if (_LoadingText != null)
                    {
                        _LoadingText.text = Game.GetText(6310);
                    }
                    StartCoroutine(Loading(Game.NextScene));
                    return;
            }
        }
        else
        {
            _loadAsset = false;
            _FJinDu = 0.00f;
            if (_LoadingText != null)
            {
                _LoadingText.text = Game.GetText(6310);
            }
            StartCoroutine(Loading(Game.NextScene));
            return;
        }
        // From here the download is in flight: Update shows BundleManagerN's percentage, and
        // LoadAssetHallCallBack_bw switches scene when it completes.
        _loadAsset = true;
        _BLoadingScene = true;
        if (_AssetList != null)
        {
            // nTotalAsset keeps its previous value when the list was never created.
            nTotalAsset = _AssetList.Count;
        }
        Global.Instance.BundleManagerN.DownLoad(_AssetList, LoadAssetHallCallBack_bw, null, false, true);
    }

    /// <summary>
    /// 刷新重写 [游戏说明] [介绍] [完毕]
    /// </summary>
    private void Update()
    {
        // The tip and background change every five seconds.
        _RefeshIntroduceTime -= Time.deltaTime;
        if (_RefeshIntroduceTime <= 0)
        {
            LoadGameIntroduce_bw();
        }
        if (_loadAsset == false)//如果不开启加载 静态场景
        {
            // In simulated progress, each frame adds 0.1 while the value is at most 0.9; after
            // that the value is pinned at 1.0 and _loadAsset is set true, which ends this branch.
            // Since Start leaves it at 0.5, the bar shows about 60, 70, 80 and 90 percent before
            // reaching 100.
            if (_FJinDu <= 0.9)//切换场景加载场景过程显示的假进度条
            {
                _FJinDu += 0.1f;
                _LoadingText.gameObject.SetActive(true);
                _UIJingDu.sliderValue = _FJinDu;
                // The percentage is truncated to an int, so 0.7 shows as 70.
                _LoadingText.text = ExlDataMgr.GetText(9432) + ((int)(_FJinDu * 100)).ToString() + "%";
            }
            else
            {
                _BLoadingScene = false;
                _loadAsset = true;
                _FJinDu = 1.0f;
                _UIJingDu.sliderValue = _FJinDu;
                _LoadingText.text = ExlDataMgr.GetText(9432) + ((int)(_FJinDu * 100)).ToString() + "%";
            }
        }
        else
        {
            // While a download is in flight, the text is built from the slider before the slider
            // is refreshed, so it shows the previous frame's percentage.
            if (_BLoadingScene)
            {
                _LoadingText.gameObject.SetActive(true);
                _LoadingText.text = ExlDataMgr.GetText(9432) + ((int)(_UIJingDu.sliderValue * 100)).ToString() + "%";
                _UIJingDu.sliderValue = Global.Instance.BundleManagerN.GetDownLoadPercent();
            }
        }

    }

    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="sceneName"></param>
    /// <returns></returns>
    private IEnumerator Loading(string sceneName)//协程
    {
        // Loads the named scene asynchronously and waits for it, then unloads unreferenced assets
        // and forces a garbage collection. The test is on Game.NextScene, so when that is empty no
        // scene loads and only the cleanup runs.
        if (Game.NextScene != null && Game.NextScene != string.Empty)
        {
            _Async = Application.LoadLevelAsync(sceneName);//场景切换
            yield return _Async;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="sceneName"></param>
    private void LoadingNext(string sceneName)
    {
        // Used by the download callbacks; unlike Loading, it neither waits for the load nor frees
        // memory afterwards.
        if (Game.NextScene != null && Game.NextScene != string.Empty)
        {
            _Async = Application.LoadLevelAsync(sceneName);//场景切换
        }
    }


    private void OnDestroy()
    {
        // Drops the UI references and destroys the GameObject this component is on.
        _BGTex = null;
        _Introduce = null;
        _UIJingDu = null;
        _LoadingText = null;
        _SpriteLeft = null;
        _SpriteRight = null;
        Destroy(gameObject);
    }


	void Start () 
    {
        // Clears materials and all bundles from the previous scene, then frees unreferenced assets
        // before any new collection starts.
        Singleton<MaterialRenderMgr_bw>.Instance.RemoveAll_bw();
        Global.Instance.BundleManagerN.DestoryAllBundle(true);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        if (_UIJingDu != null)
        {
            _UIJingDu.sliderValue = _FJinDu;
        }
        // Collection starts before the first Update. The tip is loaded right after, so the refresh
        // timer begins at five seconds.
        LoadAssetInfo_bw();
        LoadGameIntroduce_bw();
        // These lines run after LoadAssetInfo_bw and override its values. The no-download paths
        // end up with _FJinDu at 0.5, and _BLoadingScene is true even on the movie path, which
        // does not set it itself.
        _BLoadingScene = true;
        _FJinDu = 0.5f;
	}

    /// <summary>
    /// Count of paths in the last download request, set by LoadAssetInfo_bw; it starts at 1 through
    /// _nTotalAsset.
    /// </summary>
    public int nTotalAsset
    {
        get
        {
            return _nTotalAsset;
        }
        set
        {
            _nTotalAsset = value;
        }
    }
}
