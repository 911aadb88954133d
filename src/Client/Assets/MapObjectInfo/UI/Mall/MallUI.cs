/*
 * Builds and drives the shop window: on Start it lays out one card per Game.Malllist entry of
 * types 1 to 4, split into hot, fashion, gem and equip lists, and keeps the player's currency
 * labels current. Each list is built in two passes: a Creat method instantiates and positions
 * prefab cards, then mallflag fills in their item data. Both passes index the shared malltexshuzu
 * array, using counters that MallInit resets. Buy results arrive through Game.BuyGoodsEvt and are
 * applied to the card last stored in malltex; a sold-out entry is removed and the whole shop is
 * rebuilt. A tab switch is queued in m_tabBtnName and replayed as an OnClick message on the next
 * Update.
 */
using UnityEngine;

public class MallUI : MonoBehaviour
{
    public GameObject TradeUnion_Bt;
    public UISprite TradeUnion_BtSpr;
    public UILabel TradeUnion_BtLab;
    public UILabel TradeUnion_BtLab1;
    public GameObject Commodity_fashion;
    public GameObject Commodity_gem;
    public GameObject Commodity_hot;
    public GameObject Commodity_equip;
    public GameObject Commodity_friends;
    public GameObject Commodity_TradeUnion;
    public GameObject CommodityPrefab;
    public Transform CommodityParent_hot;
    public Transform CommodityParent_gem;
    public Transform CommodityParent_fashion;
    public Transform CommodityParent_equip;
    public GameObject vip;
    public UILabel coin;
    public UILabel DaijinQuan;
    public UILabel money;
    public UILabel Youqing;
    public UILabel GongXian;
    public GameObject commendy_list;
    /// <summary>
    /// One slot per Malllist entry, filled in creation order (all hot cards, then fashion, gem and
    /// equip); slots for entries of other types stay null, and Mall_switching stops its walk at the
    /// first null.
    /// </summary>
    public MallTex[] malltexshuzu;
    public GameObject center_right;
    public GameObject TimeLimtMall;
    private GameObject obj;
    private BattleItemCell[] mall_itemcell;
    /// <summary>
    /// Card that the next buy result updates; commod sets it, but TongYong and QieHuanMall
    /// overwrite it too, so it holds whichever of these ran last.
    /// </summary>
    private MallTex malltex;
    private int mall_id;
    private int mall_count;
    private GameObject textTip;
    /// <summary>
    /// CreatId and FlagId are slot counters for the create pass and the data pass; both start at 0
    /// in MallInit and must advance in step so each filled slot matches the card created for it.
    /// </summary>
    private int CreatId = 0;
    private int FlagId = 0;
    private socket_struct.StructMall DeleMallId;
    private bool hasPromotionActivity = false;
    /// <summary>
    /// Name of a tab button whose click is pending; Update consumes it once and clears it.
    /// </summary>
    private string m_tabBtnName = string.Empty;
    #region Mono
    void OnBuyFriendGoods(int youqingzhi)
    {
        this.Youqing.text = MoneyWan.CreatWanMoney(youqingzhi);
    }
    void OnEnable()
    {
        // Runs each time the window is shown: the trade union tab starts greyed and unclickable
        // and is enabled only at trade union level 2 or above; at level 1 the label shows the
        // required level, 2.
        UIRadioButton     tradeUnionRadioBtn = this.TradeUnion_Bt.GetComponent<UIRadioButton>();
        tradeUnionRadioBtn.UnactiveSprite    = "huise";
        BoxCollider tradeUnionC            = this.TradeUnion_Bt.GetComponent<BoxCollider>();
        tradeUnionC.enabled                = false;
        this.TradeUnion_BtSpr.spriteName = "huise";
        
        int level = Game.TradeUnionMgr.level;
        if (level <= 0)
        {
            TradeUnion_BtLab1.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9730).ToString();
        }
        else if (level > 0 && level < 2)
        {
            TradeUnion_BtLab1.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9731), 2);
        }
        else
        {
            tradeUnionC.enabled = true;
            tradeUnionRadioBtn.UnactiveSprite = "blueBtn";
            TradeUnion_BtSpr.spriteName = "blueBtn";
            TradeUnion_BtLab1.text = string.Empty;
        }
    }

    void Start()
    {
        // Paired with the removals in OnDestroy; removing with a fresh delegate works because
        // delegates compare equal by target and method.
        Singleton<Game>.Instance.BuyGoodsEvt += new Game.BuyGoodsDelegate(OnBuyGoodsaa);
        Singleton<Game>.Instance.BuyFriendGoodEvt += new Game.BuyFriendGoodDelegate(OnBuyFriendGoods);

        var promotionActivity = Game.MallActivityMgr.GetPromotionItemList();
        this.hasPromotionActivity = Game.MallActivityMgr.hasPromotionActy;
        // Only one of the two right-hand panels sits on screen; the other is parked at x = 1000,
        // so Mall_switching can activate both and still show just one.
        if (this.hasPromotionActivity)
        {
            this.center_right.transform.localPosition = new Vector3(1000, 12, 0);
            this.TimeLimtMall.transform.localPosition = new Vector3(0,  12, 0);
        }
        else
        {
            this.TimeLimtMall.transform.localPosition = new Vector3(1000, 12, 0);
            this.center_right.transform.localPosition = new Vector3(0,  12, 0);

        }

        this.MallInit();
        // Read after MallInit, so the tab chosen by the activity manager is clicked on the first
        // Update, once the cards exist.
        this.m_tabBtnName = Game.MallActivityMgr.clickMallBtn.ToString();
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.BuyGoodsEvt -= new Game.BuyGoodsDelegate(OnBuyGoodsaa);

        Singleton<Game>.Instance.BuyFriendGoodEvt -= new Game.BuyFriendGoodDelegate(OnBuyFriendGoods);
    }
    #endregion

    /// <summary>
    /// All panels are switched on before the cards are built because FlagTY finds ItemPlus_bw with
    /// GetComponentInChildren, which skips inactive objects. Afterwards every list panel except
    /// friends, and center_right, is hidden again until a tab is clicked.
    /// </summary>
    void MallInit()
    {
        this.Commodity_hot.SetActive(true);
        this.Commodity_fashion.SetActive(true);
        this.Commodity_gem.SetActive(true);
        this.Commodity_equip.SetActive(true);
        this.Commodity_TradeUnion.SetActive(true);
        this.Commodity_friends.SetActive(true);
        this.Commodity_friends.GetComponent<MallFriendMall>().init();
        // Sized to the whole list, so entries of types other than 1 to 4 leave null slots at the
        // end.
        this.malltexshuzu = new MallTex[ Singleton<Game>.Instance .Malllist.Count];
        this.CreatId = 0;
        this.FlagId = 0;
        this.Personvip();
        this.CreatMall();
        this.Commodity_hot.SetActive(false);
        this.Commodity_fashion.SetActive(false);
        this.Commodity_gem.SetActive(false);
        this.Commodity_equip.SetActive(false);
        this.Commodity_TradeUnion.SetActive(false);
        this.center_right.SetActive(false);
    }

    void Update()
    {
        // Sending OnClick to the named button reuses that tab's own click handler. A missing
        // button is skipped, but the request is still cleared. The activity manager's copy is
        // cleared too, so the next Start does not replay it.
        if(this.m_tabBtnName != null && this.m_tabBtnName != string.Empty)
        {
            GameObject button = GameObject.Find(this.m_tabBtnName);
            if(button != null)
            {
                button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            this.m_tabBtnName = string.Empty;
            Game.MallActivityMgr.clickMallBtn = string.Empty ;
        }
    }

    /// <summary>
    /// Queues a tab click for the next Update instead of clicking now, as OnBuyGoodsaa does after a
    /// rebuild.
    /// </summary>
    public void SelectTabBtnInMall(string tabBtnName)
    {
        this.m_tabBtnName = tabBtnName;
    }

    private void commod(GameObject BtnGouMai)
    {
        // Records the card whose buy button was pressed, so OnBuyGoodsaa updates its stock and
        // floats the tip over its Tip object.
        MallTex mt = BtnGouMai.transform.parent.GetComponent<MallTex>();
        this.malltex = mt;
        this.textTip = mt.Tip;
    }


    void OnBuyGoodsaa(System.Collections.Generic.List<int> MallResout)
    {
        // MallResout is read by position: element 0 is the shop entry id and element 1 the
        // remaining count; further elements are ignored, and a shorter list leaves the previous
        // values in place.
        int index = 0;
        foreach(int value in MallResout)
        {
            if (index ==0)
            {
                mall_id = value;
            }
            if (index == 1)
            {
                mall_count = value;
            }
            index++;
        }
        this.malltex .Cost_count(mall_count);
        // Zero remaining stock removes the entry from Game.Malllist, clears the four card lists,
        // rebuilds everything and queues the hot tab; otherwise only the currency labels and the
        // success tip are refreshed.
        if (mall_count == 0 && mall_count !=-1)
        {
            // If several entries share the id, the last one found is the one removed.
            foreach (socket_struct.StructMall mm in Singleton<Game >.Instance .Malllist )
            {
                if (mm.id == mall_id)
                {
                    DeleMallId = mm;
                }
                else
                {
                    continue;
                }
            }
            Singleton<Game>.Instance.Malllist.Remove(DeleMallId);
            Transform hot = this.CommodityParent_hot;
            // Old cards are removed from each list before MallInit recreates them.
            NGUITools.RemoveChildImmediate(hot);
            Transform gem = this.CommodityParent_gem;
            NGUITools.RemoveChildImmediate(gem);
            Transform fashion = this.CommodityParent_fashion;
            NGUITools.RemoveChildImmediate(fashion);
            Transform equip = this.CommodityParent_equip;
            NGUITools.RemoveChildImmediate(equip);
            this.MallInit();
            this.SelectTabBtnInMall("hot_Bt");
        }
        else
        {
            this.Personvip();
            this.SetTextTip();
        }
        
    }
    private void SetTextTip()
    {
        TextTip.Add("PrefabN/UI/TextTip", this.textTip, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132),Color.green,new Vector3(0, 20, 0));
    }
    int i;
    /// <summary>
    /// Lays cards in two columns 308 units apart and 145 units per row, from a 1-based position: 1
    /// → (0,0), 2 → (308,0), 3 → (0,-145), 4 → (308,-145).
    /// </summary>
    private void order(int ord,GameObject obj1)
    {
        if (ord% 2==0)
	    {
		    obj1.gameObject.transform.localPosition = new Vector3(308,-145*(ord/2-1),0);
	    }
	    else
	    {
		    obj1.gameObject.transform.localPosition = new Vector3(0,-145*(ord/2),0);
	    }
    }
    /// <summary>
    /// Fills the data of card slot i from the item table row of the entry; when the item id has no
    /// row, the card keeps only what TongYong set.
    /// </summary>
    void FlagTY(socket_struct.StructMall pbmall1, int i)
    {
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall1.item_id);
        if (null != line)
        {
            ClientItem Citem = new ClientItem();
            Citem.Init(pbmall1.item_id,0,0, string.Empty,true);
            Citem._SellMallType = 1;
            ItemPlus_bw itemPlusMall = this.malltexshuzu[i].GetComponentInChildren<ItemPlus_bw>();
            itemPlusMall.SetItem_bw(Citem);
            // Class 22 items show the shichuan element unless a promotion is running.
            if ((int)line.GetRowField(ExlField_Item.Class) == 22)
            {
                if (this.hasPromotionActivity )
                {
                    this.malltexshuzu[i].shichuan.gameObject.SetActive(false);
                }
                else
                {
                    
                    this.malltexshuzu[i].shichuan.gameObject.SetActive(true);
                }
            }
            else
            {
                this.malltexshuzu[i].shichuan.gameObject.SetActive(false);
            }

            NameColor(pbmall1.item_id, i);
            // Entries of type 3 show the Buy_3 price; all others show Buy_1.
            if (pbmall1.type == 3)
            {
                this.malltexshuzu[i].mallMoney.text = line.GetRowField(ExlField_Item.Buy_3).ToString();
            }
            else
            {
                this.malltexshuzu[i].mallMoney.text = line.GetRowField(ExlField_Item.Buy_1).ToString();
            }
            labellength(pbmall1.item_id, i);
            // The discount is wrapped in an NGUI colour tag, [a335ee] … [-].
            this.malltexshuzu[i].mallZhekou.text = "[a335ee]" + pbmall1.discount.ToString() + "[-]";
            this.malltexshuzu[i].mallM_id.text = pbmall1.item_id.ToString() ;
            // QieHuanR later uses these ids, through Mall_switching, to find this slot's entry
            // again.
            this.malltexshuzu[i].mallid = pbmall1.id;
            this.malltexshuzu[i].mallItemid = pbmall1.item_id;
            this.malltexshuzu[i].mall_Type = pbmall1.mall_type;
        }
        
    }
    /// <summary>
    /// Walks Malllist in the same order as the matching Creat method and fills slots from FlagId
    /// upward, so the n-th entry of a type lands in the slot created for it. Running it for a type
    /// before that type's Creat method would fill the wrong slots.
    /// </summary>
    void mallflag(int flag)
    {
        foreach (socket_struct.StructMall item in Singleton<Game>.Instance.Malllist)
        {
            if (item.mall_type ==1&&flag==1)
            {
                this.FlagTY(item,this.FlagId);
                this.FlagId ++;
            }
            if (item.mall_type ==2&&flag==2)
            {
                this.FlagTY(item, this.FlagId);
                this.FlagId++;
            }
            if (item.mall_type ==3&&flag==3)
            {
                this.FlagTY(item, this.FlagId);
                this.FlagId++;
            }
            if (item.mall_type ==4&&flag==4)
            {
                this.FlagTY(item, this.FlagId);
                this.FlagId++;
            }
            if (item.mall_type == 5 && flag == 5)
            {
                this.FlagTY(item, this.FlagId);
                this.FlagId++;
            }
        }
    }
    void NameColor(int M_id,int i)
    {
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(M_id);
        if (line != null)
        {
            ClientItem item1 = new ClientItem();
            // InitData_bw prepares the item so its name comes back with colour markup.
            item1.InitData_bw(M_id);
           this.malltexshuzu[i].mallName.text = item1.GetItemNameDoColored_bw();

        }
        
    }

    /// <summary>
    /// Rewrites every currency label from the current role and trade union values through
    /// MoneyWan.CreatWanMoney. Each long is cast to int first, and a negative crystal value is
    /// shown as 0. The vip badge is hidden only at VIP level 0.
    /// </summary>
    public void Personvip()
    {
        
        long friendship = Game.TradeUnionMgr.SelfLeftContribution;
        GongXian.text = MoneyWan.CreatWanMoney((int)friendship);

        long youqingzhi = Game.ClientRoleInfo.friendship;
        this.Youqing.text = MoneyWan.CreatWanMoney((int)youqingzhi);
        

        long crystalValue = Game.ClientRoleInfo.crystal;
        if (crystalValue < 0)
        {
            crystalValue = 0;
        }
        this.coin.text = MoneyWan.CreatWanMoney((int)crystalValue);
        
        long DaijinQuanValue = Game.ClientRoleInfo.ticket;
        this.DaijinQuan.text = MoneyWan.CreatWanMoney((int)DaijinQuanValue);

        long GoldValue = Game.ClientRoleInfo.gold;
        this.money.text = MoneyWan.CreatWanMoney((int)GoldValue);
        if (Game.VipMgr.Vip.Level == 0)
        {
            this.vip.SetActive(false);
        }
        else
        {
            this.vip.SetActive(true);
        }
    }
    void CreatMall()
    {
        
        // i numbers the card objects across all four lists, while CreatId picks the slot; the
        // order hot, fashion, gem, equip fixes the slot order that Mall_switching relies on.
        this.i = 0;
        CreatHot();
        CreatFashion();
        CreatGem();
        CreatEquip();
        CreatFriendsMall();
    }
    /// <summary>
    /// 1-based position of a card within its own list, used for layout and for the buy button's
    /// name.
    /// </summary>
    int HotOrder = 0;
    int FashionOrder = 0;
    int GemOrder = 0;
    int EquipOrder = 0;
    int FriendsOrder = 0;
    /// <summary>
    /// For each type-1 entry, adds a prefab card under the hot list and makes dragging a card drag
    /// the whole list. It names the card's buy button by position and sets the card up through
    /// TongYong; mallflag(1) then fills in the item data.
    /// </summary>
    public void CreatHot()//热销
    {
        HotOrder = 0;
        foreach (socket_struct.StructMall pbmall in Singleton<Game>.Instance .Malllist)
        {
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
            if (pbmall.mall_type == 1)
            {
                HotOrder++;
                this.obj = NGUITools.AddChild(this.CommodityParent_hot.gameObject, this.CommodityPrefab);
                UIDragObject DragObject = obj.GetComponent<UIDragObject>();
                DragObject.target = CommodityParent_hot;
                obj.transform.name = "Commodity" + i;
                MallTex ALL2 = obj.GetComponent<MallTex>();
                ALL2.comm_Bt2.name = "comm_Bt2_HotOrder"+HotOrder;
                TongYong(CreatId, pbmall, line, HotOrder);
                CreatId++;
                i++;
            }
        }
        this.mallflag(1);
    }
    /// <summary>
    /// Same pattern as CreatHot, for type-2 entries under the fashion list.
    /// </summary>
    public void CreatFashion()//时装
    {
        FashionOrder = 0;
        foreach (socket_struct.StructMall pbmall in Singleton<Game>.Instance.Malllist)
        {
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
            if (pbmall.mall_type == 2)
            {
                FashionOrder++;
                this.obj = NGUITools.AddChild(this.CommodityParent_fashion.gameObject, this.CommodityPrefab);
                UIDragObject DragObject = obj.GetComponent<UIDragObject>();
                DragObject.target = CommodityParent_fashion;
                obj.transform.name = "Commodity" + i;
                MallTex ALL2 = obj.GetComponent<MallTex>();
                ALL2.comm_Bt2.name = "comm_Bt2_FashionOrder" + FashionOrder;
                TongYong(CreatId, pbmall, line, FashionOrder);
                CreatId++;
                i++;
            }
        }
        this.mallflag(2);
    }
    /// <summary>
    /// Same pattern as CreatHot, for type-3 entries under the gem list.
    /// </summary>
    public void CreatGem()//宝石
    {
        GemOrder = 0;
        foreach (socket_struct.StructMall pbmall in Singleton<Game>.Instance.Malllist)
        {
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
            if (pbmall.mall_type == 3)
            {
                GemOrder++;
                this.obj = NGUITools.AddChild(this.CommodityParent_gem.gameObject, this.CommodityPrefab);
                UIDragObject DragObject = obj.GetComponent<UIDragObject>();
                DragObject.target = CommodityParent_gem;
                obj.transform.name = "Commodity" + i;
                MallTex ALL2 = obj.GetComponent<MallTex>();
                ALL2.comm_Bt2.name = "comm_Bt2_GemOrder"+GemOrder;
                TongYong(CreatId, pbmall, line, GemOrder);
                CreatId++;
                i++;
            }
        }
        this.mallflag(3);
    }
    /// <summary>
    /// Same pattern as CreatHot, for type-4 entries under the equip list.
    /// </summary>
    public void CreatEquip()//装备
    {
        EquipOrder = 0;
        foreach (socket_struct.StructMall pbmall in Singleton<Game>.Instance.Malllist)
        {
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
            if (pbmall.mall_type == 4)
            {
                EquipOrder++;
                this.obj = NGUITools.AddChild(this.CommodityParent_equip.gameObject, this.CommodityPrefab);
                UIDragObject DragObject = obj.GetComponent<UIDragObject>();
                DragObject.target = CommodityParent_equip;
                obj.transform.name = "Commodity" + i;
                MallTex ALL2 = obj.GetComponent<MallTex>();
                ALL2.comm_Bt2.name = "comm_Bt2_EquipOrder"+EquipOrder;
                TongYong(CreatId, pbmall, line, EquipOrder);
                CreatId++;
                i++;
            }
        }
        this.mallflag(4);
    }
    public void CreatFriendsMall()
    {
    }
    /// <summary>
    /// Registers the card just created in this.obj as slot j, then applies the entry's picture,
    /// cost type (the item's Spend column plus the entry's type), stock, sale window and back
    /// reference. It must be called right after obj is set.
    /// </summary>
    void TongYong(int j, socket_struct.StructMall pbmall, ExlRow_bw line, int Order)
    {
        this.malltexshuzu[j] = obj.GetComponent<MallTex>();

        malltex = obj.GetComponent<MallTex>();
        malltex.TexXS(pbmall.mall_tex);
        int type = (int)line.GetRowField(ExlField_Item.Spend);
        malltex.Costype(type, pbmall.type);
        malltex.Cost_count(pbmall.count);
        malltex.time(pbmall.start_time, pbmall.end_time);
        malltex.mallUI = this.gameObject;
        // Class 22 cards move the currency icon and price, with a separate placement when Spend is
        // 6.
        if ((int)line.GetRowField(ExlField_Item.Class) == 22)
        {
            if ((int)line.GetRowField(ExlField_Item.Spend) == 6)
            {
                malltex.CoinQuan.transform.localPosition = new Vector3(-156, 130, 0);
                malltex.mallMoney.transform.localPosition = new Vector3(-133, 133, 0);
            }
            else
            {
                malltex.CoinQuan.transform.localPosition = new Vector3(-167, 127, 0);
                malltex.mallMoney.transform.localPosition = new Vector3(-149, 133, 0);
            }
        }
        order(Order, obj);
    }

    /// <summary>
    /// Stretches the mallXian line to the number of digits in the Buy_1 price: 1 digit → 20, 2 →
    /// 35, 3 → 50, 4 → 60, 5 → 70, 6 → 80, 7 → 95, 8 → 110; any other length leaves the scale
    /// unchanged. It is only called from FlagTY, after the row has been found.
    /// </summary>
    void labellength(int M_id,int i)
    {
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(M_id);
        string count = line.GetRowField(ExlField_Item.Buy_1).ToString();
        if (count.Length==1)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f,20,1);
        }
        if (count.Length == 2)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 35, 1);
        }
        if (count.Length == 3)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 50, 1);
        }
        if (count.Length == 4)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 60, 1);
        }
        //原价位最多到8位
        if (count.Length == 5)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 70, 1);
        }
        if (count.Length == 6)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 80, 1);
        }
        if (count.Length == 7)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 95, 1);
        }
        if (count.Length == 8)
        {
            this.malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 110, 1);
        }
    }

    public void QieHuanR(int mallid, int QieHuanId,int mall_type)
    {
        
        // Refreshes slot QieHuanId from each Malllist entry with the given id.
        foreach (socket_struct.StructMall pbmall in Singleton<Game>.Instance .Malllist)
        {
            if (pbmall.id == mallid)
            {
                    this.QieHuanMall(pbmall, QieHuanId);
            }
        }
    }
    /// <summary>
    /// Re-applies the changing parts of an existing card as TongYong does, without moving it in the
    /// grid or touching its name or item data. It also resets the shichuan element as FlagTY does,
    /// and makes this card the target of the next buy result.
    /// </summary>
    public void QieHuanMall(socket_struct.StructMall pbmall, int i)
    {
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
        
        malltex = this.malltexshuzu[i];
        malltex.TexXS(pbmall.mall_tex);
        int type = (int)line.GetRowField(ExlField_Item.Spend);
        malltex.Costype(type, pbmall.type);
        malltex.Cost_count(pbmall.count);
        malltex.time(pbmall.start_time, pbmall.end_time);
        malltex.mallUI = this.gameObject;
        if ((int)line.GetRowField(ExlField_Item.Class) == 22)
        {
            if (this.hasPromotionActivity)
            {
                this.malltexshuzu[i].shichuan.gameObject.SetActive(false);
            }
            else
            {
                this.malltexshuzu[i].shichuan.gameObject.SetActive(true);
            }
            if ((int)line.GetRowField(ExlField_Item.Spend) == 6)
            {
                malltex.CoinQuan.transform.localPosition = new Vector3(-156, 130, 0);
                malltex.mallMoney.transform.localPosition = new Vector3(-133, 133, 0);
            }
            else
            {
                malltex.CoinQuan.transform.localPosition = new Vector3(-167, 127, 0);
                malltex.mallMoney.transform.localPosition = new Vector3(-149, 133, 0);
            }
        }
        else
        {
            this.malltexshuzu[i].shichuan.gameObject.SetActive(false);
        }

    }
}
