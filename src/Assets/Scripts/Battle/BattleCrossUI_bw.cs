/*
 * Drives the battle-map header: it shows stamina, the ordinary/elite label, an optional activity
 * or points counter and the map background, and it switches the selected copy type. Awake
 * subscribes four handlers to events on the Game singleton and OnDestroy removes them, so stamina,
 * points and egg-entry updates reach the labels while the object lives. Start fills the labels,
 * then JudgeActivityState picks which activity button shows, and LocationInit moves the stamina
 * widgets to make room for it. Mode switches write the shared static
 * BattleUIMain_bw.SelectCopyType and ask _battleUIMain to rebuild. Buying stamina reads the type 4
 * entry of the day-count list for both the price and the VIP limit.
 */
using UnityEngine;
using socket_struct;
using EasyMotion2D;

public class BattleCrossUI_bw : MonoBehaviour
{
    public UILabel mBattleName;
    public UILabel mTili;
    /// <summary>
    /// Rebuilt through CreateBattleUI after each mode switch; when unassigned, a switch only
    /// changes the labels and the static copy type.
    /// </summary>
    public BattleUIMain_bw _battleUIMain;

    public UILabel EliteLab;
    public GameObject BuyTiliBtn;
    public GameObject ActivityBtn;
    public UISprite Tili_icon;
    public UILabel Tili_Value;

    public UILabel ActivityLab;
    public UITexture Acty_icon;
    public UILabel Acty_Value;

    public GameObject IntegralBtn;
    public UILabel IntegralBtnName;

    //战场背景材质
    public UITexture m_BattleMap = null;
    /// <summary>
    /// Resource path of the background texture; set in Start and handed to the material manager.
    /// </summary>
    private string _BattleMapTex = null;

    private static MessageBox.OnOK cv;

    void Awake()
    {
        // Each subscription here has a matching removal in OnDestroy; without it the Game
        // singleton would keep calling into a destroyed component.
        Singleton<Game>.Instance.UpdateStaminaEvt += TiliUpdateHandler_bw;
        Singleton<Game>.Instance.GetActyEnterEggBattle += EnterEgg;
        Singleton<Game>.Instance.MagicPoint += UpdateMagicPoint;
        Singleton<Game>.Instance.BattleActyScore += UpdateActyBattleScore;

    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.UpdateStaminaEvt -= TiliUpdateHandler_bw;
        Singleton<Game>.Instance.GetActyEnterEggBattle -= EnterEgg;
        Singleton<Game>.Instance.MagicPoint -= UpdateMagicPoint;
        Singleton<Game>.Instance.BattleActyScore -= UpdateActyBattleScore;
    }

