/*
 * Sends a pay-button press down the payment flow picked by the integer "Platform" config value,
 * and handles the string results that come back to the private callbacks below. Some platforms
 * open an amount panel; OnConfirmPay parses its text and passes the amount to a plugin call.
 * Others open a chooser prefab whose buttons call OnChooseTypeMM or OnChooseType9H, and both open
 * the diamond shop prefab. Platforms 7, 11, 12 and 13 request a product list, which
 * onPaymentResultSucc flattens and hands to PayMoneyUIII. The static PayMoneyUIII.ckPayItemid, set
 * when a price is picked there, is the id gsCommunicateCallback passes to PayNoAccount.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using socket_struct;
public class PayControl : MonoBehaviour
{
    /// <summary>
    /// Amount panel shown for platforms 5, 6, 8 and 10. OnConfirmPay, ClosePayPanel and
    /// Payresultcallback hide it again.
    /// </summary>
    public GameObject PayPanel;
    /// <summary>
    /// OnConfirmPay parses this label's text as the amount. The text is cleared each time the panel
    /// opens.
    /// </summary>
    public UILabel PayMoney;
    public PayMoneyUIII PayMoneyUI;
    /// <summary>
    /// Parent for the result message boxes. When it is null, the success and failure messages are
    /// skipped.
    /// </summary>
    public GameObject Tishi;
    static MessageBox.OnOK mOk;

    /// <summary>
    /// Both paths go to Resources.Load, so the prefabs must sit under a Resources folder at these
    /// paths.
    /// </summary>
    public string _diamondBuyPrefabStr = "PrefabN/UI/DiamondBuy/DiamondBuyMainUI";
    public string _choosePayTypeStr = "PrefabN/UI/JapanVersion/JapanMsgPrefab";
    /// <summary>
    /// All three pay UI pieces start hidden, so nothing shows until OnPayBtnClick or a callback
    /// turns one on.
    /// </summary>
    void Awake()
    {
        PayPanel.SetActive(false);
        PayMoneyUI.gameObject.SetActive(false);
        PayMoneyUI._PhoneCardInput.gameObject.SetActive(false);

    }

	void Start () 
    {
	   
	}


    /// <summary>
    /// Creates the diamond shop prefab as a child of this object and sets its local z to -20; each
    /// call adds a new instance. OnChooseType9H and OnChooseTypeMM set DiamondBuy._uiType first,
    /// while the direct calls from OnPayBtnClick leave that value as it was.
    /// </summary>
    void OpenDiamondBuy()
    {
        GameObject _diamondBuyPanenl = null;
        GameObject prefabV = (GameObject)Resources.Load(_diamondBuyPrefabStr, typeof(GameObject));
        _diamondBuyPanenl = NGUITools.AddChild(gameObject, prefabV);

        Vector3 _position = _diamondBuyPanenl.transform.localPosition;
        _position.z = -20;
        _diamondBuyPanenl.transform.localPosition = _position;
    }
    /// <summary>
    /// Builds the chooser dialog as a child of this object at local z -200 and hands it its texts
    /// and callback names.
    /// </summary>
    void OnChoosePayStyle()
    {
        GameObject _choosePayPanenl = null;
        GameObject prefabV = (GameObject)Resources.Load(_choosePayTypeStr, typeof(GameObject));
        _choosePayPanenl = NGUITools.AddChild(gameObject, prefabV);


        Vector3 _position = _choosePayPanenl.transform.localPosition;
        _position.z = -200;
        _choosePayPanenl.transform.localPosition = _position;

        JapanMsgMgr clientMsgMgrComp = _choosePayPanenl.GetComponent<JapanMsgMgr>();
        if(clientMsgMgrComp != null)
        {
            // Platforms 15, 17 and 18 each get their own text entry. Any other platform that
            // reaches here (0 or 14) passes an empty string.
            int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            string strConsumeYuan = string.Empty;
            if(platform == 15)
            {
                strConsumeYuan = ExlDataMgr.GetText(9727);
            }else if(platform == 17)
            {
                strConsumeYuan = ExlDataMgr.GetText(9733);
            }else if(platform == 18)
            {
                strConsumeYuan = ExlDataMgr.GetText(9732);
            }

            string  strConnectMMCaller = ExlDataMgr.GetText(9726);

            // The callbacks are passed as method names with this object as target, so renaming
            // OnChooseTypeMM or OnChooseType9H breaks the buttons without a compile error.
            clientMsgMgrComp.InitData(strConsumeYuan, strConnectMMCaller, gameObject, "OnChooseTypeMM", "OnChooseType9H");
            clientMsgMgrComp.OnShowCloseBtn();
        }
    }

    /// <summary>
    /// Sets the shop to PAY_UITYPE.ALL before opening it. OnChooseTypeMM does the same with FIX.
    /// </summary>
    void OnChooseType9H()
    {
        Singleton<Game>.Instance.DiamondBuy._uiType = PAY_UITYPE.ALL;
        OpenDiamondBuy();
    }

    void OnChooseTypeMM()
    {
        Singleton<Game>.Instance.DiamondBuy._uiType = PAY_UITYPE.FIX;
        OpenDiamondBuy();
    }
    /// <summary>
    /// Handles the JSON reply of the charge request. An "error" of "true", or "false" with "data"
    /// equal to "less" (insufficient amount), both lead to PayNoAccount with the stored item id and
    /// platform. "success" shows a message, and any other value does nothing.
    /// </summary>
    private void gsCommunicateCallback(string msg)
    {
        Debug.Log("gsCommunicateCallback......:" + msg);
        // Removes every pair of adjacent double quotes, which turns an empty value such as "a":""
        // into "a": before parsing.
        msg = msg.Replace("\"\"", string.Empty);
        byte[] bResult = System.Text.Encoding.UTF8.GetBytes(msg);
        msg = System.Text.Encoding.UTF8.GetString(bResult);
        JSONObject obj = (JSONObject)JSONConvert.DeserializeObject(msg);
        string error = obj["error"].ToString();
        if (error == "true")
        {
            int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            // Skipped while no price has been picked, since ckPayItemid stays null until
            // PayMoneyUIII.SelectPayMoney sets it.
            if (!string.IsNullOrEmpty(PayMoneyUIII.ckPayItemid))
            {
                Singleton<PluginMgr>.Instance.PayNoAccount(PayMoneyUIII.ckPayItemid, platform.ToString());
            }
        }
        else if (error == "false")
        {
            string status = obj["data"].ToString();
            if (status == "less")
            {
                // 金额不足
                int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
			    if (!string.IsNullOrEmpty(PayMoneyUIII.ckPayItemid))
			    {
				    Singleton<PluginMgr>.Instance.PayNoAccount(PayMoneyUIII.ckPayItemid, platform.ToString());
			    }
            }
            else if (status == "success")
            {
                if (Tishi != null)
                {
                    MessageBox mb = new MessageBox();
                    mb.ShowSingleBtn("虚拟货币支付成功！", Tishi);
                }
            }
        }
    }

    /// <summary>
    /// PAY_FAIL with Tishi set shows a message and returns early, leaving the panels as they are.
    /// Every other result, including strings not listed, hides the amount panel, the product
    /// selector and the card form.
    /// </summary>
    private void Payresultcallback(string msg)
    {
        Debug.Log("Payresultcallback:" + msg);
        msg = msg.Replace("\"\"", string.Empty);
        byte[] bResult = System.Text.Encoding.UTF8.GetBytes(msg);
        msg = System.Text.Encoding.UTF8.GetString(bResult);
        JSONObject baiduGameOrderNo = (JSONObject)JSONConvert.DeserializeObject(msg);
        String payresult = baiduGameOrderNo["payresult"].ToString();

        if (payresult.Equals("PAY_SUCCESS"))
        {
            //支付成功
            Debug.Log("CK PAY_SUCCESS:");
        }
        else if (payresult.Equals("PAY_FAIL"))
        {
            Debug.Log("CK PAY_FAIL:");
            MessageBox mb = new MessageBox();
            if (Tishi != null)
            {
                mb.ShowSingleBtn("充值失败！", Tishi);
                return;
            }
        }
        else if (payresult.Equals("PAY_UNKNOWN"))
        {
            Debug.Log("CK PAY_UNKNOWN:");
        }
        else if (payresult.Equals("PAY_CANCELED"))
        {
            Debug.Log("CK PAY_CANCELED:");
        }

        PayPanel.SetActive(false);
        PayMoneyUI.gameObject.SetActive(false);
        PayMoneyUI._PhoneCardInput.gameObject.SetActive(false);
    }

    /// <summary>
    /// The reply has the form "code:text". When the code is "0", the part between the first and
    /// second colon is shown, e.g. "0:Order failed" shows "Order failed". A "0" reply with no colon
    /// throws an IndexOutOfRangeException. The loading indicator is closed in every other case.
    /// </summary>
    private void AZGetOrderCallBack(string bSuc)
    {
        if (bSuc.Split(':')[0] == "0")
        {
            MessageBox mb = new MessageBox();
            mb.ShowSingleBtn(bSuc.Split(':')[1], gameObject, () => { }, -99999);
        }

        LittleLoading.Close();
    }

    /// <summary>
    /// Only logs the reply and closes the loading indicator; nothing is shown to the player.
    /// </summary>
    private void onPaymentResultFail(string msg)
    {
        Debug.Log("onPaymentResultFail:" + msg);
        LittleLoading.Close();
    }

    /// <summary>
    /// Flattens the product-list reply. billingInfo is an array of groups, each with a title, a
    /// type and a product array. Each product becomes one CKPayPo carrying its own id and price but
    /// the group's title and type; one group of type "alipay-mobile" with two products gives two
    /// entries of that type.
    /// </summary>
    private void onPaymentResultSucc(string msg)
    {
        Debug.Log("onPaymentResultSucc:" + msg);
        LittleLoading.Close();
        msg = msg.Replace("\"\"", string.Empty);
        byte[] bResult = System.Text.Encoding.UTF8.GetBytes(msg);
        msg = System.Text.Encoding.UTF8.GetString(bResult);
        JSONObject comRes = (JSONObject)JSONConvert.DeserializeObject(msg);
        JSONArray billingInfos = comRes["billingInfo"] as JSONArray;
        List<CKPayPo> myList = new List<CKPayPo>();
        // 遍历道具分组数目
        for(int a = 0; a < billingInfos.Count; a++)
        {
            JSONObject product = billingInfos[a] as JSONObject;
            // 获取道具列表
            JSONArray item = product["product"] as JSONArray;
            // 道具说明
            string comTitle = product["title"].ToString();
            // 跳转H5道具页时的说明
            string desc = product["desc"].ToString();
            // 道具类型
            string type = product["type"].ToString();
            // 道具类型不同费率的标识
            int promo_mode = Convert.ToInt32(product["promo_mode"].ToString());

            // 遍历道具列表
            for(int b = 0; b < item.Count; b++)
            {
                // 配置中的道具
                JSONObject items = item[b] as JSONObject;
                string id = items["id"].ToString();
                string unit = items["unit"].ToString();
                string title = items["title"].ToString();
                string description = items["desc"].ToString();
                string promo_token = items["promo_token"].ToString();
                string currency = items["currency"].ToString();
                string price = items["price"].ToString();
                int token = Convert.ToInt32(items["token"].ToString());
                int promo_tokens = Convert.ToInt32(items["promo_token"].ToString());
                            
                CKPayPo po = new CKPayPo();
                po.payId = id;
                po.name = comTitle;
                po.price = price;
                po.type = type;
                myList.Add(po);
            }
        }

        // Activated before Fill, so the selector's OnEnable hides the card form first. Fill is
        // called with step 0, the list of payment types.
        PayMoneyUI.gameObject.SetActive(true);
        PayMoneyUI.Fill(myList, 0);
        
    }

    /// <summary>
    /// Chooses the flow by the Platform value. Values not listed here do nothing.
    /// </summary>
    public void OnPayBtnClick()
    {
        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");

        // These platforms go through the chooser dialog.
        if (platform == 0 || platform == 14 || platform == 17 || platform == 18 || platform == 15) 
        {
            OnChoosePayStyle();		
        }
        else if (platform == 1)
        {
            Singleton<PluginMgr>.Instance.UCSDKPay(Game.ClientRoleInfo.role_id.ToString(), Game.ClientRoleInfo.role_name);
        }
        else if (platform == 2)
        {
            //360
            Singleton<PluginMgr>.Instance.QiHoo360SDKPay(Game.ClientRoleInfo.role_id.ToString(), Game.ClientRoleInfo.role_name, 0);
        }
        else if (platform == 3)
        {
            Singleton<PluginMgr>.Instance.DuoKuSDKPay();
        }
        else if (platform == 4)
        {
            //当乐
            Singleton<PluginMgr>.Instance.DJSDKPay();
        }
        else if (platform == 5)
        {
            // Platforms 5, 6, 8 and 10 only open the amount panel with an empty amount; the plugin
            // call happens in OnConfirmPay.
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
        else if (platform == 6)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
        else if (platform == 19)
        {
            OpenDiamondBuy();
        }
        else if (platform == 10)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
        else if (platform == 7 || platform == 11 || platform == 12 || platform == 13)
        {
            // Shows the loading indicator, then asks for the product list. Both
            // onPaymentResultSucc and onPaymentResultFail close the indicator.
            LittleLoading.Open(10, true);
            Singleton<PluginMgr>.Instance.CKGetPayList();
        }
        else if (platform == 8)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
		else if(platform == 100 || platform == 110)
		{
			OpenDiamondBuy();
		}
    }

    /// <summary>
    /// Hides the amount panel first, then checks the amount and passes it to the call for platforms
    /// 2, 5, 6, 8 or 10. Other platforms do nothing.
    /// </summary>
    void OnConfirmPay()
    {
        PayPanel.SetActive(false);
        // TryParse overwrites this starting value in every case, with 0 on failure.
        int num = -1000000;
        // "50" pays 50, and "0" passes the check and is sent. "-5", "abc", empty text, or a number
        // beyond the int range shows text 3412 instead.
        if (int.TryParse(PayMoney.text, out num))
        {
            if (num < 0)
            {
                string txt = ExlDataMgr.GetText(3412);
                Game.ShowSystemText(GCGameText_bw.GC_Text_3412);
                return;
            }
            int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            if (platform == 2)
            {
                Singleton<PluginMgr>.Instance.QiHoo360SDKPay(Game.ClientRoleInfo.role_id.ToString(), Game.ClientRoleInfo.role_name, num);
            }
            else if (platform == 5)
            {
                LittleLoading.Open(10, true);
                // The amount goes into Game._payMoney before the order request, because
                // GetPayOrder takes no amount argument.
                Game._payMoney = num;
                GameSendMsg.GetPayOrder();
                
            }
            else if (platform == 6)
            {
                Singleton<PluginMgr>.Instance.WDJSDKPay(num);
            }
            else if (platform == 8)
            {
                LittleLoading.Open(10, true);
                Singleton<PluginMgr>.Instance.AZPay(num.ToString());
            }
            else if (platform == 10)
            {
                //越狱91
                Singleton<PluginMgr>.Instance.Pay91Android(num);
            }
        }
        else
        {
            string txt = ExlDataMgr.GetText(3412);
            Game.ShowSystemText(GCGameText_bw.GC_Text_3412);
        }
    }

    void ClosePayPanel()
    {
        PayPanel.SetActive(false);
    }

    /// <summary>
    /// Sends the raw purchase payload to the server together with its MD5 hash.
    /// </summary>
    private void IOS_Payment_Callback(string msg)
    {
        string md5Str = string.Empty;
        md5Str = MD5.Encrypt(msg);
        GameSendMsg.SendAppStoreBookID(md5Str, msg);
    }
}
