/*
 * Shows one skill's upgrade panel and sends equip, unequip and level-up requests. The panel covers
 * icon, name, type, level, the level, gold and honor requirements, current honor, a cooldown timer
 * and two attribute rows. SetPlayerSkillData(data, v) or Refresh fills it from the held
 * PlayerSkillData_bw through a fixed chain of Set* methods. Game events subscribed in OnEnable,
 * and removed in OnDisable, redraw parts of it when skills, honor, gold or player entry change.
 * Update polls the level-up cooldown every frame to format the timer and button text, and
 * SkillUpHandler_bw uses the same cooldown to either request the upgrade or offer a refresh
 * prompt.
 */
using UnityEngine;
using System;
public class SkillUpInfoMgr_bw : MonoBehaviour {
    public UISprite mIcon;
    public UILabel mSkillName;
    public UILabel mSkillType;
    public UILabel mSkillLevel;
    public UILabel mRoleLvNeed;
    public UILabel mMoneyLvNeed;
    public UILabel mHonorLvNeed;
    public UILabel mCurrentHonor;
    public UILabel mRemainML;			// remainML
    public UIButtonText mUpgradeBtn;
    public UIButtonText mUpdownBtn;
    public SkillClickXiangqing SkillInfoBtn;
	public UISprite mLockIcon;

    public PlayerSkillData_bw mPlayerSkillData;

    public GameObject effect;
    public GameObject SkillXiangQing;				
    public UILabel[] mSkillShuXing1;					// 技能属性1
    public UILabel[] mSkillShuXing2;					// 技能属性2

    public GameObject JianTou1;
    public GameObject JianTou2;

    /// <summary>
    /// Position of the clicked skill cell, saved by SetPlayerSkillData and used to place the
    /// level-up effect.
    /// </summary>
    private Vector3 cellVector3;

	/// <summary>
	/// Format string that wraps a value in NGUI red colour markup, used for requirements the player
	/// does not meet.
	/// </summary>
	private static string mErrorStr = "[ff0000]{0}[-]";
	public static string mDefaultSprite = "diban01";

    public static Color mDefaultColor = Color.white;	// 技能默认色
    /// <summary>
    /// Icon tint for a skill at level 0 or below; learned skills use mDefaultColor.
    /// </summary>
    public static Color mDarkColor = new Color( 0.25f, 0.25f, 0.25f, 1f );			// 技能没有学习，替代的没有学习的颜色

    void OnEnable()
    {
        SkillXiangQing.SetActive(false);
        UISpriteAnimation spa = effect.GetComponentInChildren<UISpriteAnimation>();
        if (spa != null)
        {
            spa.m_IsPlayEndDestory = false;
        }
        effect.SetActiveRecursively(false);
        // Each handler added here is removed in OnDisable, so the panel only reacts to events
        // while it is enabled.
        Singleton<Game>.Instance.UpdateSkillDataEvt += OnPlayerSkillUpdate_bw;
        Singleton<Game>.Instance.ProcessEnterEvt += OnPlayerEnter_bw;
        Singleton<Game>.Instance.ChangeHonorEvt += OnPlayerHonorChanged_bw;
        Singleton<Game>.Instance.ChangeMoneyEvt += OnPlayerMoneyChanged_bw;
        Singleton<Game>.Instance.GetErrorGoldNot += GoldNot;
        Singleton<Game>.Instance.GetErrorExploitNot += GoldNot;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UpdateSkillDataEvt -= OnPlayerSkillUpdate_bw;
        Singleton<Game>.Instance.ProcessEnterEvt -= OnPlayerEnter_bw;
        Singleton<Game>.Instance.ChangeHonorEvt -= OnPlayerHonorChanged_bw;
        Singleton<Game>.Instance.ChangeMoneyEvt -= OnPlayerMoneyChanged_bw;
        Singleton<Game>.Instance.GetErrorGoldNot -= GoldNot;
        Singleton<Game>.Instance.GetErrorExploitNot -= GoldNot;
    }

