/*
 * Builds a two-level help browser. FillItemByTitle fills the title grid with one prefab row for
 * each Strategy table row whose Type matches the given value: 1 on Start, and 1 or 2 from the tab
 * handlers. Each title row's radio button gets the row's ID as user_data, this object as receiver
 * and "ClickTitleBtn" as message name. Through that message, ClickTitleBtn fills the item grid
 * with the StrategyRules rows whose Part equals the ID. Both grids are emptied before they are
 * refilled, so each call replaces what was shown before.
 */
using System;
using UnityEngine; 

public class NewHelperUI : MonoBehaviour
{
    private static string m_titlePrefab = "PrefabN/UI/helper/helperTitle";
    private static string m_itemPrefab = "PrefabN/UI/helper/helperItem";

    public GameObject m_titleGrid;
    public GameObject m_itemGrid;

    void Start()
    {
        FillItemByTitle(1);
    }

    /// <summary>
    /// Every row is tested against titleType. Each new row's drag target is the grid, so dragging
    /// any row moves the whole list.
    /// </summary>
    private void FillItemByTitle(int titleType)
    {
        NGUITools.RemoveChildImmediate(m_titleGrid.transform);
        // Only the first matching row gets Startstate true, so it starts selected. If no row
        // matches, no title is marked.
        bool firstTime = false;
        for (int i = 0; i < ExlDataMgr.Strategy.GetRowCount(); i++)
        {
            int nType = (int)ExlDataMgr.Strategy.GetFieldByRowAndNum(i, ExlField_Strategy.Type);
            if (nType == titleType)
            {
                int nID = (int)ExlDataMgr.Strategy.GetFieldByRowAndNum(i, ExlField_Strategy.ID);

                UnityEngine.Object pPrefab = Global.Instance.BundleManagerN.LoadBundleResource(m_titlePrefab, string.Empty, true, typeof(UnityEngine.Object), true);
                GameObject item = NGUITools.AddChild(m_titleGrid, pPrefab as GameObject);
                UIDragObject dragObj = item.GetComponent<UIDragObject>();
                item.GetComponentInChildren<UILabel>().text = ExlDataMgr.Strategy.GetFieldByRowAndNum(i, ExlField_Strategy.Text).ToString();
                dragObj.target = m_titleGrid.transform;

                UIRadioButton rb = item.GetComponent<UIRadioButton>();
                if (false == firstTime)
                {
                    rb.Startstate = true;
                    firstTime = true;
                }
                rb.user_data = nID;
                rb.user_data_recvs = new GameObject[] { this.gameObject };
                rb.user_data_send_name = "ClickTitleBtn";
                // The index is zero-padded to three digits, so names order the same way as row
                // indices; for example, row 7 becomes "helperTitle007".
                item.name = "helperTitle" + i.ToString().PadLeft(3, '0');
            }
            // This call is inside the loop, so the grid is laid out again after every table row,
            // including rows of other types.
            m_titleGrid.GetComponent<UIGrid>().Reposition();
        }
    }

    void ClickTabBtn1()
    {
        FillItemByTitle(1);
    }

    void ClickTabBtn2()
    {
        FillItemByTitle(2);
    }

    //攻略标题
    private void ClickTitleBtn(int ID)
    {
        // ID is the Strategy ID set as the title's user_data. Every field of a matching rules row
        // goes to the item's InitData, together with this object.
        NGUITools.RemoveChildImmediate(m_itemGrid.transform);
        for (int i = 0; i < ExlDataMgr.StrategyRules.GetRowCount(); i++)
        {
            int nID = (int)ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.ID);
            int part = (int)ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.Part);
            if (part == ID)
            {
                UnityEngine.Object pPrefab = Global.Instance.BundleManagerN.LoadBundleResource(m_itemPrefab, string.Empty, true, typeof(UnityEngine.Object), true);
                GameObject item = NGUITools.AddChild(m_itemGrid, pPrefab as GameObject);
                item.name = "helperItem" + i.ToString().PadLeft(3, '0');

                UIDragObject dragObj = item.GetComponent<UIDragObject>();
                dragObj.target = m_itemGrid.transform;

                NewHelperItem script = item.GetComponent<NewHelperItem>();
                string name = ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.Text_1).ToString();
                string text1 = ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.Text_2).ToString();
                string text2 = ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.Text_3).ToString();
                string iconName = ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.IconName).ToString();
                string time = ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.OpenTime).ToString();
                int level = (int)ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.OpenLevel);
                int starNum = (int)ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.StarNum);
                string rule = ExlDataMgr.StrategyRules.GetFieldByRowAndNum(i, ExlField_StrategyRules.Modify).ToString();
                script.InitData(name, iconName, text1, text2, time, level, starNum, rule, this.gameObject);
            }            
        }
        // After layout, the grid is placed at (0, 164, -2). Any SpringPosition on it is retargeted
        // to the same point, so it does not pull the list somewhere else.
        m_itemGrid.GetComponent<UIGrid>().Reposition();
        SpringPosition sPosition = m_itemGrid.GetComponent<SpringPosition>();
        if (sPosition != null)
            sPosition.target = new Vector3(0, 164, -2);
        m_itemGrid.transform.localPosition = new Vector3(0, 164, -2);
    }
}
