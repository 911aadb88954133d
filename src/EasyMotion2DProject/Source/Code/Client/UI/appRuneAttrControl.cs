/*
 * Draws one refinement attribute row per call: RefreshAttr sets the label and checkbox at the
 * given index from a glyph info's lock state.
 */
using UnityEngine;

public class appRuneAttrControl : MonoBehaviour
{
    public UILabel[] m_Attr;
	public UILabel m_costGold;
	public UILabel m_costCrystal;
    public UICheckbox[] m_BtnChecks;
    
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
	
    /// <summary>
    /// index must be valid for both m_Attr and m_BtnChecks.
    /// </summary>
    public void RefreshAttr(socket_struct.StructGlyphsInfo attr,int index)
    {
        // State 0 clears the checkbox and shows placeholder text in the disable tint.
        if (attr.is_locked == 0)
        {
            m_BtnChecks[index].isChecked = false;
            string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8013);
            m_Attr[index].text = str;
            m_Attr[index].color = ClientItemInfo._DisableTint;
        }
        else if (attr.is_locked == 1)//锁定
        {
            // States 1 and 2 are drawn the same way: checked, shown as "effect +value", coloured
            // by Game.RuneMgr for this value, and given the max-value suffix when IsGlyMaxAttr
            // reports the value at its cap.
            m_BtnChecks[index].isChecked = true;
            m_Attr[index].text = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(attr.effect), attr.value);
            m_Attr[index].color = Game.RuneMgr.GetColor(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value);
            if (Game.RuneMgr.IsGlyMaxAttr(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value))
            {
                string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8007);
                m_Attr[index].text += str;
            }
        }
        else if (attr.is_locked == 2)//未锁定
        {        
            m_BtnChecks[index].isChecked = true;
            m_Attr[index].text = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(attr.effect), attr.value);
            m_Attr[index].color = Game.RuneMgr.GetColor(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value);
            if (Game.RuneMgr.IsGlyMaxAttr(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value))
            {
                string str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8007);
                m_Attr[index].text += str;
            }
        }
    }

    private void OnActivate(GameObject obj)
    {
    }
}
