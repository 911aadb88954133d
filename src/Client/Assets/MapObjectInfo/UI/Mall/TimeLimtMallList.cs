/*
 * One row of the limited-time mall: it holds the row's labels and sprites and asks the player to
 * confirm before sending a buy request for its item. After a successful buy, OnBuyMallSuccess
 * refreshes the currency labels through the owning MallUI and floats a tip over the row.
 */
using UnityEngine;

public class TimeLimtMallList : MonoBehaviour
{
    public int _ItemId;
    public int _MallSpeed;
    public int _MallNum;
    public int _MallTypes;
    public UISprite _MallType;
    public UILabel _MallTimeLab;
    public UILabel _MallName;
    public UILabel _MallOldMoneyNum;
    public UILabel _MallNewMoneyNum;
    public UISprite _MallOldMoneySprSj;
    public UISprite _MallNewMoneySprSj;
    public UISprite _MallOldMoneySprSQ;
    public UISprite _MallNewMoneySprSQ;
    public UITexture _ItemTexture;
    public GameObject _TipBoxs;
    public GameObject _MessageParend;
    public UIImageButton Comm_Bt2;
    public UISprite _ShuXian;
    public MallUI _mallui;
   

    // Use this for initialization
    void Start()
    {

    }

    public void OnBuyMallSuccess()
    {
        this._mallui.Personvip();
        this.SetTextTip();
    }
    private void SetTextTip()
    {
        TextTip.Add("PrefabN/UI/TextTip", this._TipBoxs, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0, 20, 0));
    }

    private void MallGouMai()
    {
        // int.Parse throws on non-numeric text, so the new-price label must hold a plain integer.
        int mall_count = int.Parse(_MallNewMoneyNum .text );
        // _MallSpeed picks the confirmation text: 1 and 6 each have their own, and any other value
        // shows nothing and sends nothing. The request carries only _ItemId and is sent only when
        // the player confirms.
        if (this._MallSpeed == 1)
        {
            MessageBox mbox = new MessageBox();
            mbox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9138), mall_count), _MessageParend,
                 new MessageBox.OnOK(() =>
                 {
                     GameSendMsg.SendBuyActivityItems(this._ItemId);
                    
                 }), null, -99999);
   
        }
        if (this._MallSpeed == 6)
        {
            MessageBox mbox = new MessageBox();
            mbox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9015), mall_count), _MessageParend,
                 new MessageBox.OnOK(() =>
                 {
                     GameSendMsg.SendBuyActivityItems(this._ItemId);
                    
                 }), null, -99999);
           
        }
    }
}
