/*
 * Try-on button: reads the item id from the commodity's id label and checks it against the
 * player's profession with the same power-of-two equality used for buying. On a match it looks up
 * the GameEquip row with that id and shows its Avatars value as the body on the mall preview;
 * otherwise it shows a system text.
 */
using UnityEngine;

public class MallShiChuan : MonoBehaviour {

    public MallTex Commodity;
    int zhiye;

	// Use this for initialization
	void Start () {
       
        zhiye = Game.ClientRoleInfo.profession;
	}
	
	// Update is called once per frame
	void Update () {
	}


    void OnClick()
    {

        MallTex malltex = Commodity.GetComponent<MallTex>();

        // The same id indexes both the Item table and the GameEquip table below; int.Parse throws
        // on non-numeric label text.
        int itemid = int.Parse(malltex.mallM_id.text);

        ExlRow_bw itemRow = ExlDataMgr.Item.GetRowByIndex(itemid);

        int bianshen = (int)itemRow.GetRowField(ExlField_Item.UseRole_1);

        if (Commodity != null)
        {
            if (Mathf.Pow(2, zhiye) == bianshen)
            {

                ExlRow_bw ICW = ExlDataMgr.GameEquip.GetRowByIndex(itemid);

                string bodyid = ICW.GetRowField(ExlField_GameEquip.Avatars).ToString();

                MallController controller = Commodity.mallUI.GetComponentInChildren<MallController>();
                controller.SetBodyEquip(bodyid);
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9125);
            }

        }
    }
}
