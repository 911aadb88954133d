/*
 * Sets up one stage marker on a chapter map and, when it is clicked, opens the stage window for
 * it. InitSceneFlagData stores the scene ID, name, type and pass level on the component, and
 * OnClick reads those stored values later. If InitSceneFlagData has not run first, OnClick returns
 * early because mSceneID is still zero. The flag picture, boss portrait, stars and guide marker
 * are each touched only when their reference is set.
 */
using UnityEngine;

/// <summary>
/// 章节地图上的副本标志: 显示名称、星数、boss头像和引导, 点击打开副本选择窗口
/// </summary>
public class SceneFlag : MonoBehaviour
{
    public enum SceneFlagType
    {
        Normal,
        Boss,
        Elite,
        ActivityBattle,
    }

    public UILabel mNameLabel;
    public UISprite mFlagSprite;
    public UITexture mBossTexture;
    public UISprite[] mStarSprites;
    public GameObject mGuideObject;
    /// <summary>各类型标志的图片名(按SceneFlagType顺序)</summary>
    public string[] mFlagSpriteNames = new string[] { "copy_normal", "copy_boss", "copy_elite", "copy_activity" };
    public string mStarOnName = "star_1";
    public string mStarOffName = "star_0";
    public string mWindowPrefab = "PrefabN/UI/BattleMap/BattleMapFlagWindow";

    public GameObject mBattleUIObject;
    public int mSceneID;
    public string mSceneName;
    public SceneFlagType mFlagType;
    /// <summary>已通过的最高难度(0未通过 1简单 2普通 3困难)</summary>
    public int mPassSceneType;
    public int mFlagIndex;
    public CopyGuideType mGuideType;

    public void InitSceneFlagData(SceneFlagType type, int sceneId, string sceneName, int passSceneType, string bossPic, int[] stars, CopyGuideType guideType, int index)
    {
        mFlagType = type;
        mSceneID = sceneId;
        mSceneName = sceneName;
        mPassSceneType = passSceneType;
        mGuideType = guideType;
        mFlagIndex = index;

        if (mNameLabel != null)
        {
            mNameLabel.text = sceneName;
        }
        // The sprite name is picked by the enum's integer value, so a type past the end of
        // mFlagSpriteNames keeps the current sprite.
        if (mFlagSprite != null && mFlagSpriteNames != null && (int)type < mFlagSpriteNames.Length)
        {
            mFlagSprite.spriteName = mFlagSpriteNames[(int)type];
        }
        if (mBossTexture != null)
        {
            // The portrait shows only for Boss flags whose picture path is neither empty nor "-1";
            // otherwise its object is hidden.
            bool showBoss = type == SceneFlagType.Boss && !string.IsNullOrEmpty(bossPic) && bossPic != "-1";
            mBossTexture.gameObject.SetActive(showBoss);
            if (showBoss && mBossTexture.material != null)
            {
                mBossTexture.material.mainTexture = Resources.Load(bossPic) as Texture;
            }
        }
        if (mStarSprites != null)
        {
            int star = 0;
            if (stars != null && stars.Length > 0)
            {
                // The star count comes from the entry for the highest cleared difficulty, clamped
                // into the array: passSceneType 0 reads stars[0], and 3 on a two-entry array reads
                // stars[1].
                int index2 = Mathf.Clamp(passSceneType - 1, 0, stars.Length - 1);
                star = stars[index2];
            }
            for (int i = 0; i < mStarSprites.Length; i++)
            {
                if (mStarSprites[i] != null)
                {
                    // With star = 2, sprites 0 and 1 get the lit name and the rest get the unlit
                    // one.
                    mStarSprites[i].spriteName = i < star ? mStarOnName : mStarOffName;
                }
            }
        }
        if (mGuideObject != null)
        {
            mGuideObject.SetActive(guideType != CopyGuideType.None);
        }
    }

    private void OnClick()
    {
        if (mSceneID <= 0)
        {
            return;
        }
        GameObject prefab = Resources.Load(mWindowPrefab) as GameObject;
        // Without an explicit UI root, the window is added under the flag's own parent.
        GameObject parent = mBattleUIObject != null ? mBattleUIObject : transform.parent.gameObject;
        if (prefab != null && parent != null)
        {
            GameObject win = NGUITools.AddChild(parent, prefab);
            BattleMapFlagWindow window = win.GetComponent<BattleMapFlagWindow>();
            if (window != null)
            {
                // Normal and Boss flags both fall through to an ordinary copy.
                CopyType copyType = CopyType.OrdinaryCopy;
                if (mFlagType == SceneFlagType.Elite)
                {
                    copyType = CopyType.EliteCopy;
                }
                else if (mFlagType == SceneFlagType.ActivityBattle)
                {
                    copyType = CopyType.ActivityCopy;
                }
                // The third argument is true only for elite flags.
                window.Init(mSceneID, mSceneName, copyType == CopyType.EliteCopy, copyType);
            }
        }
    }
}
