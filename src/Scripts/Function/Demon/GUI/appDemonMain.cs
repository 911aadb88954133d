/*
 * Drives the tower screen. On start it either asks the server once for tower info or redraws from
 * the cached Game.TowerMgr state. It subscribes to Game.Instance events so that tower updates
 * redraw the map, the floor panel and the refresh/buy buttons. Button handlers send challenge,
 * refresh, sweep and buy requests through GameSendMsg and switch buttons on or off while a request
 * is pending. Sweeping is a chain: CallToSweep sets Game.TowerMgr.m_bInHange, and DoHange, which
 * appDemonTowerMgr calls when its head tween ends, sends another sweep for as long as that flag
 * stays set.
 */
using UnityEngine;
using System;
public class appDemonMain : MonoBehaviour {

    public UIImageButton					m_btnChallenge;
    public UIImageButton					m_btnRefresh;
    public UIImageButton					m_btnBuy;
    public UIImageButton					m_btnSweep;
    public appDemonMapControl				m_DemonMapWnd;
    public GameObject						m_TowerPointWnd;
    public CDemonInfo						m_Info;
    public TipsMgr_bw						TipsCentre;
	public UILabel							m_title;
	public UILabel							m_SweepLabel;
    private float       m_HangeTick;
    void Start () 
	{
        OnInitMapNode();
        m_btnChallenge.gameObject.SetActiveRecursively(true);
        // The centre tip stays hidden until DisplayPromptCenterDelegate first shows it.
        TipsCentre.gameObject.SetActiveRecursively(false);
        refreshBuyBtn();

        resetBtn();
    }

    /// <summary>
    /// Shows exactly one of Refresh and Buy: Refresh while VipMgr reports a refresh is available,
    /// Buy otherwise. It also runs on TowerBuyCountEvt, so a purchase swaps the buttons.
    /// </summary>
    private void refreshBuyBtn() {
        bool enable = Game.VipMgr.CanRefresh();
        m_btnRefresh.gameObject.SetActive(enable);
        m_btnBuy.gameObject.SetActive(!enable);
    }

