/*
 * Ultimate skill UI. SkillSuperItemInfo_bw holds the widget references and the skill, level,
 * experience and item values for one entry in the right-hand list. SkillSuperUI_bw holds the
 * left-hand widgets and that list, and it hooks UpdateSkillInfo to the skill update event while
 * enabled. InitData walks the SkUitimate table and, for each row, works out the skill to show with
 * GetCurSkillIdByType, reads that skill's UitimateCost row and builds a UitimateSkillData from
 * both.
 */
using UnityEngine;
using System.Collections.Generic;

//========必杀UI界面=========
public class SkillSuperItemInfo_bw : MonoBehaviour
{
    public UISprite m_SkillIcon;            //必杀技能ICON，对左边

    public UISprite m_SkillSelected;        //已选择箭头，对右边

    public UILabel m_SkillInfo;             //技能属性详情，对右边

    public UILabel m_SkillExp;              //技能经验信息，对右边

    public UISlider m_SkillProgerss;        //技能经验值，对右边

    public ItemPlus_bw m_SkillBook;         //技能学习仙典，对右边

    public UISprite m_SkillBookTex;         //技能学习仙典图标，对右边

    public UILabel m_SkillBookNum;          //技能学习需要仙典数目，对右边

    public UIImageButton m_LearnBtn;        //技能学习按钮，对右边

    public int m_SkillId;                   //本技能ID

    public int m_SkillLevel;                //本技能等级

    public int m_SkillExpVal;               //本技能经验

    public int m_ItemId;                    //技能升级需要道具ID

    public int m_ItemNum;                   //技能升级需要道具数目

    public bool m_SkillLearned;             //是否已学习技能

    private string m_suozhe = "suoa";

	void Start () 
    {
       

    }
	
	void Update () 
    {

    }
}


public class SkillSuperUI_bw : MonoBehaviour
{
    public UISprite m_SkillIcon;                        //技能ICON，左边

    public UISprite m_SkillLock;                        //技能解锁，左边

    public UILabel m_CurSkill;                          //当前技能，左边

    public UILabel m_CurInfo;                           //技能属性，左边

    public UILabel m_NextSkill;                         //后续技能，左边

    public UILabel m_NextInfo;                          //后续技能属性，左边

    public UILabel m_Condition;                         //技能杀需求，左边

    public SkillSuperItemInfo_bw[] m_SkillItemList;     //技能列表，右边

    private Dictionary<int, int> m_SkillUitimateList = new Dictionary<int, int>();

	void Start () 
    {
       
	}
	
	void Update () 
    {

    }
    /// <summary>
    /// Subscribes only while enabled; OnDisable removes the same handler.
    /// </summary>
    void OnEnable()
    {
        Singleton<Game>.Instance.UpdateSkillDataEvt += UpdateSkillInfo;
    }
    void OnDisable()
    {
        Singleton<Game>.Instance.UpdateSkillDataEvt -= UpdateSkillInfo;
    }

    void UpdateSkillInfo(int skillId)
    {

    }
    void InitData()
    {
        // The loop bound is GetFieldCount, and each i is read as a row number through
        // GetFieldByRowAndNum.
        for (int i = 0; i < ExlDataMgr.SkUitimate.GetFieldCount(); i++)
        {
            int nId = (int)(ExlDataMgr.SkUitimate.GetFieldByRowAndNum(i, ExlField_SkUitimate.Id));
            int skillId = (int)(ExlDataMgr.SkUitimate.GetFieldByRowAndNum(i, ExlField_SkUitimate.SkillId));
            // Uses the player's learned skill of this ultimate type if there is one, and otherwise
            // the table's skill id.
            int curId = GetCurSkillIdByType(nId, skillId);
            int endId = (int)(ExlDataMgr.SkUitimate.GetFieldByRowAndNum(i, ExlField_SkUitimate.SkillEndId));
            int copyId = (int)(ExlDataMgr.SkUitimate.GetFieldByRowAndNum(i, ExlField_SkUitimate.Pass));
            int itemId = (int)(ExlDataMgr.SkUitimate.GetFieldByRowAndNum(i, ExlField_SkUitimate.ItemId));
            string describe = ExlDataMgr.SkUitimate.GetFieldByRowAndNum(i, ExlField_SkUitimate.Text).ToString();
            // The cost row is keyed by the resolved skill id, so it follows the player's current
            // skill rather than the table's starting one.
            ExlRow_bw rowCost = ExlDataMgr.UitimateCost.GetRowByIndex(curId);
            int cost = (int)(rowCost.GetRowField(ExlField_UitimateCost.Cost));
            int nextId = (int)(rowCost.GetRowField(ExlField_UitimateCost.NextID));
            UitimateSkillData skillCell = new UitimateSkillData();
            // Experience starts at 0, and the Cost column becomes skillMaxExp.
            skillCell.InitSkillData(curId, nextId, endId, 0, cost, copyId, itemId, describe);
        }
        
        for (int i = 0; i < ExlDataMgr.UitimateCost.GetFieldCount(); i++)
        {
            int nId = (int)(ExlDataMgr.UitimateCost.GetFieldByRowAndNum(i, ExlField_SkUitimate.SkillId));
        }
    }
    /// <summary>
    /// 通过必杀类型跟表的技能ID获得当前该拥有的最高技能ID
    /// </summary>
    /// <param name="typeId"></param>
    /// <param name="skillId"></param>
    /// <returns></returns>
    int GetCurSkillIdByType(int typeId, int skillId)
    {
        // The first entry of the matching type with level above 0 wins. Example: for type 2 with
        // entries at level 0 and level 3, the level-3 entry's id is returned; with no learned
        // entry, skillId is returned unchanged.
        int curId = skillId;
        foreach (PlayerSkillData_bw skillData in Game.RoleSkillList.SkillUitimateList)
        {
            if (skillData.GetSkillUitimateType() == typeId)
            {
                if (skillData._skillLevel > 0)
                {
                    return skillData.GetSkillId();
                }
            }
        }
        return curId;
    }
}
//==========技能列表==========
public class UitimateSkillData
{
    /// <summary>
    /// 当前技能ID
    /// </summary>
    public int skillId;
    /// <summary>
    /// 还没解锁就显示传进来的下一级技能ID
    /// </summary>
    public int skillNextId;
    /// <summary>
    /// 表示表里最大的技能Id
    /// </summary>
    public int skillEndId;
    /// <summary>
    /// 技能目前的经验数，都是从0开始
    /// </summary>
    public int skillCurExp;
    /// <summary>
    /// 技能目前最大经验数量
    /// </summary>
    public int skillMaxExp;
    /// <summary>
    /// 技能需要开启的关卡ID
    /// </summary>
    public int openCopyId;
    /// <summary>
    /// 技能需要消耗的道具ID
    /// </summary>
    public int needItemId;
    /// <summary>
    /// 技能的描述
    /// </summary>
    public string skillDescribe;

    /// <summary>
    /// Plain assignment, in parameter order, with no checks on the values.
    /// </summary>
    public void InitSkillData(int Id, int nextId, int endId, int curExp, int maxExp, int copyId, int itemId, string describe)
    {
        skillId = Id;
        skillNextId = nextId;
        skillEndId = endId;
        skillCurExp = curExp;
        skillMaxExp = maxExp;
        openCopyId = copyId;
        needItemId = itemId;
        skillDescribe = describe;
    }
}
