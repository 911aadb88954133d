/// <summary>
/// 装备外观类型
/// </summary>
public enum BodyWaponNumEnum
{
    /// <summary>
    /// BODY is 0, so default(BodyWaponNumEnum) is the body slot.
    /// </summary>
    BODY = 0,
    WEAPON = 1,
}
