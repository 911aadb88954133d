/// <summary>
/// 场景物品(Cargo表CargoType)效果
/// </summary>
public enum CargoEffectEnum
{
    /// <summary>触发切换到下一场景</summary>
    TRIGGER = 5,
}
