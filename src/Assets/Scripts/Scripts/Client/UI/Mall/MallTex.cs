/*
 * Holds the widgets and ids of one mall entry and sets them up from values a caller passes in.
 * Costype stores the currency and type code and picks the currency icon. TexXS toggles the new,
 * hot and discount badges, and time and Cost_count show the remaining time and stock. MallGouMai
 * reads mallid, mallItemid, moneyType and typezcy in its Start. TexXS reads moneyType, so Costype
 * should run before it.
 */
using UnityEngine;

public class MallTex : MonoBehaviour
{

    public GameObject Remai, XinPin, Zhekou;
    /// <summary>
    /// 商城面板第一个
    /// </summary>
    public UILabel mallName;
    public UILabel mallMoney;
    public UILabel mallZhekou;
    public UIImageButton shichuan;
    public UIImageButton comm_Bt2;
    public UISprite mallXian;
    public UISprite CoinQuan;
    public UISprite CoinQuanzhekou;
    public UILabel mallM_id;
    public UILabel shengyu_label;
    public UILabel shengyu_number;
    public UILabel shengyu_time;
    public UITexture Textures;
    public GameObject mallUI;
    public GameObject Tip;

    /// <summary>
    /// mallid goes into the purchase request; mallItemid selects the Item table row.
    /// </summary>
    public int mallid;
    public int mallItemid;

    public int moneyType;
    public int mall_Type;
    public int typezcy;



    // Use this for initialization
    void Start()
    {
        // Clicks on the child button send their message to mallUI instead of this object.
        UIButtonMessage c = this.gameObject.GetComponentInChildren<UIButtonMessage>();
        c.target = mallUI;
    }

    /// <summary>
    /// Inputs are milliseconds; the difference splits into whole days and whole hours of the
    /// remainder, e.g. 90,000,000 ms gives 1 day and 1 hour, and minutes are dropped.
    /// </summary>
    void computingtime(long star_time, long end_time)
    {
        long timecha = end_time - star_time;

        long tian = timecha / (1000 * 60 * 60 * 24);
        long mmmodaySeconds = timecha % (1000 * 60 * 60 * 24);//收到时间毫秒

        long xiaoshi = ((mmmodaySeconds / 1000 / 60 / 60));

        shengyu_time.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9133), tian, xiaoshi);

    }
    public void time(long star_time, long end_time)
    {
        // A start time of -1 means no time limit, so the label is hidden instead of computed.
        if (star_time == -1)
        {
            shengyu_time.gameObject.SetActive(false);
            return;
        }
        shengyu_time.gameObject.SetActive(true);
        computingtime(star_time, end_time);

    }


    public void Cost_count(int count)
    {
        // Zero or negative counts hide both stock labels; the number text is left as it was.
        if (count <= 0)
        {
            shengyu_label.gameObject.SetActive(false);
            shengyu_number.gameObject.SetActive(false);
        }
        else
        {
            shengyu_label.gameObject.SetActive(true);
            shengyu_number.gameObject.SetActive(true);
            shengyu_number.text = count.ToString();
        }


    }
    public void Costype(int costType, int type)
    {
        moneyType = costType;
        typezcy = type;
        // Type 3 uses its own icon regardless of costType; it changes scale but not position.
        if (type == 3)
        {
            CoinQuan.spriteName = "youqingzhi_1";
            CoinQuanzhekou.gameObject.SetActive(false);
            CoinQuan.transform.localScale = new Vector3(20, 30, 1);
        }
        else
        {
            // Each branch sets only some of sprite, scale and position, and nothing is reset, so
            // values from an earlier call stay on the transform; other costType values leave the
            // sprite unchanged.
            if (costType == 0)//金币
            {
                CoinQuan.spriteName = "jinbia";
                CoinQuanzhekou.gameObject.SetActive(false);

                CoinQuan.transform.localPosition = new Vector3(-192, 158, 0);

            }
            else if (costType == 1)
            {
                CoinQuan.spriteName = "zuanshia";
                CoinQuanzhekou.gameObject.SetActive(false);
                CoinQuan.transform.localScale = new Vector3(25, 31, 1);
                CoinQuan.transform.localPosition = new Vector3(-182, 157, 0);
            }
            else if (costType == 5)//银子
            {
                CoinQuan.spriteName = "ui_texture_64";
                CoinQuanzhekou.gameObject.SetActive(false);
                CoinQuan.transform.localPosition = new Vector3(-167, 158, 0f);

            }
            else if (costType == 6)//积分
            {
                CoinQuan.spriteName = "ui_texture_68";//积分图片可替代
                CoinQuanzhekou.gameObject.SetActive(false);

                // For currency 6 the price label is moved rather than the icon.
                mallMoney.transform.localPosition = new Vector3(-160, 163, 0);
            }
        }


    }

    /// <summary>
    /// 1 shows the new badge, 2 the hot badge, 3 the discount badge with the strike line and
    /// discounted price, and negatives hide all of them; 0 or values above 3 change nothing.
    /// </summary>
    public void TexXS(int mallTex)
    {
        if (mallTex == 1)//xinpin
        {
            mallXian.gameObject.SetActive(false);
            mallZhekou.gameObject.SetActive(false);
            Remai.SetActive(false);
            Zhekou.SetActive(false);
            XinPin.SetActive(true);

        }
        else if (mallTex == 2)//remai
        {
            mallXian.gameObject.SetActive(false);
            mallZhekou.gameObject.SetActive(false);
            XinPin.SetActive(false);
            Zhekou.SetActive(false);
            Remai.SetActive(true);

        }
        else if (mallTex == 3)
        {
            Remai.SetActive(false);
            XinPin.SetActive(false);
            Zhekou.SetActive(true);
            // The discount icon is turned back on here even though Costype hid it.
            CoinQuanzhekou.gameObject.SetActive(true);

            mallXian.gameObject.SetActive(true);
            mallZhekou.gameObject.SetActive(true);
            // Relies on moneyType already set by Costype.
            if (moneyType == 6)
            {
                mallMoney.transform.localPosition = new Vector3(-160, 163, 0);
                CoinQuanzhekou.gameObject.SetActive(true);
                mallZhekou.transform.localPosition = new Vector3(-160, 163, 0);

            }
        }
        else if(mallTex <0)//显示原件价格
        {
            CoinQuanzhekou.gameObject.SetActive(false);

            mallXian.gameObject.SetActive(false);
            mallZhekou.gameObject.SetActive(false);
            Remai.SetActive(false);
            XinPin.SetActive(false);
            Zhekou.SetActive(false);

        }

    }

}
