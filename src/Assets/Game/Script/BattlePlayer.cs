/// <summary>
/// 战斗角色
/// </summary>
public class BattlePlayer
{
    /// <summary>
    /// 职业(与服务器profession一致, 见PlayerPojo_bw.GetPlayerByOccupation)
    /// </summary>
    public enum Profession
    {
        Soldier = 0,
        Spirit = 1,
        Shooter = 2,
        Priest = 3,
    }
}
