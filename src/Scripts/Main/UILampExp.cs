/*
 * Drives a progress bar with three thresholds. RefreshData stores the thresholds, sets the slider
 * to exp divided by the top threshold, and then marks each threshold label as reachable or already
 * claimed.
 */
using System;
using UnityEngine;
using socket_struct;
public class UILampExp : MonoBehaviour
{
    public UISlider m_ExpSlider;

    public UILabel m_expPoint0;
    public UILabel m_expPoint1;
    public UILabel m_expPoint2;

    private string m_canAchieve;
    private string m_hasAchieve;

    private int m_curExp = 0;
    private int m_maxExp = 60;
    private int m_secondExp = 30;
    private int m_firstExp = 10;

    void Start()
    {
        
    }

    void OnEnable()
    {
        try
        {
            // Wraps the texts in NGUI color tags; a failed lookup is swallowed and the earlier
            // strings are kept.
            m_canAchieve = "[b4820f]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9023) + "[-]";
            m_hasAchieve = "[b4820f]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029) + "[-]";
        }
        catch (Exception)
        {
        }
        reset();

    }

    void Update()
    {

    }
    public void reset () 
    {

        m_ExpSlider.visible = false;
        // Hides the slider and resets to thresholds 10, 30 and 60 with zero progress.
        this.RefreshData(new int[] { 10, 30, 60 }, 0, 0);
    }
    #region [更新领取进度数量]
    public void UpdateAchievePoint(int count)
    {
        var posArray = new UILabel[] { m_expPoint0, m_expPoint1, m_expPoint2 };
        int ableCount = 0;
        // Only an exact match with the top threshold gives 3; otherwise the count comes from the
        // lower two thresholds.
        if (m_curExp == m_maxExp)
            ableCount = 3;
        else if (m_curExp >= m_secondExp)
            ableCount = 2;
        else if (m_curExp >= m_firstExp)
            ableCount = 1;
        else
            ableCount = 0;

        m_expPoint2.text = m_maxExp.ToString();
        m_expPoint1.text = m_secondExp.ToString();
        m_expPoint0.text = m_firstExp.ToString();

        //可领取贡献节点
        for (int i = 0; i < ableCount; i++)
        {
            posArray[i].text = m_canAchieve;
        }
        //已领取节点
        if (ableCount - count <= 0)
        {
            return;
        }
        for (int i = 0; i < ableCount - count; i++)
        {
            posArray[i].text = m_hasAchieve;
        }
    }
    #endregion

    //刷新UI领取数据内容
    public void RefreshData(int[] explist, int exp, int count)
    {
        // explist needs at least three elements. A zero top threshold gives a non-finite slider
        // value, because the division is done in float.
        m_firstExp = explist[0];
        m_secondExp = explist[1];
        m_maxExp = explist[2];
        m_ExpSlider.sliderValue = (float)(exp) / (float)(m_maxExp);
        m_curExp = exp;
        UpdateAchievePoint(count);
    }
	
}
