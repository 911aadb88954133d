/// <summary>
/// Holds one constant, MAX_ITEM_COUNT, set to 6 at type initialisation.
/// </summary>
public class ExlField_EquipMakeConst
{
    public static readonly int MAX_ITEM_COUNT = 6;
}
