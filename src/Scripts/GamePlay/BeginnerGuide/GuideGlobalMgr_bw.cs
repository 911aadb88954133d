/*
 * Connects the beginner guide manager to the city hall scene. Awake subscribes handlers to
 * Game.GuideMgr events, and those handlers pass guide popups on to the button-click and NPC-dialog
 * components; OnDestroy removes the handlers. The public methods let guide steps open town
 * buttons, the discussion center or a battle by switching scene objects on, sending them messages
 * and switching them off. Update ticks the guide and revenge managers every frame.
 */
using UnityEngine;

public class GuideGlobalMgr_bw : MonoBehaviour {

    // NPC图片和文本
    public GuideNpcDialog_bw _GuideNpcDialog;
    // 引导按钮点击
    public GuideClick_bw _GuideBtnClick;
    // 讨论中心
    public GameObject _DiscussCenter;
    // 右下城镇十字架按钮
    public MainCrossBtnMgr_bw _HorizontalCrossBtn;
    // 左下城镇十字架按钮
    public MainCrossBtnMgr_bw _VerticalCrossBtn;
    // 右上城镇按钮
    public SimpleBtnMgr_bw _HorizontalSimpleBtn;

    /// <summary>
    /// Both objects are switched on only around the message sent to them and switched off right
    /// after.
    /// </summary>
    public GameObject _GHDiscuss;
    public GameObject _GHOut;

    [DisableEdit]
    public GameObject _Battle;

    // NPC对话框
    public NPCDialogMgr_bw _NPCDialog;

    // 底部垂直十字按钮
    private void OpenBottomVertical(string strBtn)
    {
        // The reference stays null if OnEnable found no CityHallMgr_bw, so the lookup is tried
        // again here; if that also fails, the request is dropped.
        if (_VerticalCrossBtn == null)
        {
            TryGetGameHallMgr_bw();
        }
        if (_VerticalCrossBtn != null)
        {
            _VerticalCrossBtn.OnGuideOpen(strBtn);
        }
    }

    //讨论中心
    public void OpenDiscussCenter(int npcId)
    {
        //第一步：检查城镇UI是否初始化成功
        if (_DiscussCenter == null)
        {
            return;
        }

        //第二步：检查城镇讨论中心是否显示
        if (_DiscussCenter.active)
        {
            _NPCDialog.OnShowDialog_bw(npcId);
        }else
        {
            _GHDiscuss.active = true;
        }

        // In both cases npcId goes to OnClickWithData on _GHDiscuss, which is then switched off
        // even if it was on before.
        _GHDiscuss.SendMessage("OnClickWithData", npcId);

        _GHDiscuss.active = false;
    }

    // 右上城镇按钮
    private void OpenTopRightHorizontal(string strBtn)
    {
        if (_HorizontalSimpleBtn == null)
        {
            TryGetGameHallMgr_bw();
        }
        if (_HorizontalSimpleBtn != null)
        {
            _HorizontalSimpleBtn.OnGuideOpen(strBtn);
        }
    }

    // 底部水平十字按钮
    private void OpenBottomHorizontal(string strBtn)
    {       
        if (_HorizontalCrossBtn == null)
        {
            TryGetGameHallMgr_bw();
        }        
        if (_HorizontalCrossBtn != null)
        {
            _HorizontalCrossBtn.OnGuideOpen(strBtn);
        }
    }

    /// <summary>
    /// Searches this object and its children for CityHallMgr_bw and copies its three button
    /// managers; if none is found, the fields keep their old values.
    /// </summary>
    private void TryGetGameHallMgr_bw()
    {
        CityHallMgr_bw gameHallMgr = base.gameObject.GetComponentInChildren<CityHallMgr_bw>();
        if (gameHallMgr != null)
        {
            _HorizontalCrossBtn = gameHallMgr._BottomH;
            _VerticalCrossBtn = gameHallMgr._BottomV;
            _HorizontalSimpleBtn = gameHallMgr._RightTopH;
        }
    }

    // 打开战斗
    public void EnterBattle_bw(int sceneId)
    {
        if (_GHOut == null)
        {
            return;
        }

        // The guide copy and type are written before the click is simulated, so they are already
        // set when OnClick runs on _GHOut.
        Game.BattleSysMgr.GuideCopy = sceneId;
        Game.BattleSysMgr.GuideType = CopyGuideType.Mission;

        _GHOut.active = true;

        _GHOut.SendMessage("OnClick");

        _GHOut.active = false;
    }

    private void OnDestroy()
    {
        // Removes every handler Awake may add; removing a handler that Awake skipped has no
        // effect.
        Game.GuideMgr.ShowBeginnerGuideTex -= Open_bw;
        Game.GuideMgr.ShowBeginnerGuidePVPTex -= OpenPVPMainUI_bw;
        Game.GuideMgr.BeginnerGuideStepOver -= OnGuideSectionOver_bw;
        Game.GuideMgr.ShowBeginnerGuideDialog -= OnShow_bw;
        Game.GuideMgr.ShowBeginnerGuideDialog -= Open_bw; 
    }

    // 引导按钮点击
    private void Open_bw(GuidePopUp_bw pop)
    {
        _GuideBtnClick.Open_bw(pop);
    }

    private void OpenPVPMainUI_bw(GuidePopUp_bw pop)
    {
        _GuideBtnClick.OpenPVPMainUI_bw(pop);
    }

    private void OnGuideSectionOver_bw()
    {
        _GuideBtnClick.OnGuideSectionOver_bw();
    }

    // 引导NPC
    private void OnShow_bw(GuidePopUp_bw po)
    {
        _GuideNpcDialog.OnShow_bw(po);
    }

    /// <summary>
    /// The guide and revenge managers advance only while this component is enabled and active.
    /// </summary>
    private void Update()
    {
        Game.GuideMgr.Update();
        Game.PVAIRevengeMgr.Update();
    }

    private void OnEnable()
    {
        // Same lookup as TryGetGameHallMgr_bw, redone on each enable.
        CityHallMgr_bw gameHallMgr = base.gameObject.GetComponentInChildren<CityHallMgr_bw>();
        if (gameHallMgr != null)
        {
            _HorizontalCrossBtn = gameHallMgr._BottomH;
            _VerticalCrossBtn = gameHallMgr._BottomV;
            _HorizontalSimpleBtn = gameHallMgr._RightTopH;
        }
    }
    
    
    private void Start()
    {
        Game.GuideMgr.InitOpenedButton();
    }

    private void Awake()
    {
        if (_GuideBtnClick != null)
        {
            Game.GuideMgr.ShowBeginnerGuideTex += Open_bw;
            Game.GuideMgr.ShowBeginnerGuidePVPTex += OpenPVPMainUI_bw;
            Game.GuideMgr.BeginnerGuideStepOver += OnGuideSectionOver_bw;
        }

        if (_GuideNpcDialog != null)
        {
            Game.GuideMgr.ShowBeginnerGuideDialog += OnShow_bw;
            // One dialog event drives both the NPC dialog and the guide button click, in
            // subscription order.
            Game.GuideMgr.ShowBeginnerGuideDialog += Open_bw;
        }
    }
}
