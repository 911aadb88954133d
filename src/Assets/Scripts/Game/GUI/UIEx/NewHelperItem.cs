/*
 * InitData keeps the jump rule and parent panel and fills whichever labels, icon and stars are
 * assigned. OnClickGo then acts on the rule and hides the parent panel.
 */
using UnityEngine;

/// <summary>
/// 小助手攻略的一条: 名称、图标、两段说明、开放时间与等级、推荐星级; 点"前往"按 rule 跳转
/// (rule 为 "Scene:场景名" 时进入该场景, 否则点开同名按钮; "0"/空表示不跳转)
/// </summary>
public class NewHelperItem : MonoBehaviour
{
    public UILabel m_NameLbl;
    public UISprite m_Icon;
    public UILabel m_Text1Lbl;
    public UILabel m_Text2Lbl;
    public UILabel m_TimeLbl;
    public UILabel m_LevelLbl;
    public GameObject[] m_Stars;        //星级

    private string m_Rule;
    private GameObject m_Parent;        //小助手界面

    public void InitData(string name, string iconName, string text1, string text2, string time, int level, int starNum, string rule, GameObject parent)
    {
        m_Rule = rule;
        m_Parent = parent;
        SetLabel(m_NameLbl, name);
        SetLabel(m_Text1Lbl, text1);
        SetLabel(m_Text2Lbl, text2);
        SetLabel(m_TimeLbl, time);
        SetLabel(m_LevelLbl, level.ToString());
        if (m_Icon != null)
        {
            m_Icon.spriteName = iconName;
        }
        if (m_Stars != null)
        {
            for (int i = 0; i < m_Stars.Length; i++)
            {
                // The first starNum stars are shown, e.g. starNum 3 with five stars shows three; a
                // starNum above the array length shows all.
                m_Stars[i].SetActive(i < starNum);
            }
        }
    }

    void OnClickGo()
    {
        if (string.IsNullOrEmpty(m_Rule) || m_Rule == "0")
        {
            return;
        }
        if (m_Rule.StartsWith("Scene:"))
        {
            // The six-character prefix is cut, so "Scene:Arena" loads Arena.
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(m_Rule.Substring(6), GameClientStatus_bw.E_CS_FeatureSystem);
        }
        else
        {
            // GameObject.Find only sees active objects; a missing target is ignored.
            GameObject target = GameObject.Find(m_Rule);
            if (target != null)
            {
                target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
        // The panel is hidden after any jump attempt, whether or not a target was found.
        if (m_Parent != null)
        {
            m_Parent.SetActive(false);
        }
    }

    static void SetLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