    /// <summary>
    /// Serves both the gold and exploit shortage events. `_finestone` lets only one shortage popup
    /// open until something else clears it, and the popup goes under MainUIPanel at z -150.
    /// </summary>
    void GoldNot(int type, string name)
    {
        GameObject go = GameObject.Find("MainUIPanel");
        if (go != null && Game.DragonPearlMgr._finestone == false)
        {
            Game.DragonPearlMgr._finestone = true;
            GameObject obj = Resources.Load("PrefabN/UI/Petanimal/PetMoneyOrItemNotm") as GameObject;
            GameObject gameObj = NGUITools.AddChild(go, obj);
            PetMoneyOrItemNotmUI script = gameObj.GetComponent<PetMoneyOrItemNotmUI>();
            script.count = type;
            script.Name.text = name;
            Vector3 pos = gameObj.transform.localPosition;
            pos.z = -150;
            gameObj.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Redraws the panel for the skill already held; it does nothing when no skill is set.
    /// </summary>
    public void Refresh()
	{
		if( mPlayerSkillData == null )
		{
			return;
		}

		bool isSkillMasterLearned = mPlayerSkillData.SkillIconCanDisplay( );

		SetPlayerSkillData();
		SetNameLab();
		SetTypeLab();
		SetLevelLab();
		SetRequireLab();
		SetSkillUpButton(isSkillMasterLearned);
		SetHonorLab();

        SkillInfoBtn.SkillXiangQingInit();

        SkillShuXing();
    }

    // 技能信息初始化并层数点击打开技能详情
    public void SetPlayerSkillData(PlayerSkillData_bw data, Vector3 v)
    {
        // Computed before the field is replaced; a null `data` gives false and skips all drawing.
        bool isSkillMasterLearned = data != null && data.SkillIconCanDisplay();
        mPlayerSkillData = data;
        if (data != null)
        {
            SetPlayerSkillData();
            SetNameLab();
            SetTypeLab();
            SetLevelLab();
            SetRequireLab();
            SetSkillUpButton(isSkillMasterLearned);
            SetHonorLab();

            SkillInfoBtn.SkillXiangQingInit();
            SkillShuXing();
        }
        // Stored even when `data` is null, so the effect position follows the last clicked cell.
        cellVector3 = v;
    }

    void SkillShuXing()
    {
        int level = mPlayerSkillData._skillLevel;
        float Award1 = SkillInfoBtn.AwardJiaCheng1;
        float Award2 = SkillInfoBtn.AwardJiaCheng2;
        // Buff values grow linearly with level. Example: a base of 5 at level 2 gives 5 × 3 = 15.
        int buff_1 = SkillInfoBtn.Buff_1_1 * (level + 1);           // buff1值
        int buff_2 = SkillInfoBtn.Buff_2_1 * (level + 1);           // buff2值

        // 技能触发属性
        if (SkillInfoBtn.Skill_Dang_JiNeng != string.Empty)
        {
            // An attribute row and its arrow are shown only when its text is non-empty; otherwise
            // every label in the row is hidden.
            for (int i = 0; i < mSkillShuXing1.Length; i++)
            {
                mSkillShuXing1[i].gameObject.SetActive(true);
            }
            JianTou1.SetActive(true);
            mSkillShuXing1[0].text = SkillInfoBtn.Skill_Dang_JiNeng;            // 技能（装备）属性
            mSkillShuXing1[1].text = SkillInfoBtn.AwardJiaCheng1.ToString();    // 奖励加成
            mSkillShuXing1[2].text = buff_1.ToString();                         // buff1
        }
        else
        {
            for (int i = 0; i < mSkillShuXing1.Length; i++)
            {
                mSkillShuXing1[i].gameObject.SetActive(false);
            }
            JianTou1.SetActive(false);
        }

        // 技能附加属性
        if (SkillInfoBtn.Skill_Dang_FuJia != string.Empty)
        {
            for (int i = 0; i < mSkillShuXing2.Length; i++)
            {
                mSkillShuXing2[i].gameObject.SetActive(true);
            }
            JianTou2.SetActive(true);
            mSkillShuXing2[0].text = SkillInfoBtn.Skill_Dang_FuJia;
            mSkillShuXing2[1].text = SkillInfoBtn.AwardJiaCheng2.ToString();
            mSkillShuXing2[2].text = buff_2.ToString();
        }
        else
        {
            for (int i = 0; i < mSkillShuXing2.Length; i++)
            {
                mSkillShuXing2[i].gameObject.SetActive(false);
            }
            JianTou2.SetActive(false);
        }
    }

    void SkillEquipHandler_bw()
	{
        if (mPlayerSkillData != null)
        {
            // Equip position -1 means not equipped. Equipping is refused with a message when the
            // equip slots are full; otherwise the unequip request passes the current position.
            if (mPlayerSkillData._skillEquipPosition == -1)
            {
                if (Game.RoleSkillList.IfSkillEquipFull())
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_21013);
                }
                else
                {
                    GameSendMsg.SkillEquip_bw(mPlayerSkillData.GetSkillId());
                }
            }
			else
			{
				GameSendMsg.SkillUnEquip_bw( mPlayerSkillData._skillEquipPosition );
            }
        }
    }

    /// <summary>
    /// Reached only through SkillUpHandler_bw, after its null check. It sends a request only for a
    /// displayable skill below its cap whose required role level has been reached.
    /// </summary>
    void SkillUp_bw()
    {
        if (mPlayerSkillData.SkillIconCanDisplay() && !mPlayerSkillData.SkillUpLimit())
        {
            if (mPlayerSkillData.GetSkillUpNeedRoleLevel() > Game.ClientRoleInfo.role_level)
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_1100);   // 等级不够无法突破！  
                return;
            }

