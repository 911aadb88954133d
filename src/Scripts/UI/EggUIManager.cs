/*
 * Runs the egg-smashing screen. Start lays out the cost icons for the mode stored in
 * EggMgr.OpenEggType, restores already smashed eggs and fills the reward grid. A smash request is
 * sent with the indices of unsmashed eggs. The server reply arrives through GetEggRewardEvt and is
 * handled in two stages. The list overload stores the reply and plays an effect. Half a second
 * later, Update calls the parameterless overload, which fills the eggs, shows multipliers and an
 * award message, and refreshes balances. RefreshEggListEvt and RefreshEggTimesEvt both clear the
 * board back to unsmashed eggs.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class EggUIManager : MonoBehaviour {

    /// <summary>
    /// GetAwardStr compares these values with the item's GetItemFunc_bw result to pick the label
    /// text; an item whose value is not listed gets no award text.
    /// </summary>
    public enum EggItemType
    {
        Level = 1501,
        Gold = 1502,
        GongXun = 1503,
        Stone = 1508,
        Tili = 1509,
        Ticket = 1511,
        honor = 1512,
        FriendShip=1800,

    }

    /// <summary>
    /// Set to 1 by SmashAllEgg, together with clearing _durTime.
    /// </summary>
    public int _smashIndex = -1;

    public UILabel _allKickTxt;
    public UILabel _title;
    public UILabel _explainTitle;
    public UILabel _explainInfo;
    public UILabel _explainUITitle;
    public UILabel _explainCloseTxt;
    public UILabel _explainUIInfoTxt;

    public Gold _dymond;
    public Gold _ticket;
    public Gold _Gold;
    public Gold _ActivityGold;

    public EggButton[] _EggArray;

    private float _durTime = 0;
    private float TICK_TIME = 1f;

    public GameObject _EncourageGrid;
    public GameObject _eggEncourageItem;
    public GameObject _ExplainUI;

    public GameObject _multiAwardImgUI;

    private GameObject _nextMultiPrefab;
    public string _eggXPrefab = "PrefabN/UI/GoldEgg/eggX3Prefab";
    public string _eggNextPrefab = "PrefabN/UI/GoldEgg/eggNextEncourageNum";
    /// <summary>
    /// Timer for the delayed reveal: -1 means idle, and any value of 0 or more means a server reply
    /// is waiting to be shown.
    /// </summary>
    public float _startShowItemTime = -1f;
    public GameObject m_Effect;
    public GameObject _animation;

    private List<int> _itemList = new List<int>();
    private List<GameObject> _multiPrefabList = new List<GameObject>();

    /// <summary>
    /// Server reply kept between the two OnGetEncourageFromServer overloads, because the reveal
    /// runs later from Update.
    /// </summary>
    private List<StructEggItemCount> _itemCounts;
    private int _nextMultiNum;

    private string _friend = "T_friendcoin";
    private string _crystal = "crystal";
    private string _certificate = "certificate";
    private string _activityIcon = "dizuo_1";
    public bool _bInWaitDataFromServer = false;

    public UISprite _Goldcoin;       

    public UITexture _Texcoin;     

    public UISprite _silverCoin; 
 
    public UITexture _silverTexcoin; 

    public UILabel _goldPrice; 

    public UILabel _silverPrice;

    public GameObject[] _ButtonUI; 
 
	void Start () {

        if (_multiAwardImgUI != null)
        {
            _multiAwardImgUI.transform.localScale = Vector3.zero;
            _multiAwardImgUI.SetActive(false);
         }

        _ExplainUI.SetActive(false);

        _explainTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9512);
        _explainInfo.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9513);
        _allKickTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9511);
        _explainCloseTxt.text = ExlDataMgr.GetText(9379);

        // Order matters: InitEggButton must mark the restored eggs as smashed before
        // hasSmashAllEgg reads their _bSmashed flags.
        SetCostType();

        RefreshDymondAndTicket();
        InitEggButton();
        SetEncourageItemList();

        if (hasSmashAllEgg())
        {
            _allKickTxt.text = ExlDataMgr.GetText(9108);
        }

        ShowNextMulti(Singleton<Game>.Instance.EggMgr.GetNextTimes());
 	}

    void OnEnable()
    {
        // Each subscription is paired with the removal in OnDisable, so a hidden panel stops
        // reacting to egg events.
        Singleton<Game>.Instance.GetEggRewardEvt += OnGetEncourageFromServer;
        Singleton<Game>.Instance.RefreshEggTimesEvt += RefreshNextMulti;
        Singleton<Game>.Instance.RefreshEggListEvt += ResetEggButton;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.GetEggRewardEvt -= OnGetEncourageFromServer;
        Singleton<Game>.Instance.RefreshEggTimesEvt -= RefreshNextMulti;
        Singleton<Game>.Instance.RefreshEggListEvt -= ResetEggButton;
    }

    /// <summary>
    /// True shows the texture coin icons and hides the sprite ones; false does the opposite.
    /// </summary>
    void TexCoinTorN(bool bol)
    {
        _Texcoin.gameObject.SetActive(bol);
        _silverTexcoin.gameObject.SetActive(bol);

        _Goldcoin.gameObject.SetActive(!bol);
        _silverCoin.gameObject.SetActive(!bol);

    }
 
    void SetCostType()
    {
        // Every button is re-enabled first, so each case only has to hide what its mode does not
        // use; a type outside 1 to 4 leaves all of them visible.
        for (int i = 0; i < _ButtonUI.Length;i++)
        {
            _ButtonUI[i].SetActive(true);
        }

        // OpenEggType is set by the MagiceggUI click handlers: 1 friend, 2 gift, 3 crystal, 4
        // activity.
        int type = Singleton<Game>.Instance.EggMgr.OpenEggType;
        switch (type)
        {
            case 1:
                {
                    TexCoinTorN(false); ;

                    _ButtonUI[3].SetActive(false);
                    
                    _Goldcoin.spriteName = _friend;
                    _Goldcoin.transform.localScale = new Vector3(24, 27, 1);

                    _silverCoin.spriteName = _friend;
                    _silverCoin.transform.localScale = new Vector3(24, 27, 1);
                    
                    break;
                }
            case 3:
                {
                    TexCoinTorN(false);
                    _ButtonUI[3].SetActive(false); 
                    
                    _Goldcoin.spriteName = _crystal;
                    _Goldcoin.transform.localScale = new Vector3(35, 35, 1);

                    _silverCoin.spriteName = _crystal;
                    _silverCoin.transform.localScale = new Vector3(35, 35, 1);
                    
                    break;
                }
            case 2:
                {                     
                    TexCoinTorN(false); 
                    _ButtonUI[3].SetActive(false);
                    
                    _Goldcoin.spriteName = _certificate;
                    _Goldcoin.transform.localScale = new Vector3(35, 35, 1);
                    _silverCoin.spriteName = _certificate;
                    _silverCoin.transform.localScale = new Vector3(35, 35, 1);
                    
                    break;
                }
            // The activity mode uses textures instead of sprites and keeps only buttons 3 and 4,
            // which also show the activity icon.
            case 4:
                {
                     TexCoinTorN(true);

                     for (int i = 0; i < _ButtonUI.Length; i++)
                     {
                         _ButtonUI[i].SetActive(false);
                     }

                    _ButtonUI[3].SetActive(true);
                    _ButtonUI[4].SetActive(true);

                    _activityIcon = Singleton<Game>.Instance.EggMgr._eggInfo.icon;  

                    // The icon name comes from the egg info; if no texture with that name loads,
                    // the path falls back to Icon_Activity_01.
                    string str = "Textures/UI/ActivityIcon/" + _activityIcon;
                    Texture magictexture = Resources.Load(str) as Texture;
                    if (magictexture == null)
                    {
                        str = "Textures/UI/ActivityIcon/Icon_Activity_01";
                    }

                    UITexture uitmagic = _ButtonUI[4].GetComponent<UITexture>();

                    if (_Texcoin != null && !string.IsNullOrEmpty(str))
                    {
                        _Texcoin.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(str, _Texcoin, true);
                        _silverTexcoin.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(str, _Texcoin, true);
                        uitmagic.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(str, _Texcoin, true);

                        if (_Texcoin.material != null)
                        {
                            _Texcoin.depth = 15;
                            _silverTexcoin.depth = 15;

                            uitmagic.depth = 15;
                        }
                    }              

                    _silverCoin.transform.localScale = new Vector3(35, 35, 1);

                    break;
                }
        }

        // Price type 1 goes to the silver label and type 2 to the gold label, whatever the mode.
        _silverPrice.text = string.Empty + Singleton<Game>.Instance.EggMgr.GetPriceByType(1);
        _goldPrice.text = string.Empty + Singleton<Game>.Instance.EggMgr.GetPriceByType(2);
    
    }
 
    void RefreshNextMulti()
    {
        // The old next-multiplier marker is destroyed here because ShowNextMulti only overwrites
        // the reference.
        if (_nextMultiPrefab != null)
        {
            GameObject.Destroy(_nextMultiPrefab);
        }
        this.ResetEggButton();
    }

    void Update()
    {
        // Counts up from 0, which is set when a reply arrives, and fires once after 0.5 seconds.
        // At 30 fps this takes about 16 frames. The timer then returns to -1 so the reveal does
        // not repeat.
        if (_startShowItemTime >= 0)
        {
            _startShowItemTime += Time.deltaTime;

            if (_startShowItemTime > 0.5)
            {
                OnGetEncourageFromServer();

                _startShowItemTime = -1;
            }
        }
    }

    void TweenMoveEnd()
    {
        // Fades _multiAwardImgUI to fully transparent over 2 seconds.
        TweenColor.Begin(_multiAwardImgUI, 2, new Color(1, 1, 1, 0));
    }

    /// <summary>
    /// 得到显示X3或者X4的物体
    /// </summary>
    GameObject GetMultiObj(int num)
    {
        GameObject prefab = (GameObject)Resources.Load(_eggXPrefab, typeof(GameObject));
        GameObject prefabInstance = NGUITools.AddChild(gameObject, prefab);

        // The multiplier picks its sprite by number: 3 becomes "cheng3".
        string spriteName = "cheng" + num;
        prefabInstance.GetComponentInChildren<UISprite>().spriteName = spriteName;

        Vector3 pos = prefabInstance.transform.localPosition;
        // The per-egg multiplier is placed at z -30; the next-multiplier marker below uses -35.
        pos.z = -30;
        prefabInstance.transform.localPosition = pos;

        return prefabInstance;
    }

    /// <summary>
    /// 显示下次翻倍的数字
    /// </summary>
    GameObject GetNextMultiObj(int num)
    {
        string sq = _eggNextPrefab;
        GameObject prefab = (GameObject)Resources.Load(sq, typeof(GameObject));

        GameObject prefabInstance = NGUITools.AddChild(gameObject, prefab);
        Vector3 pos = prefabInstance.transform.localPosition;
        pos.z = -35;
        prefabInstance.transform.localPosition = pos;

        UISprite[] sprites = prefabInstance.GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprites)
        {
            // Only the child named "item2" gets the number sprite; other sprites in the prefab
            // keep their art.
            if (sprite.gameObject.name == "item2")
            {
                sprite.spriteName = "cheng" + num;
            }
        }

        return prefabInstance;
    }

    public void ShowNextMulti(int num)
    {
        // Values of 1 or less mean no bonus, so no marker is created. The marker grows from 0.1 to
        // full scale in 0.15 seconds.
        if (num > 1)
        {
            _nextMultiPrefab = GetNextMultiObj(num);
            _nextMultiPrefab.transform.localScale = new Vector3(0.1f, 0.1f, 1);
            TweenScale.Begin(_nextMultiPrefab, 0.15f, new Vector3(1f, 1f, 1)).method = UITweener.Method.Linear;
        }
    }

    /// <summary>
    /// 显示获取到的当前物品倍数
    /// </summary>
    public void ShowCurrentMulti(int num, int index)
    {
        GameObject multiPrefab = GetMultiObj(num);

        if (multiPrefab != null)
        {
            // The popup shrinks to half scale while moving to 50 units above the egg at the given
            // index. It is kept in _multiPrefabList so that DestroyAllMulti can remove it.
            TweenScale.Begin(multiPrefab, 0.15f, new Vector3(0.5f, 0.5f, 1)).method = UITweener.Method.Linear;

            Vector3 posTo = _EggArray[index].transform.localPosition;
            posTo.y += 50;
            posTo.z = -30;

            TweenPosition.Begin(multiPrefab, 0.15f, posTo).method = UITweener.Method.EaseIn;

            _multiPrefabList.Add(multiPrefab);
        }
    }

    /// <summary>
    /// 收到服务器返回的物品和数量
    /// </summary>
    void OnGetEncourageFromServer(List<StructEggItemCount> itemCounts, int nextMultiNum)
    {
        // An empty or null reply only clears the waiting flag; no reveal is scheduled.
        if (itemCounts == null || itemCounts.Count == 0)
        {
            _bInWaitDataFromServer = false;
            return;
        }

        _itemCounts = itemCounts;
        _nextMultiNum = nextMultiNum;

        Debug.Log("---------next num= " + nextMultiNum);

        _startShowItemTime = 0;

        // Several items play the large central effect. A single item plays the effect on its own
        // egg instead. The server index is 1-based, so 0 becomes -1 and is skipped.
        if (_itemCounts.Count > 1)
        {
            ShowEffect(new Vector3(2, 2, 1), new Vector3(0, 50, -30));
        }
        else
        {
            int index = _itemCounts[0].index - 1;
            if (index >= 0)
                _EggArray[index].showEffect();
        }

    
    }

    /// <summary>
    /// Builds one colored NGUI label piece. For example, Gold with parma1 500 and times 3 gives
    /// "[ffd205]" plus the gold text, then "500[-]x3 ". An unlisted type returns just " ". The
    /// trailing space separates the pieces when they are joined.
    /// </summary>
    string GetAwardStr(int awardTypeId, int parma1, int parma2, int times)
    {
        string str = string.Empty;

        switch (awardTypeId)
        {
            case (int)EggItemType.Level:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), parma1);
                break;
            case (int)EggItemType.Gold:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004), parma1);
                break;
            case (int)EggItemType.GongXun:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005), parma1);
                break;
            case (int)EggItemType.Stone:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006), parma1);
                break;
            case (int)EggItemType.Tili:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_43), parma1);
                break;
            case (int)EggItemType.Ticket:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_9169), parma1);
                break;
            case (int)EggItemType.honor:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_6005), parma1);
                break;
            case (int)EggItemType.FriendShip:
                str = string.Format("[ffd205]{0}{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_9605), parma1);
                break;
        }

        if (times > 1 && str != string.Empty)
        {
            str = str + "x" + times;
        }
        str = str + " ";
        return str;
    }

    /// <summary>
    /// Second stage of a reply, called from Update after the delay.
    /// </summary>
    void OnGetEncourageFromServer()
    {
        _bInWaitDataFromServer = false;

        string message = string.Empty;

        foreach (StructEggItemCount itemCount in _itemCounts)
        {
            // Server indices are 1-based; an index of 0 maps to -1 and that entry is ignored.
            int index = itemCount.index - 1;
            if (index != -1)
            {
                Debug.Log("get egg item id= " + itemCount.item_id);
                ClientItemInfo item = _EggArray[index].SetItem(itemCount.item_id, itemCount.count);
                _EggArray[index].SetSmashed(true, true, false);

                if (itemCount.times > 1)
                {
                    ShowCurrentMulti(itemCount.times, index);
                }

                // The amount in the message is read from the item's P_1 table field, not from
                // itemCount.count.
                int resType = (int)item.GetExlRowField(ExlField_Item.P_1);
                message += GetAwardStr(item.GetItemFunc_bw(), resType, 0, itemCount.times);
            }
        }

        // The collected pieces are inserted into text 9549 and shown in an AutoMessageBox.
        if (message != " ")
        {
            message = string.Format(ExlDataMgr.GetText(9549), message);
            new AutoMessageBox().Show(message, string.Empty, gameObject, gameObject, -200);
        }

        // The next-multiplier marker is replaced with the value from this reply; a value of 1 or
        // less simply removes it.
        if (_nextMultiPrefab != null)
        {
            GameObject.Destroy(_nextMultiPrefab);
        }

        if (_nextMultiNum > 1)
        {
            ShowNextMulti(_nextMultiNum);
        }

        if (this.hasSmashAllEgg())
        {
            _allKickTxt.text = ExlDataMgr.GetText(9108);
        }

        // Balances are re-read so the cost of this smash shows up.
        this.RefreshDymondAndTicket();
    }

    /// <summary>
    /// 初始化砸蛋 
    /// </summary>
    void InitEggButton()
    {
        // The smashed list holds 0-based positions that index _EggArray directly, unlike the
        // 1-based server indices. These eggs are shown as already open, without the reveal
        // animation.
        List<int> smashedList = Singleton<Game>.Instance.EggMgr.GetCurrentSmashedList();
        foreach (int i in smashedList)
        {
            _EggArray[i].Init();
            _EggArray[i].SetSmashed(true, false, true);
        }
        this.DestroyAllMulti();
    }

    public void ResetEggButton()
    {
         // Clears the current round in EggMgr, then shows every egg as unsmashed and removes
         // leftover multiplier popups.
         Singleton<Game>.Instance.EggMgr.InitCurrent();
         
        _allKickTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9511);

        foreach (EggButton btn in _EggArray)
        {
            btn.Init();
            btn.SetSmashed(false, false, false);
        }

        this.DestroyAllMulti();
    }

    public void RefreshDymondAndTicket()
    {
        // Copies four balances from ClientRoleInfo into the Gold widgets. _Gold shows friendship
        // and _ActivityGold shows magic_point.
        _dymond.Money = Game.ClientRoleInfo.crystal;
        _ticket.Money = Game.ClientRoleInfo.ticket;
        _Gold.Money = Game.ClientRoleInfo.friendship;
        _ActivityGold.Money = Game.ClientRoleInfo.magic_point;
        
    }

    /// <summary>
    /// 全部砸蛋
    /// </summary>
    public void SmashAllEgg()
    {
            // Has no effect when _EggArray is empty; otherwise it clicks the first egg.
            if (_EggArray.Length > 0)
            {
                _EggArray[0].OnClick();
                _smashIndex = 1;
                _durTime = 0;
            }
    }

    /// <summary>
    /// 全部砸蛋改为向服务器请求全部砸蛋的物品
    /// </summary>
    public void SmashAllEggImi()
    {
        // Collects the _index of every unsmashed egg and requests them in one message. If none are
        // left, the same action sends a reset instead, which starts a new round.
        List<long> list = new List<long>();
        foreach (EggButton btn in _EggArray)
        {
            if (!btn._bSmashed)
            {
                list.Add(btn._index);
            }
        }

        if (list.Count > 0)
        {
            GameSendMsg.SendSmashEgg(list);
        }
        else
        {
            GameSendMsg.SendResetEgg();
        }
    }

    /// <summary>
    /// Also returns true when _EggArray is empty.
    /// </summary>
    bool hasSmashAllEgg()
    {
        foreach (EggButton btn in _EggArray)
        {
            if (!btn._bSmashed)
            {
                return false;
            }
        }
        return true;
    }

    public void ShowExplainUI()
    {
        _ExplainUI.SetActive(true);
    }

    public void CloseExplainUI()
    {
        _ExplainUI.SetActive(false);
    }

    /// <summary>
    /// 设置砸蛋所能拿到的物品
    /// </summary>
    public void SetEncourageItemList()
    {
        // Creates one draggable reward preview per item id from EggMgr, in list order, under
        // _EncourageGrid. The grid is then repositioned.
        _itemList = Singleton<Game>.Instance.EggMgr.GetItemIdList();

        int i = 0;
        foreach (int itemId in _itemList)
        {
            ClientItem item = new ClientItem();
            item.Init(itemId, 0, 0, string.Empty, true);
            item._SellMallType = 1;
            GameObject prefabInstance = NGUITools.AddChild(_EncourageGrid, _eggEncourageItem);
            prefabInstance.GetComponent<UIDragObject>().target = _EncourageGrid.transform;

            ItemInfoEx_bw info = prefabInstance.GetComponent<ItemInfoEx_bw>();
            info.SetItemInfo_bw(item);
            // Names are zero-padded, so the item names compare in numeric order as text.
            prefabInstance.name = "item" + FormatNumberString(i, 3);
            i++;
        }
        _EncourageGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Left-pads num with zeros up to count digits: 7 with count 3 gives "007". If num already has
    /// count or more digits, as 1234 does, fullCount is zero or negative and the number is returned
    /// unchanged.
    /// </summary>
    string FormatNumberString(int num, int count)
    {
        string numStr = num.ToString();
        int fullCount = count - numStr.Length;
        string headStr = string.Empty;

        for(int i=0;i<fullCount;i++){
            headStr += "0";
        }

        return headStr + numStr;

    }

    public void DestroyAllMulti()
    {
        foreach (GameObject prefabInstance in _multiPrefabList)
        {
            GameObject.Destroy(prefabInstance);
        }

        // A fresh list replaces the old one once each stored popup has been destroyed.
        _multiPrefabList = new List<GameObject>();
    }

    public void ShowEffect(Vector3 Scale, Vector3 Pos)
    {
        // Places and scales m_Effect, then activates _animation with m_IsPlayEndDestory cleared.
        // The multi-item reply uses scale 2 at (0, 50, -30).
        m_Effect.transform.localPosition = Pos;
        m_Effect.transform.localScale = Scale;
        _animation.SetActive(true);
        _animation.GetComponent<UISpriteAnimation>().m_IsPlayEndDestory = false;
    }


}
