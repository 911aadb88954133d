/*
 * Drives the end-of-battle summary panel; SummaryUINew_bw is one caller, instantiating it and
 * calling Open. Open hides the parts that animate in later, then on a win fills the time, combo,
 * kill and difficulty labels and starts the win backdrop tween, and on a loss writes the note and
 * restarts the timer. On a win, Update waits for the award list and m_ShengliEnded, splits the
 * rewards, fills the experience, honour and money labels and starts the number count-up and the
 * chained row tweens, both of which end in AddStart. OnFinalButtonClick, reached by the lose
 * countdown here, tears the panel down and loads the next scene.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class BattleSummaryMgr_bw : MonoBehaviour {

    private const int MaxStarNum = 3;

    /// <summary>
    /// Reward rows that slide in one after another; each row's end handler is set to AddItem, which
    /// starts the next row.
    /// </summary>
    public UITweenPosition[] m_ItemList;
    /// <summary>
    /// Slots for item rewards, filled in order by AddAwardItem; slots past the reward count are
    /// hidden by DisplayAwardItem.
    /// </summary>
    public ItemInfoData_bw[] m_AwardItemList;
    public UISetNameValue m_RoleInfo;
    public UISetNameValue m_Hard;
    public UISetNameValue m_Time;
    public UISetNameValue m_Combo;
    public UISetNameValue m_Kill;
    public UISetNameValue m_Money;
    public UISetNameValue item7;
    public UISetNameValue m_Exploit;

    public UITweenPosition m_WinBack;
    public GameObject m_LostBack;

    public GameObject m_ButtonOk;
    public GameObject m_ButtonReturn;

    public UIAddNumber m_AddNumber;
    public GameObject m_Shengli;
    public GameObject m_Start;
    public UISprite m_SpriteStart;
    public UILabel m_Note;
    public UISprite _numSprite;

    /// <summary>
    /// Star sprite names indexed 0 to 2 by getStartName, so the array needs at least three entries.
    /// </summary>
    public string[] m_StartName;
    /// <summary>
    /// Countdown digit sprites for the lose panel, one per elapsed whole second.
    /// </summary>
    public string[] _numNames;

    private bool m_bWin;
    /// <summary>
    /// Seconds accumulated by Update; only the lose branch of Open resets it to 0.
    /// </summary>
    private float m_fCurrentTime;
    /// <summary>
    /// Star count from Open, used both as the count-up target and to choose the star sprite.
    /// </summary>
    private int m_StarNum;

    /// <summary>
    /// Chooses which threshold pair getStartName compares against: 1 or 3, 2, or any other value.
    /// </summary>
    private int m_BattlePlayType;

    /// <summary>
    /// Both lists are rebuilt by GetRoleAward from the item-type rewards only.
    /// </summary>
    private List<int> m_Items = new List<int>(); // 物品
    private List<StructReward> m_ArrayAwardItem = new List<StructReward>(); //完成奖励

    /// <summary>
    /// Latched to true by OnLevelChanged; when set, OnFinalButtonClick also hides the win backdrop.
    /// </summary>
    private bool m_bLevelUp = false;

    /// <summary>
    /// Gate for the reward reveal in Update; only SuccessEndHandler sets it.
    /// </summary>
    private bool m_ShengliEnded = false;

    /// <summary>
    /// Seconds the lose panel stays before it closes itself through OnFinalButtonClick.
    /// </summary>
    private float m_TotalTime = 10f;

    /// <summary>
    /// False until AddStart first runs; m_Start is shown only on a later AddStart call.
    /// </summary>
    private bool m_Adding = false;

    /// <summary>
    /// Last whole second whose digit sprite was shown in the lose countdown.
    /// </summary>
    private int m_numberIndex = 0;
    /// <summary>
    /// Fetched from _numSprite on first use and reused afterwards.
    /// </summary>
    private UITweenScale m_TweenScale;
	private void Awake()
	{
		// Subscribed for the component's whole lifetime and removed in OnDestroy, so level changes
		// during the summary are recorded.
		Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnLevelChanged;
	}
	
	
	private void OnDestroy()
	{
		Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnLevelChanged;
	}

    private void Start()
    {
        if (item7 != null)
        {
            item7.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        // The timer runs in both branches; the win branch only uses it as a delay before the
        // reveal.
        m_fCurrentTime += Time.deltaTime;
        // The reveal needs a win, a non-null award list and the end flag; since the list is set to
        // null at the end of the block, it runs once per award list.
        if (m_bWin && Game.CurSceneAttrInfo.AwardList != null && m_ShengliEnded)
        {
            // Between 1 and 2 seconds nothing happens; the reveal fires on the first frame at or
            // past 2 seconds on the timer.
            if (m_fCurrentTime < 1f)
            {
                return;
            }
            if (m_fCurrentTime >= 2f)
            {
                string roleInfoWord = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2003);
                string expString = string.Empty;
                string honourString = string.Empty;
                string moneyString = string.Empty;

                long exp = 0;
                long honour = 0;
                long money = 0;
                GetRoleAward(out exp, out honour, out money);//把服务器奖励信息分开拿
                //得到加成所翻的倍数
                int extraExp = (int)GetExtraRoleAward(exp);
                int extraHonour = (int)GetExtraRoleAward(honour);
                int extraMoney = (int)GetExtraRoleAward(money);

                // With a multiplier above 1 each value is shown as base plus green bonus using
                // NGUI colour markup; e.g. exp 300 with BattleAdd 1.5 gives extra 100 and the text
                // "200[00FF00]+(100)".
                if (Game.CurSceneAttrInfo.BattleAdd > 1)
                {
                    expString = (exp - extraExp) + "[00FF00]+(" + extraExp + ")";
                }
                else
                {
                    expString = exp.ToString();
                }
                m_RoleInfo.UpdateNameInfo_bw(roleInfoWord, expString);
                string moneyWord = string.Empty;
                if (Game.CurSceneAttrInfo.BattleAdd > 1)
                {
                    moneyWord = (money - extraMoney) + "[00FF00]+(" + extraMoney + ")";
                }
                else
                {
                    moneyWord = money.ToString();
                }
                if (Game.CurSceneAttrInfo.BattleAdd > 1)
                {
                    honourString = (honour - extraHonour) + "[00FF00]+(" + extraHonour + ")";
                }
                else
                {
                    honourString = honour.ToString();
                }

                if (m_Exploit != null)
                {
                    m_Exploit.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2005), honourString);
                }
                if (m_Money != null)
                {
                    m_Money.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2012).ToString(), moneyWord);
                }

                // Both AddNumber and the row chain end by calling AddStart; the stars appear on
                // the second of those calls.
                AddNumber();  //经验增量显示
                AddAwardItem(); //随机奖励物品显示
                OnAddItem(); //用来执行动画
                // 防止重复读取(特别是在战斗失败以后剩余时间过去读取该数据
                Game.CurSceneAttrInfo.AwardList = null;
            }



        }
        else if (!m_bWin)
        {

            // Floor of the timer gives the whole seconds passed; e.g. at 3.2 s with index 2 the
            // sprite becomes _numNames[3]. Index 0 is never set here, because Floor stays 0 for
            // the first second.
            if (m_numberIndex < Mathf.Floor(m_fCurrentTime))
            {
                m_numberIndex =(int)Mathf.Floor(m_fCurrentTime);
                // Seconds past the end of _numNames leave the last digit in place.
                if (_numNames != null && _numSprite!=null && m_numberIndex < _numNames.Length)
                {
                    _numSprite.spriteName = _numNames[m_numberIndex];
                    if(m_TweenScale == null)
                    {
                        m_TweenScale = _numSprite.GetComponent<UITweenScale>();
                    }
                    if(m_TweenScale != null)
                    {
                        m_TweenScale.StartTweenScale_bw();
                    }
                }

            }
            //时间到
            if (m_fCurrentTime > m_TotalTime)
            {
                // After m_TotalTime seconds the lose panel closes by the same route as the final
                // button.
                OnFinalButtonClick();
                return;
            }
        }

     
    }

    //用来得到额外翻倍的经验
    private long GetExtraRoleAward(long value)
    {
        int extraValue = 0;
        float battleAdd = Game.CurSceneAttrInfo.BattleAdd;
        if (value > 0 && battleAdd > 0)
        {
            // The bonus part is the total minus the total divided by the multiplier, rounded up;
            // e.g. 100 with BattleAdd 2 gives 100 - 50 = 50, and 101 gives 101 - ceil(50.5) = 50.
            // A value of 0 or less, or a multiplier of 0 or less, gives 0.
            extraValue = (int)(value - Mathf.Ceil((value) / battleAdd));
        }
        return extraValue;
    }
								
									
    //得到服务器返回的奖励
    private void GetRoleAward(out long exp, out long honour, out long money)
    {
        exp = 0;
        honour = 0;
        money = 0;

        // With no award list all three outputs stay 0 and the item lists keep their previous
        // contents.
        if (Game.CurSceneAttrInfo.AwardList == null)
        {
            return;
        }
        
        // Cleared before each rebuild so item rewards are not added twice.
        m_Items.Clear();
        m_ArrayAwardItem.Clear();
        
        // Amounts of the same type are summed; reward types not named in the switch are skipped.
        foreach (StructReward d in Game.CurSceneAttrInfo.AwardList)
        {
            
            Encourage_bw type = (Encourage_bw)d.type;
            switch (type)
            {
                case Encourage_bw.Gold:
                    money += d.arg1;
                    break;
                case Encourage_bw.Experience:
                    exp += d.arg1;
                    break;
                case Encourage_bw.Item:
                    // For item rewards arg1 is read as the item prototype id, and arg2, in
                    // AddAwardItem, as the count.
                    m_Items.Add((int)d.arg1);
                    m_ArrayAwardItem.Add(d);
                    break;
                case Encourage_bw.RongYu:
                    honour += d.arg1;
                    break;  
            }
        }
    }


    public void Open(bool bWin, int time, int combo, int kill, int star, List<StructMonsterCount> monster, int battlePlayType)
    {
        // Activates the whole tree first; the following steps then hide the parts that are
        // revealed later.
        gameObject.SetActiveRecursively(true);
        m_bWin = bWin;
        if (m_LostBack != null)
        {
            m_LostBack.SetActiveRecursively(false);
        }
        if (m_WinBack != null)
        {
            m_WinBack.gameObject.SetActiveRecursively(true);
        }
        // All reward rows start hidden; AddItem reveals them one by one.
        if(m_ItemList!=null)
        {
            foreach (UITweenPosition r in m_ItemList)
            {
                if (r != null)
                {
                    r.Visible = false;
                }
            }
        }
        if (m_ButtonOk != null)
        {
            m_ButtonOk.gameObject.SetActiveRecursively(false);
        }
        if (m_ButtonReturn != null)
        {
            m_ButtonReturn.gameObject.SetActiveRecursively(false);
        }
        if (m_AddNumber != null)
        {
            m_AddNumber.gameObject.SetActiveRecursively(false);
        }
        if (m_Shengli != null)
        {
            m_Shengli.gameObject.SetActiveRecursively(false);
        }
        if (m_Start != null)
        {
            m_Start.gameObject.SetActiveRecursively(false);
        }
        if (bWin)
        {
            // When the win backdrop finishes entering, BackEndHandler shows m_Shengli.
            m_WinBack._EnterSceneEndHandler = BackEndHandler;
            m_WinBack.EnterScene();
            if (m_Time != null)
            {
                m_Time.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2009).ToString(), time.ToString());
            }
            if (m_Combo != null)
            {
                m_Combo.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2010).ToString(), combo.ToString());
            }
            if (m_Kill != null)
            {
                m_Kill.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2011).ToString(), kill.ToString());
            }

            if (m_Hard != null)
            {
                // Difficulty levels 1 to 4 each get their own text and colour markup; any other
                // level leaves the label unchanged.
                if (Game.CurSceneAttrInfo.BattleLevel == 1)
                {
                    m_Hard.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2008).ToString(), "[ffffff]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_2025).ToString());
                }
                else  if (Game.CurSceneAttrInfo.BattleLevel == 2)
                {
                    m_Hard.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2008).ToString(), "[00ff00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_2006).ToString());
                }
                else if (Game.CurSceneAttrInfo.BattleLevel == 3)
                {
                    m_Hard.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2008).ToString(), "[f86800]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_2026).ToString());
                }
                else if (Game.CurSceneAttrInfo.BattleLevel == 4)
                {
                    m_Hard.UpdateNameInfo_bw(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2008).ToString(), "[ff00ff]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_2007).ToString());
                }
               
            }
            
            // Kept for the reward reveal in Update and for getStartName.
            m_StarNum = star;
            m_BattlePlayType = battlePlayType;
        }
        else
        {
            // "#name#" in the text is replaced with the player's role name.
            m_Note.text  = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8101).ToString().Replace("#name#", Game.ClientRoleInfo.role_name);
            gameObject.SetActiveRecursively(true);
            // Restarts the timer that drives the lose countdown in Update.
            m_fCurrentTime = 0f;


            Game.GuideMgr.OnPVAILose_bw();
        }
        
    }

    private void BackEndHandler()
    {
        if (m_Shengli != null)
        {
            m_Shengli.SetActiveRecursively(true);
        }
    }

    private void SuccessEndHandler()
    {
        // Lets Update begin the reward reveal.
        m_ShengliEnded = true;
    }

    private void StartEndHandler()
    {
        if (m_ButtonOk != null)
        {
            m_ButtonOk.SetActiveRecursively(true);
        }
    }

    private void AddNumber()
    {
        if (m_AddNumber != null)
        {
            // Counts from the counter's start value up to the star count, then calls AddStart.
            m_AddNumber.Begin(m_StarNum, AddStart);
        }
    }

    /// <summary>
    /// Position in m_ItemList of the next row to animate.
    /// </summary>
    private int m_Index;

    private void OnAddItem()
    {
        // Resets the chain so AddItem starts from the first row.
        m_Index = 0;
        AddItem();
    }

    private void AddItem()
    {
        // Each call animates one row and sets that row's end handler back to AddItem, so rows
        // enter one after another; from the second row on a sound plays. After the last row a
        // final sound plays and AddStart runs. A null row ends the chain, since no handler is set
        // for it.
        if (m_ItemList != null && m_Index >= 0 && m_Index < m_ItemList.Length)
        {
            if (m_Index > 0)
            {
                OnShake();
            }
            UITweenPosition t = m_ItemList[m_Index];
            m_Index++;
            if (t != null)
            {
                t._EnterSceneEndHandler = AddItem;
                t.EnterScene();
                // Hides the unused award slots again each time a row enters.
                DisplayAwardItem();
            }
        }
        else if (m_Index >= m_ItemList.Length)
        {
            OnShake();
            AddStart();
        }
    }

    private void AddAwardItem()
    {
        if (m_ArrayAwardItem != null && m_AwardItemList != null)
        {
            int index = 0;
            foreach (StructReward item in m_ArrayAwardItem)
            {
                // Rewards beyond the number of slots are not shown; the slot index advances only
                // when a slot is filled.
                if (index >= 0 && index < m_AwardItemList.Length)
                {
                    ItemInfoData_bw itemInfo = m_AwardItemList[index];
                    if (itemInfo != null)
                    {
                        itemInfo.gameObject.SetActiveRecursively(true);
                        itemInfo.SetItemProtoInfo_bw((int)item.arg1);
                        itemInfo.SetItemCountNum_bw(item.arg2);
                        index++;
                    }
                }
            }
            DisplayAwardItem();
        }
    }

    void DisplayAwardItem()
    {
        //显示物品奖励信息
        int displayIndex = 0;
        // Slots from the reward count onward are hidden; e.g. 2 rewards and 4 slots hide slots 2
        // and 3.
        if (m_ArrayAwardItem != null)
        {
            displayIndex = m_ArrayAwardItem.Count;
        }
        if (m_AwardItemList != null)
        {
            for (; displayIndex < m_AwardItemList.Length; ++displayIndex)
            {
                m_AwardItemList[displayIndex].gameObject.SetActiveRecursively(false);
            }
        }
    }
    
    void AddStart()
    {
        // The star sprite is set on every call, but m_Start is shown only from the second call on,
        // which after a win is when the later of the count-up and the row chain ends.
        if (m_SpriteStart != null)
        {
            m_SpriteStart.spriteName = getStartName(m_StarNum);
        }

        if (m_Adding && m_Start != null)
        {
            m_Start.SetActiveRecursively(true);
        }

        m_Adding = true;
    }

    private string getStartName(float num)
    {
        // num is the star count. The gold, silver or base sprite comes from a threshold pair in
        // GamePlayerConfig_bw: play types 1 and 3 use the PassScene pair, 2 the KillMonster pair
        // and any other value the RunAway pair. Gold is tested first, so a value meeting both
        // thresholds gets index 2.
        if (m_BattlePlayType == 1 || m_BattlePlayType == 3)
        {
            if (num >= GamePlayerConfig_bw.JudgePassSceneGoldStarTime)
            {
                return m_StartName[2];
            }
            else if (num >= GamePlayerConfig_bw.JudgePassSceneSilverStarTime)
            {
                return m_StartName[1];
            }
            else
            {
                return m_StartName[0];
            }
        }
        else if (m_BattlePlayType == 2)
        {
            if (num >= GamePlayerConfig_bw.JudgeKillMonsterGoldStarTime)
            {
                return m_StartName[2];
            }
            else if (num >= GamePlayerConfig_bw.JudgeKillMonsterSilverStarTime)
            {
                return m_StartName[1];
            }
            else
            {
                return m_StartName[0];
            }
        }
        else
        {
            if (num >= GamePlayerConfig_bw.JudgeRunAwayGoldStarTime)
            {
                return m_StartName[2];
            }
            else if (num >= GamePlayerConfig_bw.JudgeRunAwaySilverStarTime)
            {
                return m_StartName[1];
            }
            else
            {
                return m_StartName[0];
            }
        }
    }

    private void OnShake()
    {
        // The clip is requested through the bundle manager and played in the callback passed to
        // DownLoad.
        List<string> urlList = new List<string>() { "Assets/Resources/Music/ui/sou.wav" };
        Global.Instance.BundleManagerN.DownLoad(urlList, OnShakeCallback, null, false, true);
    }

    private void OnShakeCallback(object userData)
    {
        AudioClip c = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/Music/ui/sou.wav", string.Empty, true, typeof(Object), false) as AudioClip;
        NGUITools.PlaySound(c);
    }
	private void OnLevelChanged(bool bLevelUp)
	{
		// Only a level-up is recorded; a false event never clears an earlier true.
		if (bLevelUp)
		{
		    m_bLevelUp = bLevelUp;
		}
	}

    private void OnFinalButtonClick()
    {
        // 需要通知其他MB做清除操作
        GameObject g = GameObject.Find("BattleMgr");
        if (g != null)
        {
            BattleMgr_bw mgr = g.GetComponent<BattleMgr_bw>();
            if (mgr != null)
            {
                mgr.BattleUIAllDestory_bw();
            }
        }
        if (m_bLevelUp)
        {
            m_WinBack.gameObject.SetActiveRecursively(false);
        }
        gameObject.SetActiveRecursively(false);
        GameObject go = GameObject.Find("QuitDirectBattleButton_bw");
        if (go != null)
        {
            Destroy(go);
        }
        // Unity destroys objects at the end of the frame, so the scene choice and DestroyAll below
        // still run.
        Destroy(gameObject);
        // BattleType 1 loads BattleMultipleUI. Otherwise the checks run in order: the task scene
        // check, the tower manager, the high-active flag (which first sends the pass message), and
        // GameCity when none of them match.
        if (Game.CurSceneAttrInfo.BattleType == 1)
        {
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleMultipleUI", GameClientStatus_bw.GC_PveMulity);
        }
        else
        {

            Singleton<Game>.Instance._PaintingBegin = 2;
            if (Singleton<Game>.Instance.ContainsTaskCurrentBattleScene())
            {
                Singleton<Game>.Instance.LoadSceneLevelAsync_bw("Painting", GameClientStatus_bw.GC_Painting);
            }
		    else if (Game.TowerMgr.m_bInit)
		    {
		        Game.TowerMgr.LoadTowerUI();
            }
            else if (Game.IsFromHighActiveUI)
            {
                GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, 0, 0, 0, null, 0,0,0);
                Singleton<Game>.Instance.LoadSceneLevelAsync_bw("HighActiveUI", GameClientStatus_bw.GC_HighActive);
            }
		    else
		    {
			    Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
			}
        }
        
        DestroyAll();
    }

    private void DestroyAll()
    {
        // Clears both arrays so the panel no longer holds the row and slot components, then
        // destroys the object.
        if (m_ItemList != null)
        {
            for (int index = 0; index < m_ItemList.Length; ++index)
            {
                m_ItemList[index] = null;
            }
            m_ItemList = null;
        }

        if (m_AwardItemList != null)
        {
            for (int index = 0; index < m_AwardItemList.Length; ++index)
            {
                m_AwardItemList[index] = null;
            }
            m_AwardItemList = null;
        }

        Object.Destroy(gameObject);
    }

}
