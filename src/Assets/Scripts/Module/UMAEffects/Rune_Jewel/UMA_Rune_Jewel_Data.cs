/*
 * Enums naming the context a jewel or rune tooltip opens from, and a XiLian kind, bag or
 * equipment.
 */
using UnityEngine;

public enum Enum_Jewel_ToolTip
{
    Enum_JewelTT_None = 0,
    Enum_JewelTT_FormMat,
    Enum_JewelTT_FormJewel,
    Enum_JewelTT_Package,
}

public enum Enum_Rune_ToolTip
{
    Enum_RuneTT_None = 0,
    Enum_RuneTT_Package,
    Enum_RuneTT_Equip,
}

public enum Enum_XiLian_Type
{
    Enum_XiLian_None = 0,
    Enum_XiLian_Bag = 1,
    Enum_XiLian_Equip = 2,
}
