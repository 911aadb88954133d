/*
 * Resets the mall preview model to the player's current look when clicked. It reads the fashion,
 * body and weapon slots of the equipment bag and passes body and weapon names to the
 * MallController under MallCon. An equipped fashion item replaces both the body name and the
 * weapon name, the weapon coming from the fashion's paired weapon id.
 */
using UnityEngine;

public class MallHuanyuan : MonoBehaviour {

    public GameObject MallCon;


    void OnClick()
    {
        if (MallCon != null)
        {
            MallController controller = MallCon.GetComponentInChildren<MallController>();
            int fashionId = 0;
            string bodyId = string.Empty;
            string weaponid = string.Empty;//zhuangbei
            if(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION)!=null)
                        {

                fashionId = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION).GetItemID_bw();

            }

            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY) != null)
            {
                bodyId = ExlField_GameEquip.GetEquipName_bw(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY).GetItemID_bw());
            }
            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON) != null)
            {
                weaponid = ExlField_GameEquip.GetEquipName_bw(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON).GetItemID_bw());
            }

            // Fashion takes priority, e.g. any fashion id above 0 overwrites names already taken
            // from the body and weapon slots.
            if (fashionId>0)
            {
                bodyId = ExlField_GameEquip.GetEquipName_bw(fashionId);

                int wuq=ExlField_Fashion.GetFashionWeapon(fashionId);
                weaponid=ExlField_GameEquip.GetEquipName_bw(wuq);

            }

            // Empty slots leave the strings as string.Empty, not null, so both setters are still
            // called with an empty name.
            if(bodyId!=null)
            controller.SetBodyEquip(bodyId);
            if(weaponid!=null)
            controller.SetWeaponEquip(weaponid);
        }
    }
}
