//神力界面上的角色模型: AngelBlessEquip_bw通过它换装备外形
public interface IAngelEquipOwner_bw
{
    /// <summary>
    /// Applies an equipment item's look to the shown model.
    /// </summary>
    void SetEquipAvatar(ClientItem equip);
    /// <summary>
    /// Clears the look for one part id.
    /// </summary>
    void ClearEquipAvator(int partID);
}
