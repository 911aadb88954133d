/// <summary>
/// buff效果编号及同步上限
/// </summary>
public partial class BufferMgr_bw
{
    /// <summary>霸体: 受击时buff不生效</summary>
    public static int BE_ATTACKED_IN_IRONBODY = 16000;
    /// <summary>无敌</summary>
    public static int BE_ATTACKED_IN_INVINCIBLE = 17000;
    /// <summary>一次攻击最多附带的buff数</summary>
    public static int MaxBufferEffectNum = 3;
}
