/*
 * Hosts panels opened from bundle prefabs under this object. Awake loads the optional main panel
 * once, shifted on z by mMainUIPanelDepth. OpenNewPanelPrefab_bw destroys the panels it opened
 * earlier, opens the game city UI, adds the new panel and hands its name to the guide manager.
 * RemoveOpenedPanel_bw tears these panels down and closes the city UI. SelectTabBtnInCurPanel
 * stores a tab name, and the next Update clicks that tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICommonCtrl : MonoBehaviour
{
    /// <summary>
    /// Holds only panels from OpenNewPanelPrefab_bw. The main panel from InitData_bw is not listed,
    /// so RemoveAllPanel leaves it alone.
    /// </summary>
    private List<GameObject> mPanelList = new List<GameObject>();
    private bool mRmWhenOpen = false;
    public int mMainUIPanelDepth = 0;
    public string mMainUIPanel = null;
    private int mPanelCount = 0;
    private string m_tabBtnName = string.Empty;
    
    public void RemoveOpenedPanel_bw(GameObject go)
    {
        RemoveAllPanel();
        if(GameCityMgr_bw.Instance != null)
        {
            GameCityMgr_bw.Instance.CloseGameCityUI_bw();
        }
        
        System.GC.Collect();
	}
    
	public void AddPanelCallback()
	{
	}
    
    private void RemoveAllPanel()
    {
        if( mPanelList != null && mPanelList.Count >= 0)
        {
            foreach( GameObject go in mPanelList )
            {
                if( null != go )
                {
                    // Deactivating first hides the panel and runs its OnDisable handlers at once,
                    // because Destroy takes effect only at the end of the frame.
                    go.SetActiveRecursively(false);

                    GameObject.Destroy(go);
                }
            }

            mPanelList.Clear();

            // Resets the counter used for z placement in OpenNewPanelPrefab_bw.
            mPanelCount = 0;
			
        }        
        
    }

	/// <summary>
	/// Panel的时间刷新
	/// </summary>
	void Update()
	{
		if (m_tabBtnName != null && m_tabBtnName != string.Empty)
		{
			// GameObject.Find sees only active objects. The name is cleared whether or not the
			// button was found, so a missing button is not retried.
			GameObject lButton = GameObject.Find(m_tabBtnName);
			if (lButton != null)
			{
				lButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
			}
			
			m_tabBtnName = string.Empty;
		}

	}
	
	public void SelectTabBtnInCurPanel(string tabBtnName)
	{
		m_tabBtnName = tabBtnName;
	}
    /// <summary>
    /// 执行panel上相应事件
    /// </summary>
    /// <param name="panelName"></param>
    public void OpenNewPanel_bw(string panelName)
    {
		Game.GuideMgr.InitTabBtnInPanel(panelName);
    }
    /// <summary>
    /// 打开一个panel预设
    /// </summary>
    /// <param name="path"></param>
    public void OpenNewPanelPrefab_bw(string path)
    {
        RemoveAllPanel();

        if(GameCityMgr_bw.Instance != null)
        {
            GameCityMgr_bw.Instance.OpenGameCityUI_bw();
        }

        UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(path);
        // A bundle object that is not a GameObject becomes null here.
        GameObject ResPreObject = obj as GameObject;
        GameObject go = NGUITools.AddChild(this.gameObject, ResPreObject);
        // RemoveAllPanel has just reset mPanelCount to 0, so the gap term is 0 and each panel sits
        // at CommonPanel_Start.
        float zPos = CityUIPanelAxisZDefine.Ct_UIPanel_CommonPanel_Start + (CityUIPanelAxisZDefine.Ct_UIPanel_CommonPanel_Gap) * mPanelCount;
        Vector3 v = go.transform.localPosition;
        v.z = zPos;
        go.transform.localPosition = v;
        mPanelList.Add(go);
        mPanelCount++;

        // go.name is the clone name that AddChild gives the new panel.
        OpenNewPanel_bw(go.name);
    }

    /// <summary>
    /// 第一次初始化数据
    /// </summary>
    public void InitData_bw()
    {
        if (!string.IsNullOrEmpty(mMainUIPanel))
        {
            UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(mMainUIPanel);
            GameObject pMainUIPanel = obj as GameObject;
            GameObject pPanel = NGUITools.AddChild(this.gameObject, pMainUIPanel);
            Vector3 vPanelDepth = pPanel.transform.localPosition;
            // Subtracts the depth, e.g. depth 10 moves the panel from z 0 to z -10.
            vPanelDepth.z -= mMainUIPanelDepth;
            pPanel.transform.localPosition = vPanelDepth;
        }
    }

    void Awake()
    {
        // InitData_bw runs here, so the main panel exists before any Start method runs.
        mRmWhenOpen = true;
        InitData_bw();
    }

    /// <summary>
    /// 当前Panel数量
    /// </summary>
    public int PanelCount
    {
        get { return mPanelCount; }
    }
}
