/// <summary>
/// NPC商店类型 (NPC表的商店列, 0为无商店)
/// </summary>
public enum GCShopType_bw
{
    GC_None = 0,
    GC_Baoshi = 1,  //宝石商店
    GC_Equip = 2,   //装备商店
}
