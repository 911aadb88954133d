/*
 * Opens a skill detail panel when a skill icon is clicked and fills it from the skill tables.
 * OnClick activates and places the panel according to the name field, then SkillXiangQingInit
 * fetches the SkillPanel, copies the icon sprite name and calls Sku_icon. Sku_icon reads the skill
 * id and level from the parent's SkillUpInfoMgr_bw. It loads the description, the name and up to
 * three attributes from Skills and then SkInit or SkPass, uses Sku_award to turn the raw values
 * into displayed numbers, and writes the three attribute labels. Skillpan must be set before
 * Sku_icon runs, because Sku_icon writes into its labels.
 */
using UnityEngine;

public class SkillClickXiangqing : MonoBehaviour
{
    public UISprite SKU_RT_Icon;                                  /// 技能初始化传来图标
    public GameObject SkillupPageTurnController;                  /// Info父节点
    public GameObject SkillXiangQingPrefab;                       /// 技能详情预制
    public GameObject SkillXiangQing;                             /// 技能详情
    /// <summary>
    /// Uses the same identifier as the inherited Object.name, so inside this class name means this
    /// serialized string; OnClick compares it with "zhudong" and "beidong".
    /// </summary>
    public string name;                                           /// 自己定义状态 主动技能 被动技能                            

    public string Skill_Dang_JiNeng;                              /// 技能共有属性
    public string Skill_Dang_FuJia;                               /// 技能补充属性
    public string Skill_Dang_FuJia_1;                             /// 技能补充属性
    /// <summary>
    /// These are computed by Sku_award; a slot whose mode is neither 1 nor -1 keeps its value from
    /// an earlier computation.
    /// </summary>
    public float AwardJiaCheng1;                                  /// 技能数值
    public float AwardJiaCheng2;                                  /// 技能数值
    public float AwardJiaCheng3;                                  /// 技能数值

    /// <summary>
    /// Raw attribute amounts read from the tables. Slots 1 and 2 are only used by Sku_award when
    /// they are zero or above.
    /// </summary>
    public int Buff_1_1;
    public int Buff_2_1;
    public int Buff_3_1;
    private GameObject obj;
    private string SKU_Icon_Name;                                 /// 图标名称
    private string desc;                                          /// 技能详细信息   

    private int Skill_lelNum;                                     /// 技能等级
    private string Skill_Name;                                    /// 技能名
    private int Skill_Type;                                       /// 技能类型

    private int Buff_1;                                           /// 技能属性1 
    private int Buff_2;                                           /// 技能属性2 
    private int Buff_3;                                           /// 技能属性3

    /// <summary>
    /// Mode per slot: 1 means a fixed value and -1 means the value is scaled by skill level. Mode 1
    /// also selects the yellow label colour.
    /// </summary>
    private int Buff_1_2;                                         /// 技能常数1
    private int Buff_2_2;                                         /// 技能常数2
    private int Buff_3_2;                                         /// 技能常数3

    private string PublicEffectsName1;                            /// 属性1名称
    private string PublicEffectsName2;                            /// 属性2名称
    private string PublicEffectsName3;                            /// 属性3名称
    private int Skill_id;                                         /// 技能ID


    /// 技能详情界面
    private SkillPanel Skillpan;

    void Start()
    {
        
    }
    void Update()
    {
        
    }

    /// 技能属性初始换
    private void Sku_award()
    {

      
        /// 判定技能属性是否可以
        if (Buff_1_1 >= 0)
        {
            // Example: Buff_1_1 = 50 at level 3 gives 50 with mode 1 and 150 with mode -1.
            if (Buff_1_2==1)
            {
                AwardJiaCheng1 = Buff_1_1;                              /// 技能属性数值不变 固有      
            }
            if (Buff_1_2==-1)
            {
                AwardJiaCheng1 = Buff_1_1 * Skill_lelNum;               /// 技能属性数值可变 成长      
            }
        }
        if (Buff_2_1 >= 0)
        {
            if (Buff_2_2==1)
            {
                AwardJiaCheng2 = Buff_2_1;                              /// 技能数值不变 固有      
            }
            if (Buff_2_2==-1)
            {
                AwardJiaCheng2 = Buff_2_1 * Skill_lelNum;               /// 技能数值可变 成长      
            }
        }
        // The third slot has no sign check and is a percentage built from ten-thousandths.
        // Buff_3_1 = 500 gives 105 with mode 1, and 120 with mode -1 at level 4.
        if (Buff_3_2==1)
        {
            AwardJiaCheng3 = (1 + (Buff_3_1/10000.0f)) * 100;       /// 技能数值不变 固有
        }
        if (Buff_3_2==-1)
        {
            AwardJiaCheng3 = (1 + (Buff_3_1/10000.0f)*Skill_lelNum ) * 100;     /// 技能数值可变 成长
        }
       
    }

