/*
 * Clicking sends an unequip request for the linked cell's Group and Index, and sends nothing until
 * a cell is set.
 */
using UnityEngine;

public class AngelBlessUnloadItem_bw : MonoBehaviour
{
    private AngelBlessItemCell_bw _Item;
    void OnClick()
    {
        if (this._Item != null)
        {
            GameSendMsg.AlchemyPowerEquipOff_bw(this._Item.Group, this._Item.Index);
        }
    }
    public void SetAngelBlessItem_bw(AngelBlessItemCell_bw item)
    {
        _Item = item;
    }
}
