/*
 * Holds the sprite and label references of the skill detail panel that SkillClickXiangqing fills
 * in; CloseSkillPanel deactivates the panel's GameObject.
 */
using UnityEngine;

public class SkillPanel : MonoBehaviour 
{
    public UISprite SkillSprite;
    public UILabel Skill_Name;              /// 技能名称
    public UILabel Skill_level;             /// 技能等级
    public UILabel Skill_levelNumber;       /// 技能等级数值
    public UILabel Skill_JieShao;           /// 技能介绍
    public UILabel Skill_JieShaoLabel;      /// 技能简介
    public UILabel Skill_DangQian;          /// 技能当前属性
    public UILabel Skill_Dang_JiNeng_Label;           /// 技能属性1
    public UILabel Skill_Dang_FuJia_Label;            /// 技能属性2
    public UILabel Skill_Dang_FuJia_Label1;           /// 技能属性3



	void Start () {
	
	}

    private void CloseSkillPanel()
    {
        this.gameObject.SetActive(false);
    }
	
}
