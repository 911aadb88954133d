/*
 * Two-step product picker built from the CKPayPo list that PayControl passes in. Fill with uiType
 * 0 shows one row per distinct payment type. Clicking a row reaches SelctPayType through
 * UIButtonMessage, which stores the type in payType and refills with uiType 1, listing that type's
 * distinct prices in numeric order. Clicking a price runs SelectPayMoney, which stores the
 * matching product id in the static ckPayItemid and then either opens the phone card form or
 * starts the charge. PhoneCardInputConfirm later sends the card details for that same id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class PayMoneyUIII : MonoBehaviour
{
    /// <summary>
    /// Header label; Fill sets its text inside the row loop.
    /// </summary>
    public UILabel _label;
    /// <summary>
    /// Grid parent that holds the rows. Fill clears it and repositions it.
    /// </summary>
    public GameObject _PayMoneyParent;
    /// <summary>
    /// Row template. Each row must carry UIDragObject, UIButtonMessage and PaymentList, since Fill
    /// uses them without null checks.
    /// </summary>
    public GameObject _PaymentList;

    public GameObject _PhoneCardInput;

    /// <summary>
    /// The whole list from the last Fill call. Keeping it lets step 1 and SelectPayMoney filter the
    /// same data.
    /// </summary>
    private List<CKPayPo> ckPayPoList;
    /// <summary>
    /// Payment type chosen at step 0; null until a type row is clicked.
    /// </summary>
    private string payType;

    /// <summary>
    /// Static, so PayControl's callbacks can read it. It holds the product id of the last price
    /// picked and is never cleared here.
    /// </summary>
    public static string ckPayItemid = null;
    static MessageBox.OnOK mOk;
    static MessageBox.OnOK mOk2;

    /// <summary>
    /// Hides the card form every time the selector is shown.
    /// </summary>
    void OnEnable()
    {
        if(_PhoneCardInput != null)
        {
            _PhoneCardInput.gameObject.SetActive(false);
        }
    }
    public void Fill(List<CKPayPo> args, int uiType)
    {
        // Old rows are removed at once, before the new rows are added, so the grid lays out only
        // the new rows.
        NGUITools.RemoveChildImmediate(_PayMoneyParent.transform);
        ckPayPoList = args;
        List<string> payInfo = new List<string>();
        foreach (CKPayPo cc in ckPayPoList)
        {
            // Step 0 collects each type once, in first-seen order. Step 1 collects each price
            // once, for the chosen type only, and lists nothing while payType is null. Any other
            // uiType gives an empty list.
            if(uiType == 0)
            {
                if (!payInfo.Contains(cc.type))
                {
                    payInfo.Add(cc.type);
                }
            }
            else if(uiType == 1)
            {
                if (payType != null && cc.type == payType &&  !payInfo.Contains(cc.price))
                {
                    payInfo.Add(cc.price);
                }
            }
        }
        // CompareFunc gives integer order, so prices "30", "6", "100" become 6, 30, 100. Plain
        // string order would give "100", "30", "6".
        if (uiType == 1)
        {
            // 对金钱数据进行排序
            payInfo.Sort(CompareFunc);
        }

        

        int tempNum = 1;
        foreach (string s in payInfo)
        {
            GameObject go = NGUITools.AddChild(_PayMoneyParent, _PaymentList);
            UIDragObject tempDragObject = go.GetComponent<UIDragObject>();
            tempDragObject.target = _PayMoneyParent.transform;
            UIButtonMessage tempButtonMessage = go.GetComponent<UIButtonMessage>();
            tempButtonMessage.target = gameObject;

            // Rows are named PayItemC1, PayItemC2 and so on, in list order.
            go.name = "PayItemC" + tempNum;

            PaymentList payItemInfo = go.GetComponent<PaymentList>();
            if (uiType == 0)
            {
                // The header is set once per row, so with an empty list it keeps its previous
                // text.
                _label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9464);
                // A type not matched below keeps the template's name text, but the row still works
                // because payType is set further down. The 14 card types also get isPhoneCard.
                // SelectPayMoney checks its own copy of the same 14 names rather than reading
                // isPhoneCard, so both lists must change together.
                if (s.Equals("union_pay_huajian_buyu"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9461);
                }
                else if (s.Equals("alipay-mobile"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9462);
                }
                else if(s.Equals("easyown"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9554);
                    payItemInfo.isPhoneCard = true;
                }
                else if(s.Equals("cucard"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9555);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("ctcard"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9556);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("jiuyou"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9557);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("junnet"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9558);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("netease"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9559);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("qqcard"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9560);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("sndacard"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9561);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("sohu"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9562);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("tianhong"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9563);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("tianxia"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9564);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("wanmei"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9565);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("zhengtu"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9566);
                    payItemInfo.isPhoneCard = true;
                }
                else if (s.Equals("zongyou"))
                {
                    payItemInfo._PayName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9567);
                    payItemInfo.isPhoneCard = true;
                }

                payItemInfo.payType = s;
                // UIButtonMessage calls this method name on this object, so renaming SelctPayType
                // breaks the rows without a compile error.
                tempButtonMessage.functionName = "SelctPayType";
            }
            else if(uiType == 1)
            {
                _label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9465);
                // Row text is the price followed by a suffix text.
                payItemInfo._PayName.text = s + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9463);
                payItemInfo.payNum = s;
                tempButtonMessage.functionName = "SelectPayMoney";
            }
            

            tempNum++;
        }
        // The UIGrid lays out the rows once all of them are added.
        _PayMoneyParent.GetComponent<UIGrid>().Reposition();
    }

    // 选择付款类型
    void SelctPayType(GameObject obj)
    {
        // Step 0 click: stores the row's type and refills from the stored list at step 1.
        PaymentList payItemInfo = obj.GetComponent<PaymentList>();
        payType = payItemInfo.payType;
        Fill(ckPayPoList, 1);
    }

    // 选择付款类型金额
    void SelectPayMoney(GameObject obj)
    {
        Debug.Log("SelectPayMoney...................");
        // This method does not close the loading indicator it opens here.
        LittleLoading.Open(2f, true);
        PaymentList payItemInfo = obj.GetComponent<PaymentList>();

        if(ckPayPoList != null)
        {
            foreach (CKPayPo cc in ckPayPoList)
            {
                // The first product that matches both the clicked price and the chosen type wins;
                // later duplicates are ignored.
                if (cc.price == payItemInfo.payNum && payType == cc.type)
                {
                    bool isNeedInput = false;
                    if(payType.Equals("easyown"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("cucard"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("ctcard"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("jiuyou"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("junnet"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("netease"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("qqcard"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("sndacard"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("sohu"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("tianhong"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("tianxia"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("wanmei"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("zhengtu"))
                    {
                        isNeedInput = true;
                    }
                    else if(payType.Equals("zongyou"))
                    {
                        isNeedInput = true;
                    }

                    // Set before either branch, so PhoneCardInputConfirm and
                    // PayControl.gsCommunicateCallback both use this id.
                    ckPayItemid = cc.payId;
                    if (isNeedInput)
                   {
                        _PhoneCardInput.SetActive(true);
                    }
                    else
                    {
                        // int.Parse throws a FormatException for a price such as "6.5", so prices
                        // must be whole numbers; CompareFunc already requires the same at step 1.
                        int payMoney = int.Parse(cc.price);
                        Singleton<PluginMgr>.Instance.CKgsCommunicate(payMoney);
                    }
                    break;
                   
                }
            }
        }
        else
        {
            Debug.Log("ckPayPoList is null-----------------......");
        }
    }



    /// <summary>
    /// Checks the card number, then the password. If a field is empty, a message appears under the
    /// "Main" object, or nothing appears if no such object exists, and the method returns without
    /// paying.
    /// </summary>
    void PhoneCardInputConfirm(GameObject obj)
    {
        PhoneCardInput info = _PhoneCardInput.GetComponent<PhoneCardInput>();
        string phoneNum = info.PhoneNumLab.text;
        if (string.IsNullOrEmpty(phoneNum))
        {
            // 提示：请输入手机卡号。
            MessageBox mb = new MessageBox();
            GameObject mainPanel = null;
            if (mainPanel == null && GameObject.Find("Main") != null)
            {
                mainPanel = GameObject.Find("Main");
                mb.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9568), mainPanel, () => { }, -99999);
            }
            return;
        }

        string phonePassword = info.PhonePasswordLab.text;
        if (string.IsNullOrEmpty(phonePassword))
        {
            // 提示：请输入手机卡密码。
            MessageBox mb = new MessageBox();
            GameObject mainPanel = null;
            if (mainPanel == null && GameObject.Find("Main") != null)
            {
                mainPanel = GameObject.Find("Main");
                mb.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9569), mainPanel, () => { }, -99999);
            }
            return;
        }

        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        // Sends the ckPayItemid that SelectPayMoney set when it opened this form, with the
        // platform passed as a string.
        Singleton<PluginMgr>.Instance.PayByAccount(ckPayItemid,platform.ToString(), phoneNum, phonePassword);
        
    }

    

    /// <summary>
    /// 比较 点券 两个对象。
    /// </summary>
    /// <param name="a">对比1</param>
    /// <param name="b">对比2</param>
    /// <returns>-1,0,1 分别对应 1比2小，相等，比2大。</returns>
    static int CompareFunc(string a, string b)
    {
        Debug.Log("CompareFunc");

        // Both strings must parse as int, or the sort throws.
        int a1 = int.Parse(a);
        int b1 = int.Parse(b);
        if (a1 < b1)
        {
            return -1;
        }
        else if (a1 > b1)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Only hides the card form; ckPayItemid keeps its value.
    /// </summary>
    void ClosePhoneCardPanel()
    {
        _PhoneCardInput.SetActive(false);
    }


}