    /// 技能图标初始化
    public void Sku_icon()
    {
        //被点击对象 img 的上一级 gameObject 的 Skillpage 所运行的脚本名称
        SkillUpInfoMgr_bw skill_gui = gameObject.transform.parent.GetComponent<SkillUpInfoMgr_bw>();

        ///获取技能ID
        Skill_id = skill_gui.mPlayerSkillData.GetSkillId();
        ///技能ID获取技能表数据
        ExlRow_bw rowSkill = ExlDataMgr.Skills.GetRowByIndex(Skill_id);
        // If the row is missing, desc, Skill_Name and Skill_Type keep the values from the
        // previously shown skill.
        if (rowSkill != null)
        {
            desc = rowSkill.GetRowField(ExlField_Skill.Text).ToString();                 /// 技能描述
            Skill_Name = rowSkill.GetRowField(ExlField_Skill.Name).ToString();           /// 技能名称
            Skill_Type = (int)(rowSkill.GetRowField(ExlField_Skill.Skill_Type));               /// 技能类型
        }
        /// 获取技能等级 
        Skill_lelNum = skill_gui.mPlayerSkillData._skillLevel;
        // Slots 2 and 3 are zeroed so that a row without them, or a type that loads no row, does
        // not show values from a previously viewed skill. Slot 1 is not reset here.
        Buff_2 = Buff_2_1 = Buff_2_2 = 0;
        Buff_3 = Buff_3_1 = Buff_3_2 = 0;
       
        //根据技能类型将技能ID匹配技能常数表
        if(Skill_Type == 1)
        {
            ExlRow_bw rowSkInit = ExlDataMgr.SkInit.GetRowByIndex(Skill_id);
            if(rowSkInit != null)
            {
                Buff_1 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_1));          /// 技能属性1
                Buff_1_1 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_1_1));      /// 技能属性1表数值
                Buff_1_2 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_1_2));      /// 技能属性1表数值
                // Slot 2 is only loaded when its attribute id field is present in the row; slot 3
                // follows the same rule below.
                if (rowSkInit.GetRowField(ExlField_SkInit.Buff_2)!=null)    
                {
                    Buff_2 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_2));          /// 技能属性2
                    Buff_2_1 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_2_1));      /// 技能属性2表数值
                    Buff_2_2 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_2_2));      /// 技能属性2表数值
                }
                if (rowSkInit.GetRowField(ExlField_SkInit.Buff_3)!=null)
                {
                    Buff_3 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_3));          /// 技能属性3
                    Buff_3_1 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_3_1));      /// 技能属性3表数值
                    Buff_3_2 = (int)(rowSkInit.GetRowField(ExlField_SkInit.Buff_3_2));      /// 技能属性3表数值
                }
            }
        }

        if (Skill_Type == 2 || Skill_Type == 3)
        {
            ExlRow_bw rowSkPass = ExlDataMgr.SkPass.GetRowByIndex(Skill_id);
            if (rowSkPass != null)
            {
                Buff_1 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_1));           /// 技能属性1
                Buff_1_1 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_1_1));       /// 技能属性1表数值
                Buff_1_2 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_1_2));       /// 技能属性1表数值
                if (rowSkPass.GetRowField(ExlField_SkPass.Buff_2)!=null)
                {
                    Buff_2 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_2));           /// 技能属性2
                    Buff_2_1 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_2_1));       /// 技能属性2表数值
                    Buff_2_2 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_2_2));       /// 技能属性2表数值
                }
                if (rowSkPass.GetRowField(ExlField_SkPass.Buff_3) != null)
                {
                    Buff_3 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_3));           /// 技能属性3
                    Buff_3_1 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_3_1));       /// 技能属性3表数值
                    Buff_3_2 = (int)(rowSkPass.GetRowField(ExlField_SkPass.Buff_3_2));       /// 技能属性3表数值
                }
            }
        }

        ///技能属性计算
        Sku_award();

        // When the third attribute id equals 20000, Buff_3_1 is used as a row index into SkInit.
        // All nine values are replaced from that row and Sku_award runs again, overwriting the
        // first results.
        if (Buff_3 == 20000)
        {
            ExlRow_bw row =  ExlDataMgr.SkInit.GetRowByIndex(Buff_3_1);
            Buff_1 = (int)(row.GetRowField(ExlField_SkInit.Buff_1));          /// 技能属性1
            Buff_1_1 = (int)(row.GetRowField(ExlField_SkInit.Buff_1_1));      /// 技能属性1表数值
            Buff_1_2 = (int)(row.GetRowField(ExlField_SkInit.Buff_1_2));      /// 技能属性1表数值
            Buff_2 = (int)(row.GetRowField(ExlField_SkInit.Buff_2));          /// 技能属性2
            Buff_2_1 = (int)(row.GetRowField(ExlField_SkInit.Buff_2_1));      /// 技能属性2表数值
            Buff_2_2 = (int)(row.GetRowField(ExlField_SkInit.Buff_2_2));      /// 技能属性2表数值
            Buff_3 = (int)(row.GetRowField(ExlField_SkInit.Buff_3));          /// 技能属性3
            Buff_3_1 = (int)(row.GetRowField(ExlField_SkInit.Buff_3_1));      /// 技能属性3表数值
            Buff_3_2 = (int)(row.GetRowField(ExlField_SkInit.Buff_3_2));      /// 技能属性3表数值
            Sku_award();
        }
        
        /// 寻找属性表是否有属性和数值
        ExlRow_bw attr1 = ExlDataMgr.AttrEff.GetRowByIndex(Buff_1);
        // The attribute name comes from AttrEff; the bracketed hex code before the value sets the
        // label colour in the UI text.
        if (attr1 != null)
        {
            PublicEffectsName1 = attr1.GetRowField(ExlField_AttrEff.Attribute).ToString();

            /// 黄色
            if (Buff_1_2 == 1)
            {
                Skillpan.Skill_Dang_JiNeng_Label.text = PublicEffectsName1 + "[ffd205] +" + AwardJiaCheng1;
            }
            /// 绿色
            else
            {
                Skillpan.Skill_Dang_JiNeng_Label.text = PublicEffectsName1 + "[00ff00] +" + AwardJiaCheng1;
            }

            Skill_Dang_JiNeng = PublicEffectsName1;
        }
        /// 表里没数据
        else
        {
            // With no attribute row, both the label and the public name are cleared, so no old
            // text stays on screen.
            Skillpan.Skill_Dang_JiNeng_Label.text = string.Empty;
            Skill_Dang_JiNeng = string.Empty;
        }


        ExlRow_bw attr2 = ExlDataMgr.AttrEff.GetRowByIndex(Buff_2);
        if (attr2 != null)
        {
            PublicEffectsName2 = attr2.GetRowField(ExlField_AttrEff.Attribute).ToString();

            /// 黄色
            if (Buff_2_2 ==1 )
            {
                Skillpan.Skill_Dang_FuJia_Label.text = PublicEffectsName2 + "[ffd205] +" + AwardJiaCheng2;
            }
            /// 绿色
            else
            {
                Skillpan.Skill_Dang_FuJia_Label.text = PublicEffectsName2 + "[00ff00] +" + AwardJiaCheng2;
            }

            Skill_Dang_FuJia = PublicEffectsName2;
        }
        else
        {
            Skillpan.Skill_Dang_FuJia_Label.text = string.Empty;
            Skill_Dang_FuJia = string.Empty;
        }


        ExlRow_bw attr3 = ExlDataMgr.AttrEff.GetRowByIndex(Buff_3);
        if (attr3 != null)
        {
            PublicEffectsName3 = attr3.GetRowField(ExlField_AttrEff.Attribute).ToString();

            /// 黄色
            if (Buff_3_2 == 1)
            {
                // The "%" suffix matches Sku_award's percentage formula for the third slot.
                Skillpan.Skill_Dang_FuJia_Label1.text = PublicEffectsName3 + "[ffd205] +" + AwardJiaCheng3 + "%";
            }
            /// 绿色
            else
            {
                Skillpan.Skill_Dang_FuJia_Label1.text = PublicEffectsName3 + "[00ff00] +" + AwardJiaCheng3 + "%";
            }

            Skill_Dang_FuJia_1 = PublicEffectsName3;
        }
        /// 表里没数据
        else
        {
            Skillpan.Skill_Dang_FuJia_Label1.text = string.Empty;
            Skill_Dang_FuJia_1 = string.Empty;
        }
    }


    /// 技能详情初始化
    public void SkillXiangQingInit()
    {
        // Must run before Sku_icon, which writes into Skillpan's labels.
        Skillpan = SkillXiangQing.GetComponent<SkillPanel>();

        ///获得加载技能详情图标
        UISprite spr1 = SKU_RT_Icon.GetComponent<UISprite>();
        // The detail panel shows the same sprite as the clicked icon, not one looked up from the
        // tables.
        SKU_Icon_Name = spr1.spriteName;

        Sku_icon();
        ///技能描述
        Skillpan.Skill_JieShaoLabel.text = desc.ToString();

       
        ///技能图标
        Skillpan.SkillSprite.spriteName = SKU_Icon_Name;
        ///技能等级
        Skillpan.Skill_levelNumber.text = Skill_lelNum.ToString();
        ///技能名称
        Skillpan.Skill_Name.text = Skill_Name.ToString();
    }
    /// <summary>
    /// "zhudong" places the panel at x 0 and "beidong" at x 864, both at z -20. Any other name
    /// value activates and moves nothing and only refills the panel.
    /// </summary>
    void OnClick()
    {
        if (name == "zhudong")
        {
            SkillXiangQing.SetActive(true);
            SkillXiangQing.transform.localPosition = new Vector3(0, 0, -20);
        }

        if (name == "beidong")
        {
            SkillXiangQing.SetActive(true);
            SkillXiangQing.transform.localPosition = new Vector3(864, 0, -20);
        }
        if (SkillXiangQing != null)
        {
            SkillXiangQingInit();
        }
    }
}
