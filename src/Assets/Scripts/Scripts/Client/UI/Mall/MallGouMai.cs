/*
 * Confirms and sends a purchase request for one mall entry when its buy button is clicked. Start
 * copies the price text, mall id, currency type, type code and item id from the linked MallTex,
 * along with the player's profession. Those values must already be set on the MallTex by then.
 * OnClick rejects class-22 items that do not match the profession. It then picks a confirmation
 * text by type code and currency, and the dialog's confirm callback sends SendBuyGoods with the
 * mall id.
 */
using UnityEngine;

public class MallGouMai : MonoBehaviour {

    
    public MallTex malltex;

    public GameObject MessageParend;
    private string mallMoney;
    int itemid;
    private int mallid;
    private int MoneyType;
    private int Typezcy;
    int zhiye;

	// Use this for initialization
	void Start () {

        // These values are copied once, so later changes to the MallTex fields or price label are
        // not seen by OnClick.
        mallMoney = malltex.mallMoney.text;
        mallid = malltex.mallid;
        MoneyType = malltex.moneyType;
        Typezcy = malltex.typezcy;
       zhiye = Game.ClientRoleInfo.profession;
       itemid = malltex.mallItemid;
	}
	
	// Update is called once per frame
	void Update () {


        }

    void OnClick() {
        // int.Parse throws if the price label holds anything other than a plain integer.
        int money = int.Parse(mallMoney);

        ExlRow_bw itemRow = ExlDataMgr.Item.GetRowByIndex(itemid);

        if ((int)itemRow.GetRowField(ExlField_Item.Class) == 22)
        {
            int Inzhiye = (int)itemRow.GetRowField(ExlField_Item.UseRole_1);
            // UseRole_1 is compared for equality with 2 to the power of the profession, e.g.
            // profession 3 needs the value 8; a value with more than one bit set, such as 12,
            // matches no profession.
            if (Mathf.Pow(2, zhiye) == Inzhiye)
            {
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9125);
                return;
            }

        }


        // Type code 3 is checked before the currency, so it wins whatever MoneyType holds;
        // currency types other than 0, 1, 5 and 6 open no dialog at all.
        if (Typezcy == 3)//zhengchangyouqing
        {
            MessageBox box = new MessageBox();
            box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9638), money), MessageParend, () =>
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
        }
        else if (MoneyType == 0)//tongqian
        {
            MessageBox box = new MessageBox();
            box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9136), money), MessageParend, () =>
            {
                // Gold is checked only for currency 0, and only when the player confirms, not when
                // the dialog opens.
                if (Game.ClientRoleInfo.gold < money)
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_1102);
                }
                else
                {

                    GameSendMsg.SendBuyGoods(mallid);
                }
            }, null);
        }
        else if (MoneyType == 1)//zhuanshi
        {
            MessageBox box = new MessageBox();
            box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9138), money), MessageParend, () =>
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
        }
        else if (MoneyType == 5)//yinzi
        {
            MessageBox box = new MessageBox();
            box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9137), money), MessageParend, () =>
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
        }
        else if (MoneyType == 6)//ji fen
        {
            MessageBox box = new MessageBox();
            box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9015), money), MessageParend, () =>
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
        }
    }
}