    void Start()
    {
        // Initial stamina text; later changes arrive through TiliUpdateHandler_bw, which formats
        // it the same way.
        mTili.text = string.Format(CityRoleInfo_bw.STAMINA_FOTMAT, Game.ClientRoleInfo.energy);

        //字符串
        if (BattleUIMain_bw.SelectCopyType == CopyType.OrdinaryCopy)
        {
            // Ordinary shows text 6075 and elite shows 6090, the same pairing NormalAndEliteChange
            // uses; an activity copy matches neither branch and keeps the label's existing text.
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6075);
        }
        else if (BattleUIMain_bw.SelectCopyType == CopyType.EliteCopy)
        {
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6090);
        }
        CheckBuyTiliBtn();

        //活动,特殊地图处理
        JudgeActivityState();
        
        //加载地图材质
        _BattleMapTex = "Textures/UI/SimpleTexture/PvpBgTex";
        // Loads the fixed background path through the material manager and assigns the returned
        // material to m_BattleMap.
        m_BattleMap.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(
                    _BattleMapTex, m_BattleMap, true);
    }

    //刷新魔珠数量
    void UpdateActyBattleScore()
    {
        // Handler for BattleActyScore: shows the points total from the activity manager, the same
        // value IntegralActivityInit shows first.
        Acty_Value.text = Game.MagicalActivityMgr.BattleActyScore.ToString();
    }

    //活动中魔珠数量
    void UpdateMagicPoint()
    {
        // Handler for MagicPoint: reads the role's magic_point, the same value MagicalActivityInit
        // shows first.
        Acty_Value.text = Game.ClientRoleInfo.magic_point.ToString();
    }

    void EnterEgg()
    {
        string sceneName = "GoldEgg";
        // Closes the loading overlay opened by ClickActivityBtn once the reply event fires, then
        // loads the GoldEgg scene asynchronously.
        LittleLoading.Close();
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(sceneName, GameClientStatus_bw.GC_GameCity);

    }
    private void ClickActivityBtn()
    {
        // Records egg type 4 on the egg manager and requests entry for the same type; the overlay
        // opened here is closed by EnterEgg when the reply event arrives.
        Singleton<Game>.Instance.EggMgr.OpenEggType = 4;
        GameSendMsg.GetEnterEgg(4);
        LittleLoading.Open(10, true);
    }

    void Update()
    {
    }

    //判断活动触发方式
    void JudgeActivityState()
    {
        // Hands any pending egg or copy activity to the activity manager before the button layout
        // is chosen.
        if (Game.MagicalActivityMgr.BattleEggActivity != null)
        {
            Game.MagicalActivityMgr.ActivityEggBattle(Game.MagicalActivityMgr.BattleEggActivity);
        }
        if (Game.MagicalActivityMgr.BattlecopyActivity != null)
        {
            Game.MagicalActivityMgr.ActivityCopyBattle(Game.MagicalActivityMgr.BattlecopyActivity);
        }
        // The magical activity takes priority over the points activity, and the points activity
        // also needs IntegralActivityOufLine to be false. Each LocationInit call resets the icon,
        // the value and the stamina positions, so the last call decides the layout: hide-then-show
        // leaves the activity layout, and the else branch leaves the narrow one.
        if (Game.MagicalActivityMgr.MagicalActivityState)
        {
            LocationInit(IntegralBtn, false);
            MagicalActivityInit();
        }
        else if (Game.MagicalActivityMgr.IntegralActivityState && !Game.MagicalActivityMgr.IntegralActivityOufLine)
        {
            LocationInit(ActivityBtn, false);
            IntegralActivityInit();
        }
        else
        {
            LocationInit(IntegralBtn, false);
            LocationInit(ActivityBtn, false);
        }
    }

    //活动按钮控制
    void LocationInit(GameObject obj, bool bol)
    {
        // Uses the activity manager's icon path, falling back to the default activity icon when
        // Resources.Load finds no texture there.
        string tex = Game.MagicalActivityMgr.Acty_icon;
        Texture tex2 = Resources.Load(tex) as Texture;
        if (tex2 == null)
        {
            tex = "Textures/UI/ActivityIcon/Icon_Activity_01";
        }
        if (Acty_icon != null && !string.IsNullOrEmpty(tex))
        {
            Acty_icon.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(tex, Acty_icon, true);
            if (Acty_icon.material != null)
            {
                Acty_icon.depth = 15;
            }
        }
        // The button, icon and value share one visibility flag, so the icon and counter show only
        // while a button does.
        obj.SetActive(bol);
        Acty_icon.gameObject.SetActive(bol);
        Acty_Value.gameObject.SetActive(bol);
        // With no activity button the stamina icon, value and buy button sit at x 120, 133 and
        // -703; with one they shift right by about 124 units to 243, 257 and -579.
        if (bol == false)
        {
            Tili_icon.transform.localPosition = new Vector3(120, -65, 0);
            Tili_Value.transform.localPosition = new Vector3(133, -59, 0);
            BuyTiliBtn.transform.localPosition = new Vector3(-703, -62, 0);
        }
        else
        {
            Tili_icon.transform.localPosition = new Vector3(243, -65, 0);

            Tili_Value.transform.localPosition = new Vector3(257, -59, 0);
            BuyTiliBtn.transform.localPosition = new Vector3(-579, -62, 0);
        }
    }

    //活动途径活动界面加载
    void IntegralActivityInit()
    {
        // Shows the points button with the current BattleActyScore; later changes come through
        // UpdateActyBattleScore.
        IntegralBtnName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9697).ToString();
        Acty_Value.text = Game.MagicalActivityMgr.BattleActyScore.ToString();
        LocationInit(IntegralBtn, true);
    }

    //魔数活动界面加载
    void MagicalActivityInit()
    {
        // Shows the activity button with the role's magic_point; later changes come through
        // UpdateMagicPoint.
        ActivityLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9665).ToString();
        Acty_Value.text = Game.ClientRoleInfo.magic_point.ToString();
        LocationInit(ActivityBtn, true);
    }
    //买体力限制按钮图片显示
    void CheckBuyTiliBtn()
    {
        //vip 数值限制
        if (BuyTiliBtn != null)
        {
            int tili = 0;
            // The day-count entry with type 4 holds the number of stamina purchases; with no such
            // entry the count stays 0.
            foreach (StructDayCount data in Singleton<Game>.Instance._DayCountInfoList)
            {
                if (data.type == 4)
                {
                    tili = data.count;
                    break;
                }
            }
            if (Game.VipMgr.Vip.Sinew > tili)
            {
                UIImageButton btn = BuyTiliBtn.GetComponent<UIImageButton>();
                btn.enabled = true;
            }
            else
            {
                UIImageButton btn = BuyTiliBtn.GetComponent<UIImageButton>();
                btn.enabled = true;
            }
        }
    }
    //活动界面和副本界面的切换按钮
    void IntegralActivityChange()
    {
        // Ordinary and elite both switch to the activity list and reset both labels; leaving the
        // activity list always returns to ordinary, not to whichever type was active before.
        if (BattleUIMain_bw.SelectCopyType == CopyType.OrdinaryCopy || BattleUIMain_bw.SelectCopyType == CopyType.EliteCopy)
        {
            BattleUIMain_bw.SelectCopyType = CopyType.ActivityCopy;
            IntegralBtnName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6090);//副本
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6075);//普通
        }
        else if (BattleUIMain_bw.SelectCopyType == CopyType.ActivityCopy)
        {
            BattleUIMain_bw.SelectCopyType = CopyType.OrdinaryCopy;
            IntegralBtnName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9697);//活动
        }
        
        // Rebuilds the copy list for the new type; the static SelectCopyType is already updated,
        // so the rebuild sees the new value.
        if (_battleUIMain != null)
        {
            _battleUIMain.CreateBattleUI(BattleUIMain_bw.SelectCopyType, false);
        }
    }
    //普通和精英副本切换，刷新界面
    void NormalAndEliteChange()
    {
        // Ordinary and elite swap with each other; from the activity list it goes to elite and
        // restores the points-button text so that button again offers the activity list.
        if (BattleUIMain_bw.SelectCopyType == CopyType.OrdinaryCopy)
        {
            BattleUIMain_bw.SelectCopyType = CopyType.EliteCopy;
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6090);
        }
        else if (BattleUIMain_bw.SelectCopyType == CopyType.EliteCopy)
        {
            BattleUIMain_bw.SelectCopyType = CopyType.OrdinaryCopy;
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6075);
        }
        else if (BattleUIMain_bw.SelectCopyType == CopyType.ActivityCopy)
        {
            BattleUIMain_bw.SelectCopyType = CopyType.EliteCopy;
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6090);
            IntegralBtnName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9697);
        }
        if (_battleUIMain != null)
        {
            _battleUIMain.CreateBattleUI(BattleUIMain_bw.SelectCopyType, false);
        }
    }

    /// <summary>
    /// The long argument from UpdateStaminaEvt is ignored; the text is redrawn from
    /// Game.ClientRoleInfo.
    /// </summary>
    void TiliUpdateHandler_bw(long st)
    {
        SetTili_bw();
    }

    void SetTili_bw()
    {
        // Skips the update when no role info is present, whereas Start reads energy without a
        // check.
        if (Game.ClientRoleInfo != null)
        {
            mTili.text = string.Format(CityRoleInfo_bw.STAMINA_FOTMAT, Game.ClientRoleInfo.energy);
        }
    }

    void BuyTiliHandler_bw()
    {
        MessageBox mesg = new MessageBox();
        // At or above RoleMaxStrength no purchase is offered; only a one-button notice shows.
        if (Game.ClientRoleInfo.energy >= GamePlayerConfig_bw.RoleMaxStrength)
        {
            mesg.ShowSingleBtn(ExlDataMgr.GetText(-25202), gameObject);
            return;
        }
        //次数限制
        int tili = 0;
        foreach (StructDayCount data in Singleton<Game>.Instance._DayCountInfoList)
        {
            if (data.type == 4)
            {
                tili = data.count;
                break;
            }
        }
        // Sinew from the VIP level caps purchases: with Sinew 5 and 5 purchases today, the limit
        // notice shows instead of the offer.
        if (Game.VipMgr.Vip.Sinew > tili)//剩余次数
        {
            // The confirmation shows the price from GetDiamondCost_bw; the purchase request is
            // sent only on accept, and the label refreshes only when UpdateStaminaEvt fires.
            mesg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_313), GetDiamondCost_bw().ToString()), gameObject,
          () =>
          {
              GameSendMsg.StaminaBuy_bw();
              return;
          }, null);
        }
        else
        {
            mesg.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_49), gameObject);
        }
    }

    /// <summary>
    /// Prices the next purchase from today's count. curValue is count+1, so purchases 1–5 cost 20,
    /// 6–20 cost 40, 21–45 cost 80, and 46 onward cost 200; for example, 5 done gives curValue 6
    /// and a price of 40. A curValue of 0 or below, reached only with a negative count, returns 0.
    /// </summary>
    int GetDiamondCost_bw()
    {
        int curValue = 0;
        int tili = 0;
        foreach (StructDayCount data in Singleton<Game>.Instance._DayCountInfoList)
        {
            if (data.type == 4)
            {
                tili = data.count;
                break;
            }
        }
        curValue = tili + 1;
        if (curValue > 0 && curValue <= 5)
        {
            return 20;
        }
        else if (curValue > 5 && curValue <= 20)
        {
            return 40;
        }
        else if (curValue > 20 && curValue <= 45)
        {
            return 80;
        }
        else if (curValue > 45 && curValue <= 80)
        {
            return 200;
        }
        else if (curValue > 80)
        {
            return 200;
        }
        return 0;
    }

}