            GameSendMsg.SkillLevelUp_bw(mPlayerSkillData.GetSkillId());
        }
        return;
    }

    void SkillUpHandler_bw()
    {
        if (mPlayerSkillData != null)
        {            
            TimeWaterCup SystemCDInSkill = Game.SysCDMgr.GetWaterCup(SystemCD2.skill_lv_up);
            if (SystemCDInSkill != null)
            {
                if (!SystemCDInSkill.Forbid)
                {
                    SkillUp_bw();
                }
                else
                {
                    MessageBox msg_box = new MessageBox();
                    // The remaining time is rounded up, divided by 60 and truncated, then 1 is
                    // added. Example: 125.3 becomes 126, then 2.1, truncated to 2, plus 1 gives 3.
                    int nn = (int)(Math.Ceiling (SystemCDInSkill.NowML) / 60);         // 向上取整数
                    nn += 1;
                    // While the cooldown blocks upgrades, the prompt offers a cooldown refresh
                    // request instead of the upgrade.
                    msg_box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), nn), gameObject,
                        delegate() { GameSendMsg.RefreshSystemCD_bw(SystemCDGroup.skill_lv_up, 0); });
                }                
            }
        }
    }

    void Update()
    {
		TimeWaterCup SystemCDInSkill = Game.SysCDMgr.GetWaterCup(SystemCD2.skill_lv_up);
		if (SystemCDInSkill != null )
		{
			if( SystemCDInSkill.NowML > 0 )
			{
				// Shows rounded-up seconds as minutes and seconds. Example: 125.3 becomes 126,
				// shown as 2 and 6, in red while upgrades are blocked.
				int timeML = (int) Math.Ceiling( SystemCDInSkill.NowML );
				mRemainML.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_301), timeML/60, timeML%60);
				mRemainML.color = SystemCDInSkill.Forbid ? Color.red : Color.white;
			}
			else
			{
				mRemainML.text = string.Empty;
				mRemainML.color = Color.white;
			}

			// The button text is "learn" for level 0 or below and "upgrade" otherwise. While the
			// cooldown blocks upgrades, it uses the blocked text instead.
			if( !SystemCDInSkill.Forbid )
			{
                if (mPlayerSkillData != null)
                {
                    if (mPlayerSkillData._skillLevel <= 0)
                    {
                        mUpgradeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1108));     
                    }
                    else
                    {
                        mUpgradeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1501));     //升级
                    }
                }
			}
			else
			{
				mUpgradeBtn.SetText( ExlDataMgr.GetText(GCGameText_bw.GC_Text_303) );
			}
		}
    }

	void OnPlayerMoneyChanged_bw()
	{
        if (mPlayerSkillData != null)
        {
            SetRequireLab();
        }
	}

    void OnPlayerHonorChanged_bw()
    {
        if (mPlayerSkillData != null)
        {
            SetSkillUpTipText();
            
            SetHonorLab();
            SetRequireLab();
        }
    }

    void OnPlayerEnter_bw()
    {
        // When a skill is held, OnPlayerHonorChanged_bw calls SetSkillUpTipText a second time.
        SetSkillUpTipText();
        OnPlayerHonorChanged_bw();
    }

    void OnPlayerSkillUpdate_bw(int id)
    {
		if( mPlayerSkillData != null )
		{
			// Id -1 means any skill changed. Only that case, or an id matching the held skill,
			// redraws the level, requirements and buttons.
			if( id != -1 && id != mPlayerSkillData.GetSkillId() )
			{
				// Do Nothing.
			}
			else
			{
                SetLevelLab();
                SetRequireLab();
				SetSkillUpButton(true);
			}
		}
    }

    void SetSkillUpButton(bool canSkillup = true)
	{
        // Passing false disables both buttons and skips the text and type checks.
        if (!canSkillup)
        {
            mUpgradeBtn.gameObject.GetComponent<UIImageButton>().enable = false;
			if( mUpdownBtn != null )
			{
				mUpdownBtn.gameObject.GetComponent<UIImageButton>().enable = false;
			}
			
			return;
		}

		// Upgrade is possible only for a displayable skill that is not at its level limit.
		mUpgradeBtn.gameObject.GetComponent<UIImageButton>().enable = mPlayerSkillData.SkillIconCanDisplay( ) && !mPlayerSkillData.SkillUpLimit( );

		if( mUpdownBtn != null )
		{
			if( mPlayerSkillData._skillEquipPosition == -1 )
			{
				mUpdownBtn.SetText( ExlDataMgr.GetText(GCGameText_bw.GC_Text_1502) );
			}
			else
			{
                string u = ExlDataMgr.GetText(GCGameText_bw.GC_Text_1503);
                mUpdownBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1503));
			}
            // Equip or unequip needs a displayable skill of table type 1 with level above 0.
            ExlRow_bw dataRow = ExlDataMgr.Skills.GetRowByIndex(mPlayerSkillData.GetSkillId());
            int skillType = (int)dataRow.GetRowField(ExlField_Skill.Skill_Type);

			mUpdownBtn.gameObject.GetComponent<UIImageButton>().enable 
				= mPlayerSkillData.SkillIconCanDisplay( ) && skillType == 1 && mPlayerSkillData._skillLevel > 0;
		}
    }

	void SetRequireLab()
	{
		// At the level limit all three requirements show "--".
		if( mPlayerSkillData.SkillUpLimit( ) )
		{
			mRoleLvNeed.text = "--";
			mMoneyLvNeed.text = "--";
            mHonorLvNeed.text = "--";

			return;
		}

        // The required role level is the larger of the two limits. Example: 30 and 25 gives 30,
        // shown in red while the role level is below 30 or role info is missing.
        int roleLvNeeded = Math.Max(mPlayerSkillData.LvLocksz(), mPlayerSkillData.GetSelfRoleLevelNeeded());
        
        string roleLvlStr = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), roleLvNeeded);// 等级
		if( Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_level >= roleLvNeeded )
		{
            mRoleLvNeed.text = roleLvlStr;
		}
		else
		{
			mRoleLvNeed.text = string.Format(mErrorStr, roleLvlStr);
		}

		// Gold and honor requirements turn red when the role's gold or exploit is lower, or when
		// role info is missing.
		int levelUpMoney = mPlayerSkillData.GetNextLevelUpMoney( );
		if( Game.ClientRoleInfo != null && Game.ClientRoleInfo.gold >= levelUpMoney )
        {
            mMoneyLvNeed.text = levelUpMoney.ToString();
        }
        else
        {
            mMoneyLvNeed.text = string.Format(mErrorStr, levelUpMoney);
        }

        int levelUpHonor = mPlayerSkillData.GetNextLevelUpHonor();
        if (Game.ClientRoleInfo != null && Game.ClientRoleInfo.exploit >= levelUpHonor)
        {
            mHonorLvNeed.text = levelUpHonor.ToString();
        }
        else
        {
            mHonorLvNeed.text = string.Format(mErrorStr, levelUpHonor);
        }
	}

    void SetHonorLab()
    {
        if (Game.ClientRoleInfo != null)
        {
            mCurrentHonor.text = Game.ClientRoleInfo.exploit.ToString();
        }
    }

    void SetLevelLab()
    {
        int level = mPlayerSkillData._skillLevel;
		mSkillLevel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), level);
    }

	/// <summary>
	/// Shows a green tip above the upgrade button and plays the effect at the saved cell position,
	/// with z lowered by 5.
	/// </summary>
	void SetSkillUpTipText()
	{
        TextTip.Add("PrefabN/UI/TextTip", mUpgradeBtn.gameObject, string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_312)), Color.green, new Vector3(0f, 20f, 0f));
        Vector3 pos = cellVector3;
        pos.z += -5;
        effect.transform.localPosition = pos;
        effect.SetActiveRecursively(true);
	}

	void SetNameLab()
	{
		mSkillName.text = mPlayerSkillData.GetExlRowField( ExlField_Skill.Name ).ToString();
	}

    /// <summary>
    /// Types other than 1–3 leave the previous text on the label.
    /// </summary>
    void SetTypeLab()
    {      
        int t = (int)mPlayerSkillData.GetExlRowField(ExlField_Skill.Skill_Type);
        if (t == 1)
        {
            mSkillType.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9381);
        }
        else if (t == 2)
        {
            mSkillType.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9382);
        }
        else if (t == 3)
        {
            mSkillType.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9383);
        }
    }

	/// <summary>
	/// Unlearned skills show the default sprite and the lock icon instead of the skill icon.
	/// </summary>
	void SetPlayerSkillData()
	{
		bool isSkillMasterLearned = mPlayerSkillData.SkillIconCanDisplay( );

        if (isSkillMasterLearned)
        {
			if( mLockIcon != null )
			{
				mLockIcon.gameObject.active = false;
			}

			mIcon.spriteName = mPlayerSkillData.GetSkillIcon( );
        }
        else
        {
			if( mLockIcon != null )
			{
				mLockIcon.gameObject.active = true;
			}

			mIcon.spriteName = mDefaultSprite;
        }

        // The icon tint depends on skill level, not on whether the icon is displayable.
        mIcon.color = mPlayerSkillData._skillLevel > 0 ? mDefaultColor : mDarkColor;
    }
}
