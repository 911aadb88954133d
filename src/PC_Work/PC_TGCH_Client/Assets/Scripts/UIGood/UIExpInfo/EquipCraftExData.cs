/// <summary>
/// 进入装备打造界面的传参
/// </summary>
public class OpenEquipCraftData//用于记录这次是从什么地方开启的装备打造
{
    public ClientItem craftItem;
    /// <summary>
    /// CraftEquipMgr_bw stores this as its bag id; craftItem supplies its slot and record ids.
    /// </summary>
    public int choose_equip_bag;
    public OpenEquipCraftData(int bag, ClientItem item)
    {
        this.choose_equip_bag = bag;
        this.craftItem = item;
    }
}
