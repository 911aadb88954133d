/*
 * Drives a four-duty picker. Start numbers each entry of m_DutyList by its array position, and
 * each entry reports its click back through OnDutySelect. OnDutySelect hides the highlight sprites
 * of the other three duties. It also rewrites all six permission labels with a fixed text per
 * duty, colored with the enabled or the disabled markup.
 */
using UnityEngine;

public class LeagueDutyList : MonoBehaviour
{
    /// <summary>
    /// Array order matters: an entry's position is the index it sends to OnDutySelect, which treats
    /// 0 to 2 as the first three duties and anything else as the fourth.
    /// </summary>
    public LeagueDutyItemInfo[] m_DutyList;

    /// <summary>
    /// One highlight per duty. OnDutySelect only hides the three not chosen; it never activates the
    /// chosen one.
    /// </summary>
    public UISlicedSprite m_DutySprite1;
    public UISlicedSprite m_DutySprite2;
    public UISlicedSprite m_DutySprite3;
    public UISlicedSprite m_DutySprite4;

    public UILabel m_DutyName1;
    public UILabel m_DutyName2;
    public UILabel m_DutyName3;
    public UILabel m_DutyName4;

    /// <summary>
    /// OnDutySelect overwrites the text and color of all six labels on every selection, so nothing
    /// from an earlier choice remains.
    /// </summary>
    public UILabel m_DutyLabel1;
    public UILabel m_DutyLabel2;
    public UILabel m_DutyLabel3;
    public UILabel m_DutyLabel4;
    public UILabel m_DutyLabel5;
    public UILabel m_DutyLabel6;

    public GameObject m_CloseBtn;
    public GameObject m_CloseExBtn;
    
	// Use this for initialization
	void Start () 
    {
        // Indices run 0, 1, 2, … in array order, so four entries get 0 to 3.
        int index = 0;
        foreach(LeagueDutyItemInfo item in m_DutyList)
        {
            item.InitData(index);
            index ++;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// NGUI color markup: [RRGGBB] sets a color, [-] restores the previous one, and {0} receives
    /// the text. Enabled entries use B4820A and disabled ones white.
    /// </summary>
    static string enable_string = "[B4820A]{0}[-]";
    static string unEnable_string = "[ffffff]{0}[-]";

    public void OnDutySelect(int index)
    {
        // Index 0 enables all six labels.
        if (0 == index)
        {
            m_DutySprite2.gameObject.SetActiveRecursively(false);
            m_DutySprite3.gameObject.SetActiveRecursively(false);
            m_DutySprite4.gameObject.SetActiveRecursively(false);

            m_DutyLabel1.text = string.Format(enable_string, "111");
            m_DutyLabel2.text = string.Format(enable_string, "111");
            m_DutyLabel3.text = string.Format(enable_string, "111");
            m_DutyLabel4.text = string.Format(enable_string, "111");
            m_DutyLabel5.text = string.Format(enable_string, "111");
            m_DutyLabel6.text = string.Format(enable_string, "111");
        }
        else if (1 == index)
        {
            // Index 1 enables labels 2, 4 and 5 and disables 1, 3 and 6.
            m_DutySprite1.gameObject.SetActiveRecursively(false);
            m_DutySprite3.gameObject.SetActiveRecursively(false);
            m_DutySprite4.gameObject.SetActiveRecursively(false);

            m_DutyLabel1.text = string.Format(unEnable_string, "222");
            m_DutyLabel2.text = string.Format(enable_string, "222");
            m_DutyLabel3.text = string.Format(unEnable_string, "222");
            m_DutyLabel4.text = string.Format(enable_string, "222");
            m_DutyLabel5.text = string.Format(enable_string, "222");
            m_DutyLabel6.text = string.Format(unEnable_string, "222");
        }
        else if (2 == index)
        {
            // Index 2 enables labels 3 and 4 only.
            m_DutySprite1.gameObject.SetActiveRecursively(false);
            m_DutySprite2.gameObject.SetActiveRecursively(false);
            m_DutySprite4.gameObject.SetActiveRecursively(false);

            m_DutyLabel1.text = string.Format(unEnable_string, "333");
            m_DutyLabel2.text = string.Format(unEnable_string, "333");
            m_DutyLabel3.text = string.Format(enable_string, "333");
            m_DutyLabel4.text = string.Format(enable_string, "333");
            m_DutyLabel5.text = string.Format(unEnable_string, "333");
            m_DutyLabel6.text = string.Format(unEnable_string, "333");
        }
        else
        {
            // Index 3, and any other value including negatives, lands here and disables all six
            // labels.
            m_DutySprite1.gameObject.SetActiveRecursively(false);
            m_DutySprite2.gameObject.SetActiveRecursively(false);
            m_DutySprite3.gameObject.SetActiveRecursively(false);

            m_DutyLabel1.text = string.Format(unEnable_string, "444");
            m_DutyLabel2.text = string.Format(unEnable_string, "444");
            m_DutyLabel3.text = string.Format(unEnable_string, "444");
            m_DutyLabel4.text = string.Format(unEnable_string, "444");
            m_DutyLabel5.text = string.Format(unEnable_string, "444");
            m_DutyLabel6.text = string.Format(unEnable_string, "444");
        }
    }
}