    void OnEnable()
    {
        // These three handlers are the ones OnDestroy removes.
        Game.Instance.DisplayPromptCenterEvt += DisplayPromptCenterDelegate;
        Game.Instance.TowerUpdateEvt += OnUpdateAll;
        Game.Instance.TowerBuyCountEvt += refreshBuyBtn;

        // An exception while finding a label or its text is swallowed, so every caption after the
        // failing one stays unset and the method still returns normally.
        try {
        m_btnRefresh.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(9108);
        m_btnBuy.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9060);
        m_SweepLabel.text			= ExlDataMgr.GetText(GCGameText_bw.GC_Text_2000) ;
        m_btnChallenge.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(4047);
        m_title.text                = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6089);
        } catch (Exception) { }
    }

    void OnDestroy()
    { 
        Game.Instance.DisplayPromptCenterEvt -= DisplayPromptCenterDelegate;
        Game.Instance.TowerUpdateEvt -= OnUpdateAll;
        Game.Instance.TowerBuyCountEvt -= refreshBuyBtn;
    }

    void Update() {
    }

    /// <summary>
    /// Reached at the end of the head tween. While sweeping, it sends the next sweep for the
    /// current tower's battleId and keeps Sweep disabled; otherwise it restores the buttons through
    /// resetBtn.
    /// </summary>
    public void DoHange()
    {

        if ( Game.TowerMgr.m_bInHange )
        {
            GameSendMsg.SendTowerSweep(Game.TowerMgr.m_currentTowerInfo.battleId);

			m_btnSweep.enable = false; 
        }
        else
        {
            resetBtn();
        }

    }

    /// <summary>
    /// Re-enables Sweep and Refresh and passes false to LockLeftPanel, which turns the map window's
    /// BoxCollider off.
    /// </summary>
    public void resetBtn()
    {
        m_btnSweep.enable = true;
        m_btnRefresh.enable = true;
        LockLeftPanel(false);
    }

    public void OnInitMapNode()
    {
        // Sweep starts hidden; OnUpdateData shows it when the tower can be swept.
        m_btnSweep.gameObject.SetActiveRecursively(false);

        // The first visit sends SendTowerGetInfo and sets m_bInit, so later visits redraw straight
        // from cached data. OnLeaveTower clears the flag again.
        if ( Game.TowerMgr.m_bInit == false)
        {
            GameSendMsg.SendTowerGetInfo();
            Game.TowerMgr.m_bInit = true;
        }
        else
        {
            OnUpdateAll();
        }
        return;
 
    }    
    /// <summary>
    /// Shows a prompt in the centre tips widget and activates the widget on first use; with a null
    /// TipsCentre the prompt is dropped.
    /// </summary>
    private void DisplayPromptCenterDelegate(int text_id, string text, int color)
    {
        if (TipsCentre == null)
        {
            return;
        }
        if (TipsCentre.gameObject.active == false)
        {
            TipsCentre.gameObject.SetActiveRecursively(true);
        }
        TipsCentre.SetText(text_id, text, color);
    }

    /// <summary>
    /// Fills the info panel from the current tower template. Nothing changes when FindCurrentTower
    /// returns null.
    /// </summary>
    public void SetInfoData()
    {
         St_Tower pCurrentNodeTemplatex = Game.TowerMgr.FindCurrentTower();
         if(pCurrentNodeTemplatex!=null)
         {
             m_Info.SetData(pCurrentNodeTemplatex.floorName, pCurrentNodeTemplatex.monster, pCurrentNodeTemplatex.item,pCurrentNodeTemplatex.exp, pCurrentNodeTemplatex.Name);
         }
    }
    public void OnUpdateAll()
    {
        // m_TopBattleType counts from 1000, so it is turned into a number of unlocked map nodes:
        // 1002 gives 3, which unlocks the first three map buttons.
        m_DemonMapWnd.ShowNode(Game.TowerMgr.m_TopBattleType-1000+1);
        m_TowerPointWnd.GetComponent<appDemonTowerMgr>().OnUpdateData(Game.TowerMgr.curBattleType);
        refreshBuyBtn();
    }
    /// <summary>
    /// Requests a refresh of the current battle type, resets the sweep caption and disables
    /// Refresh; resetBtn or stopping a sweep enables it again.
    /// </summary>
    public void CallToSRefresh()
    {
        GameSendMsg.SendTowerRefresh(Game.TowerMgr.m_currentTowerInfo.BattleType );
   
        if (m_SweepLabel)
        {
            m_SweepLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2000);
        }
        m_btnRefresh.enable = false;
        
    }

    void CallToSChallenge()
    {
        GameSendMsg.SendTowerChallenge();
    }

    void CallToBuyRefreshCount() {
        MessageBox mb = new MessageBox();
        // The confirmation text's placeholder is filled with 150. Only the confirm delegate sends
        // the buy request.
        mb.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9450), 150), gameObject, delegate() {
            GameSendMsg.SendBuyTowerRefreshCount();
        });
    }
    /// <summary>
    /// Toggles sweeping. Stopping clears the flag and re-enables Refresh, so the next DoHange falls
    /// through to resetBtn. Starting sends the first sweep, sets the flag, disables Refresh and
    /// Sweep, and turns the map collider on through LockLeftPanel(true).
    /// </summary>
    void CallToSweep()
    {
        if (Game.TowerMgr.m_bInHange)
        {
            Game.TowerMgr.m_bInHange = false;
          
            m_btnRefresh.enable = true;
            m_SweepLabel.text			= ExlDataMgr.GetText(GCGameText_bw.GC_Text_2000) ;
        }
        else  
        {
             GameSendMsg.SendTowerSweep(Game.TowerMgr.m_currentTowerInfo.battleId);
             m_HangeTick = 1.5f;
             Game.TowerMgr.m_bInHange = true;
             m_btnRefresh.enable = false ;
             m_btnSweep.enable = false; 
             LockLeftPanel(true);
        }
    }

    /// <summary>
    /// Switches the map window's BoxCollider on or off; a window without one is left alone.
    /// </summary>
    private void LockLeftPanel(bool block)
    {  
        BoxCollider bc = m_DemonMapWnd.gameObject.GetComponent<BoxCollider>();
        if (bc)
        {
            bc.enabled = block;
        }
    }
    void OnLeaveTower()
    {
        // Clearing m_bInit makes the next OnInitMapNode request tower info again.
        Game.TowerMgr.m_bInit = false;
    }
}
