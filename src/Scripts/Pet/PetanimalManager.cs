/// <summary>
/// Plain holder of pet state and attribute values; every field is read and written directly by
/// other code.
/// </summary>
public class PetanimalManager
{
    public int petState = 0;//激活状态
    public int petJie = 0;//神兽进阶
    public int petBlessing = 0;//每日祈福的次数
    public int petBlessingOil = 0;//每日祈福提升属性的次数
    public float petMing = 0.06f;//寿命
    public float petLiliang = 0.014f;//力量
    public float petZhili = 0.008f;//智力
    public float petJueji = 0.011f;//加成角色的绝技攻击力
    public float petShanghai = 0.006f;//c角色的绝技攻击力
    public int petDanYao = 0;//丹药数量
    public string[] modifyList = null;
    /// <summary>
    /// 调用的界面s
    /// </summary>
    public string PanelPrefabPath = null;
}
