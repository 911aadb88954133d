/*
 * Handles a click on one mall tab: every mall panel is hidden, then the panel chosen by the
 * inspector string is shown and refreshed. The trade union and friends panels are reinitialised
 * through their own components. For the hot, fashion, gem and equip tabs, the cards of the chosen
 * type in MallUI.malltexshuzu are refreshed through MallUI.QieHuanR. A click can also come from
 * MallUI.Update, which sends OnClick by button name.
 */
using UnityEngine;

public class Mall_switching : MonoBehaviour {
	public GameObject Commodity_fashion;
	public GameObject Commodity_gem;
	public GameObject Commodity_hot;
	public GameObject Commodity_equip;
    public GameObject Commodity_friends;
    public GameObject Commodity_TradeUnion;
    /// <summary>
    /// This field hides the inherited object name, so every this.name below compares the inspector
    /// string, not the GameObject's name.
    /// </summary>
    public string name;
	public GameObject Commodity;
    public GameObject Mallui;
    public GameObject centerLeft;
    public GameObject centerRight;
    public GameObject timeLimitMall;
	/// <summary>
	/// A counter of 0 shows the list once without refreshing its cards and then counts up; from 1
	/// upward every click refreshes. For hot, 0 skips even showing the list.
	/// </summary>
	private int hot=1;
	private int fashion = 1;
	private int gem = 1;
	private int equip = 1;

	// Use this for initialization
	void Start () 
    {

	}
	
    void OnClick()
    {

        this.Commodity_TradeUnion.SetActive(false);
        this.Commodity_fashion.SetActive(false);
        this.Commodity_gem.SetActive(false);
        this.Commodity_equip.SetActive(false);
        this.Commodity_hot.SetActive(false);
        this.Commodity_friends.SetActive(false);
        // centerRight and timeLimitMall are hidden here and both shown again for card tabs; which
        // one is visible depends on the positions MallUI.Start gave them.
        this.centerRight.SetActive(false);
        this.timeLimitMall.SetActive(false);

        if (this.name == "TradeUnion")
        {
            this.Commodity_TradeUnion.SetActive(true);
            // The trade union panel is rebuilt from the trade union manager's item list on every
            // click.
            this.Commodity_TradeUnion.GetComponent<MallTradeUnion>().MallTradeUnionInit(Game.TradeUnionMgr.mallItemList);
           
        }
        
        if (this.name == "friends")
        {
            this.Commodity_friends.SetActive(true);
            this.Commodity_friends.GetComponent<MallFriendMall>().init();
        }
        if (this.name == "hot")
        {
            this.centerLeft.SetActive(true);
            this.centerRight.SetActive(true);
            this.timeLimitMall.SetActive(true); 
            if (hot == 0)
            {
                hot ++;
            }
            else
            {
                // i tracks the slot index: each card of types 1 to 5 advances it, so for the cards
                // MallUI builds it equals the card's position in malltexshuzu.
                int i=0;
                MallUI mui = Mallui.GetComponent<MallUI>();
                this.Commodity_hot.SetActive(true);
                foreach (MallTex malltex in mui.malltexshuzu)
                {
                    // The first null slot ends the walk and the whole OnClick; slots past the
                    // created cards are null.
                    if (malltex == null)
                    {
                        return;
                    }
                    if (malltex.mall_Type == 1)
                    {
                        mui.QieHuanR(malltex.mallid, i, 1);
                        i++;
                    }
                    if (malltex.mall_Type == 2)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 3)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 4)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 5)
                    {
                        i++;
                    }

                }
            }

        }
        if (this.name == "fashion")
        {
            this.centerLeft.SetActive(true);
            this.centerRight.SetActive(true);
            this.timeLimitMall.SetActive(true); 
            if (fashion == 0)
            {
                MallUI mui = Mallui.GetComponent<MallUI>();
                this.Commodity_fashion.SetActive(true);
                fashion++;
            }
            else
            {
                // Example: with slots [hot, hot, fashion, gem], the fashion card is met at i = 2
                // and refreshed with QieHuanR(id, 2, 2).
                int i = 0;
                MallUI mui = Mallui.GetComponent<MallUI>();
                this.Commodity_fashion.SetActive(true);
                foreach (MallTex malltex in mui.malltexshuzu)
                {
                    if (malltex == null)
                    {
                        return;
                    }
                    if (malltex.mall_Type == 1)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 2)
                    {
                        mui.QieHuanR(malltex.mallid, i, 2 );
                        i++;
                    }
                    if (malltex.mall_Type == 3)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 4)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 5)
                    {
                        i++;
                    }

                }
            }
        }
        if (this.name == "gem")
        {
            this.centerLeft.SetActive(true);
            this.centerRight.SetActive(true);
            this.timeLimitMall.SetActive(true); 
            if (gem == 0)
            {
                MallUI mui = Mallui.GetComponent<MallUI>();
                this.Commodity_gem.SetActive(true);
                gem++;
            }
            else
            {
                int i = 0;
                MallUI mui = Mallui.GetComponent<MallUI>();
                this.Commodity_gem.SetActive(true);
                foreach (MallTex malltex in mui.malltexshuzu)
                {
                    if (malltex == null)
                    {
                        return;
                    }
                    if (malltex.mall_Type == 1)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 2)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 3)
                    {
                        mui.QieHuanR(malltex.mallid, i, 3);
                        i++;
                    }
                    if (malltex.mall_Type == 4)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 5)
                    {
                        i++;
                    }

                }
            }
        }
        if (this.name == "equip")
        {
            this.centerLeft.SetActive(true);
            this.centerRight.SetActive(true);
            this.timeLimitMall.SetActive(true); 
            if (equip == 0)
            {
             MallUI mui = Mallui.GetComponent<MallUI>();
             this.Commodity_equip.SetActive(true);
			 equip++;
            }
            else
            {
                int i = 0;
                MallUI mui = Mallui.GetComponent<MallUI>();
                this.Commodity_equip.SetActive(true);
                foreach (MallTex malltex in mui.malltexshuzu)
                {
                    if (malltex == null)
                    {
                        return;
                    }
                    if (malltex.mall_Type == 1)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 2)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 3)
                    {
                        i++;
                    }
                    if (malltex.mall_Type == 4)
                    {
                        mui.QieHuanR(malltex.mallid, i, 4);
                        i++;
                    }
                    if (malltex.mall_Type == 5)
                    {
                        i++;
                    }

                }
            }
        }

    }
}
