/*
 * Shows two resource exchanges side by side with uses left, cost and gain, sends the chosen
 * exchange to the server and plays back the results. OnEnable hooks the money and stone result
 * events on the shared Game instance and calls SetAlchemyUI, which rebuilds every figure from
 * Game's day counters, the role-level data row and the batch flag. Clicks send the use count
 * SetAlchemyUI last stored. Each result event rebuilds the panel, then shows every entry of the
 * result list in turn: a gain tip, plus a two-stage scale tween for a crit, or a half-second wait
 * run by Update otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class GoldenAppleTree : MonoBehaviour 
{
    public Gold m_DymondToMoney;
    public Gold m_Money;
    public UILabel m_D2MNum;
    public Gold m_MoneyToStone;
    public Gold m_Stone;
    public UILabel m_M2SNum;
    public UICheckbox m_CB;
    public UILabel m_Title;
    public UILabel m_WantShake;
    public GameObject m_Info;
    public UILabel m_VIPTishi;
	
	public GameObject m_EarnTiShi;
	
	public GameObject m_Baoji;
    public GameObject m_Effect;
    public UIButtonText m_GetMoney;
    public UIButtonText m_GetStone;
    public UILabel m_LeftNeed;
    public UILabel m_LeftGet;
    public UILabel m_RightNeed;
    public UILabel m_RightGet;
    public UISprite m_CritNum;
	
	
    /// <summary>
    /// Batch mode: when true SetAlchemyUI prices up to 10 uses per exchange instead of 1; it is
    /// changed only through OnActivate.
    /// </summary>
    private bool m_ChangeAll = false;
    /// <summary>
    /// Use counts sent by the next money or stone click; written only by SetAlchemyUI, so they keep
    /// their old values whenever it returns early.
    /// </summary>
    private int maxD2Mnum = 0;
    private int maxM2SNum = 0;
    private bool m_PlayEffect = false;
    /// <summary>
    /// Seconds left before Update advances to the next result entry; DisplayBaoji sets it to 0.5
    /// for an entry without a crit, and 0 or less means no wait is running.
    /// </summary>
    private double m_LastTime = 0;
    /// <summary>
    /// Index of the critInfoList entry on show; reset to 0 by each result event and moved on by
    /// BaojiFinalEndHandler.
    /// </summary>
    private int m_EffectNum = 0;
	private int D2Mcount = 0;
	private int D2Mearn = 0;
	private int M2Scount = 0;
	private int M2Searn = 0;
	
    /// <summary>
    /// Remembers the last exchange clicked so OnMessageBoxClickOK can send the same one again.
    /// </summary>
    private bool m_D2M = true;
    /// <summary>
    /// Picks which gain text DisplayBaoji uses: true for a money result, false for a stone result.
    /// </summary>
    private bool m_GainMoney = true;
    private List<StructApple> critInfoList = new List<StructApple>();
    private static readonly int MaxCount = 200;

    void OnEnable()
    {
        // Removing before adding keeps a single subscription, since OnEnable runs on every enable
        // while OnDestroy removes only once.
        Singleton<Game>.Instance.AlchemyMoneyEvt -= AlchemyMoneyDelegate;
        Singleton<Game>.Instance.AlchemyStoneEvt -= AlchemyStoneDelegate;
        Singleton<Game>.Instance.AlchemyMoneyEvt += AlchemyMoneyDelegate;
        Singleton<Game>.Instance.AlchemyStoneEvt += AlchemyStoneDelegate;

		if(m_Baoji != null) m_Baoji.gameObject.SetActiveRecursively(false);
        m_VIPTishi.gameObject.SetActiveRecursively(false);
        UISpriteAnimation anim = m_Effect.GetComponentInChildren<UISpriteAnimation>();
        anim.m_IsPlayEndDestory = false;
        m_Effect.SetActiveRecursively(false);
		// The batch checkbox and its label appear only when the VIP manager allows buying ten; the
		// check sprite is synced to the current batch flag.
		m_CB.gameObject.SetActiveRecursively(Game.VipMgr.CanBuyTen());
		((UICheckbox)m_CB.gameObject.GetComponent<UICheckbox>()).checkSprite.gameObject.SetActiveRecursively(m_ChangeAll);
		m_WantShake.gameObject.SetActiveRecursively(Game.VipMgr.CanBuyTen());

        m_Title.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3100);
        m_WantShake.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3101);
        m_LeftNeed.text = m_RightNeed.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3104);
        m_LeftGet.text = m_RightGet.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3105);

		SetAlchemyUI();
      
    }

    void OnDestroy()
    {
		Singleton<Game>.Instance.AlchemyMoneyEvt -= AlchemyMoneyDelegate;
        Singleton<Game>.Instance.AlchemyStoneEvt -= AlchemyStoneDelegate;
    }

    // Update is called once per frame
    void Update()
    {
        // Countdown for entries without a crit: once it drops to zero or below, the same handler a
        // finished crit tween calls moves on to the next entry.
        if (m_LastTime > 0)
        {
            m_LastTime -= Time.deltaTime;
            if (m_LastTime <= 0)
            {
                BaojiFinalEndHandler();
            }
        }
    }

    void SetAlchemyUI()
    {
        // Skips all refresh work while the panel is inactive; the result handlers stay subscribed
        // until destroy, so they may still call this then.
        if (gameObject == null || gameObject.active == false)
        {
            return;
        }

        int curMoneyAlCount = Singleton<Game>.Instance.CurAppleTreeMoneyDayCount;
        int maxAlchemyCount = Singleton<Game>.Instance.MaxAppleTreeDayCount;

        // While free uses remain, the button shows the free text and the label counts free uses;
        // otherwise it shows paid uses left, max minus used clipped at 0 (max 20, used 23 shows
        // 0).
        if (Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount > 0)
        {
            m_GetMoney.SetText( ExlDataMgr.GetText(GCGameText_bw.GC_Text_3111));
            m_D2MNum.text = Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount.ToString();
        }
        else
        {
            m_GetMoney.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3102));
            m_D2MNum.text = (maxAlchemyCount - curMoneyAlCount) > 0 ? (maxAlchemyCount - curMoneyAlCount).ToString() : "0";
        }

        int curStoneAlCount = Singleton<Game>.Instance.CurAppleTreeExploitDayCount;
        maxAlchemyCount = Singleton<Game>.Instance.MaxAppleTreeDayCount;

        if (Singleton<Game>.Instance.CurAppleTreeFreeExploitCount > 0)
        {
            m_GetStone.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3111));
            m_M2SNum.text = Singleton<Game>.Instance.CurAppleTreeFreeExploitCount.ToString();
        }
        else
        {
            m_GetStone.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3103));
            m_M2SNum.text = (maxAlchemyCount - curStoneAlCount) > 0 ? (maxAlchemyCount - curStoneAlCount).ToString() : "0";
        }

        // 允许使用的次数已经小于等于0
        if ((maxAlchemyCount - curMoneyAlCount) <= 0 && (maxAlchemyCount - curStoneAlCount) <= 0)
        {
            m_VIPTishi.gameObject.SetActiveRecursively(true);
            m_VIPTishi.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3106);
            m_Info.gameObject.SetActiveRecursively(false);
            return;
        }
        else
        {
            m_VIPTishi.gameObject.SetActiveRecursively(false);
            m_Info.gameObject.SetActiveRecursively(true);
			
            
        }

		
        
		// Cost is summed into D2Mcount and gain into D2Mearn, both restarting from zero on every
		// refresh.
		D2Mcount = 0;
		D2Mearn = 0;
        if (m_ChangeAll == true)
        {
            // Batch size is max plus free minus used, capped at 10; with max 20, free 0 and used 2
            // that is 18, so 10 uses are priced, and a result of zero or less runs no passes.
            maxD2Mnum = ((maxAlchemyCount + Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount - curMoneyAlCount) > 10) ? 10 : (maxAlchemyCount + Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount - curMoneyAlCount);
            for (int i = 0; i < maxD2Mnum; i++)
            {
				// The tier index counts uses past the free ones, so free uses fall below zero and
				// cost nothing; as curMoneyAlCount grows each pass, used 0 with free 3 gives ids
				// -3, -2, -1, 0, and only the fourth use is charged.
				int id = curMoneyAlCount - Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount;
                // Cost tiers by index: 2, 4, 6, 8, 10 for the first five, then 10 up to 49, 20 up
                // to 99, 40 up to 149, 100 up to 199 and 200 beyond; used 2, free 0 and ten uses
                // price ids 2 to 11 as 6+8+10 plus seven times 10, giving 94.
                if (id >= 0 && id < 5)
                {
                    D2Mcount += ((id + 1) * 2) > MaxCount ? MaxCount : ((id + 1) * 2);
                }
                else if (id >= 5 && id < 50)
                {
                    D2Mcount += 10;
                }
                else if (id >= 50 && id < 100)
                {
                    D2Mcount += 20;
                }
                else if (id >= 100 && id < 150)
                {
                    D2Mcount += 40;
                }
                else if (id >= 150 && id < 200)
                {
                    D2Mcount += 100;
                }
                else if (id >= 200)
                {
                    D2Mcount += 200;
                }
                else
                { }

				// Gain per use is the money field of the data row indexed by role level, so a
				// batch gains that value times the number of uses.
				ExlRow_bw row = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
                D2Mearn += (int)row.GetRowField(ExlField_Apple.GetMoney);
				
                // Only the local copy of the used count advances, so the next pass prices the
                // following tier while Game's counter stays unchanged.
                curMoneyAlCount++;
                
            }
        }
        else
        {
            // Single mode prices just the next use with the same tier table and one row's gain.
            maxD2Mnum = 1;

            int id = curMoneyAlCount - Singleton<Game>.Instance.CurAppleTreeFreeMoneyCount;

            if (id >= 0 && id < 5)
            {
                D2Mcount = ((id + 1) * 2) > MaxCount ? MaxCount : ((id + 1) * 2);
            }
            else if (id >= 5 && id < 50)
            {
                D2Mcount += 10;
            }
            else if (id >= 50 && id < 100)
            {
                D2Mcount += 20;
            }
            else if (id >= 100 && id < 150)
            {
                D2Mcount += 40;
            }
            else if (id >= 150 && id < 200)
            {
                D2Mcount += 100;
            }
            else if (id >= 200)
            {
                D2Mcount += 200;
            }
            else
            { }

			ExlRow_bw row = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
			D2Mearn = (int)row.GetRowField(ExlField_Apple.GetMoney);
        }
		
        m_DymondToMoney.Money = D2Mcount;
		m_Money.Money = D2Mearn;
		
		M2Scount =0;
		M2Searn =0;
        // The stone exchange repeats the money pricing with the exploit counters and the feats
        // field of the same row.
        if (m_ChangeAll == true)
        {
            maxM2SNum = ((maxAlchemyCount + Singleton<Game>.Instance.CurAppleTreeFreeExploitCount - curStoneAlCount) > 10) ? 10 : (maxAlchemyCount + Singleton<Game>.Instance.CurAppleTreeFreeExploitCount - curStoneAlCount);
            for (int i = 0; i < maxM2SNum; i++)
            {
				int id= curStoneAlCount - Singleton<Game>.Instance.CurAppleTreeFreeExploitCount;
                if (id >= 0 && id < 5)
                {
                    M2Scount += ((id + 1) * 2) > MaxCount ? MaxCount : ((id + 1) * 2);
                }
                else if (id >= 5 && id < 50)
                {
                    M2Scount += 10;
                }
                else if (id >= 50 && id < 100)
                {
                    M2Scount += 20;
                }
                else if (id >= 100 && id < 150)
                {
                    M2Scount += 40;
                }
                else if (id >= 150 && id < 200)
                {
                    M2Scount += 100;
                }
                else if (id >= 200)
                {
                    M2Scount += 200;
                }
                else
                { }
				
				ExlRow_bw row = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
                M2Searn += (int)row.GetRowField(ExlField_Apple.GetFeats);
					
                curStoneAlCount++;
            }
        }
        else
        {
            maxM2SNum = 1;
            int id = curStoneAlCount - Singleton<Game>.Instance.CurAppleTreeFreeExploitCount;
            if (id >= 0 && id < 5)
            {
                M2Scount = ((id + 1) * 2) > MaxCount ? MaxCount : ((id + 1) * 2);
            }
            else if (id >= 5 && id < 50)
            {
                M2Scount += 10;
            }
            else if (id >= 50 && id < 100)
            {
                M2Scount += 20;
            }
            else if (id >= 100 && id < 150)
            {
                M2Scount += 40;
            }
            else if (id >= 150 && id < 200)
            {
                M2Scount += 100;
            }
            else if (id >= 200)
            {
                M2Scount += 200;
            }
            else
            {
				// In single mode a negative id, meaning a free use, sets the stone cost to 0.
				M2Scount = 0;
			}

			ExlRow_bw row = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
			M2Searn = (int)row.GetRowField(ExlField_Apple.GetFeats);
        }

        m_MoneyToStone.Money = M2Scount;
        m_Stone.Money = M2Searn;
    }

    /// <summary>
    /// Sends the stored batch size for money and records the same count with the VIP manager; the
    /// outcome comes back through AlchemyMoneyEvt.
    /// </summary>
    void OnClickD2M()
    {
        m_D2M = true;

        GameSendMsg.AppleTreeAlchemyMoney_bw(maxD2Mnum);

        Game.VipMgr.AddBuyAlchemyNum(maxD2Mnum);
    }

    void OnClickM2S()
    {   
        m_D2M = false;
        GameSendMsg.AppleTreeAlchemyStone_bw(maxM2SNum);
        Game.VipMgr.AddBuyAlchemyNum(maxM2SNum);
    }

    /// <summary>
    /// Confirming a message box resends whichever exchange was clicked last, with the use count
    /// stored right now.
    /// </summary>
    void OnMessageBoxClickOK()
    {        
        if (m_D2M == true)
        {
            GameSendMsg.AppleTreeAlchemyMoney_bw(maxD2Mnum);

            Game.VipMgr.AddBuyAlchemyNum(maxD2Mnum);
        }
        else
        {
            GameSendMsg.AppleTreeAlchemyStone_bw(maxM2SNum);
            Game.VipMgr.AddBuyAlchemyNum(maxM2SNum);
        }
    }

    /// <summary>
    /// Ignores a repeat of the current state; otherwise stores the flag, syncs the check sprite and
    /// reprices both exchanges for the new batch size.
    /// </summary>
    void OnActivate(bool changeAll)
    {
        if (m_ChangeAll == changeAll)
        {
            return;
        }
        m_ChangeAll = changeAll;
        ((UICheckbox)m_CB.gameObject.GetComponent<UICheckbox>()).checkSprite.gameObject.SetActiveRecursively(m_ChangeAll);
        SetAlchemyUI();
    }

    /// <summary>
    /// Rebuilds the panel from Game's counters, then plays the result list from its first entry
    /// with the money text.
    /// </summary>
    void AlchemyMoneyDelegate(int money, List<StructApple> critInfo)
    {
        SetAlchemyUI();
        // 设置信息
        m_GainMoney = true;
        critInfoList = critInfo;
        m_EffectNum = 0;
        DisplayBaoji();
    }

    void AlchemyStoneDelegate(int money, List<StructApple> critInfo)
    {
        SetAlchemyUI();
        m_GainMoney = false;
        critInfoList = critInfo;
        m_EffectNum = 0;
        DisplayBaoji();
    }

    /// <summary>
    /// Shows entry m_EffectNum of critInfoList, so the list must hold at least that many entries;
    /// an empty list throws on the index.
    /// </summary>
    void DisplayBaoji()
    {
		
        StructApple apple = critInfoList[m_EffectNum];
		if(m_GainMoney) TextTip.Add("PrefabN/UI/TextTip",m_EarnTiShi.gameObject,string.Format("[ffff00]{0:s}[-]  [00ff00]+{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_2004), apple.gain_value), Color.white, new Vector3(0, 40, 0));
		else TextTip.Add("PrefabN/UI/TextTip",m_EarnTiShi.gameObject,string.Format("[ffff00]{0:s}[-]  [00ff00]+{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_2005), apple.gain_value), Color.white, new Vector3(0, 40, 0));
		
        // A crit above 1 picks the sprite by name, crit 3 giving "cheng3", and starts the scale
        // tween; a crit of 1 or less hides the crit display and arms the 0.5 second wait for
        // Update.
        if (apple.crit_value > 1)
        {
            m_CritNum.spriteName = "cheng"+ apple.crit_value.ToString();
            m_Effect.SetActiveRecursively(true);
            m_Baoji.gameObject.SetActiveRecursively(true);
            m_PlayEffect = true;
        }
        else
        {
            //继续显示下一个
            m_Baoji.gameObject.SetActiveRecursively(false);
            m_PlayEffect = false;
            m_LastTime = 0.5f;
            return;
        }

        // Stage one scales from 3 down to 0.5 over 0.25 seconds with ease-in, then calls
        // BaojiEndHandler by name on this object.
        TweenScale tween = TweenScale.Begin(m_Baoji, 0.25f, Vector3.one);
        tween.method = UITweener.Method.EaseIn;
        tween.eventReceiver = gameObject;
        tween.callWhenFinished = "BaojiEndHandler";

        tween.from = new Vector3(3, 3, 1);
        tween.to = new Vector3(0.5f, 0.5f, 0.5f);
    }

    /// <summary>
    /// Stage two eases out toward 0.75 in 0.25 seconds, then calls BaojiFinalEndHandler.
    /// </summary>
    void BaojiEndHandler()
    {
        TweenScale tween = TweenScale.Begin(m_Baoji, 0.25f, Vector3.one);
        tween.method = UITweener.Method.EaseOut;
        tween.eventReceiver = gameObject;
        tween.callWhenFinished = "BaojiFinalEndHandler";

        tween.to = new Vector3(0.75f, 0.75f, 1f);
    }

    /// <summary>
    /// Moves to the next result entry, or hides the crit display once every entry has been shown.
    /// </summary>
    void BaojiFinalEndHandler()
    {
        m_EffectNum++;
        if (m_EffectNum < critInfoList.Count)
        {
            DisplayBaoji();
        }
        else
        {
            m_Baoji.gameObject.SetActiveRecursively(false);
            m_PlayEffect = false;
        }
    }
}
