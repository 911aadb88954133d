/*
 * Fills the tower floor panel's five labels from strings the caller has already formatted.
 */
using UnityEngine;

/// <summary>
/// 爬塔界面的当前层信息: 层名、怪物、奖励物品、经验、关卡名
/// </summary>
public class CDemonInfo : MonoBehaviour
{
    public UILabel m_FloorName;     //层名
    public UILabel m_Monster;       //怪物
    public UILabel m_Item;          //奖励物品
    public UILabel m_Exp;           //奖励经验
    public UILabel m_Name;          //关卡名

    public void SetData(string floorName, string monster, string item, string exp, string name)
    {
        SetLabel(m_FloorName, floorName);
        SetLabel(m_Monster, monster);
        SetLabel(m_Item, item);
        SetLabel(m_Exp, exp);
        SetLabel(m_Name, name);
    }

    /// <summary>
    /// Skips any label not assigned in the inspector, so a panel may leave fields out.
    /// </summary>
    static void SetLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
