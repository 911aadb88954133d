/// <summary>
/// Lists slot numbers. WEAPON has no initializer, so it is 0, and the others run from 1 to 8. MAX
/// is 9, which equals the number of slots.
/// </summary>
public class ExlField_GameEquipSlot
{
	public static readonly int BODY = 1;

	public static readonly int HEAD = 2;

	public static readonly int SHOE = 3;

	public static readonly int NECKLACE = 4;

	public static readonly int RING = 5;

	public static readonly int SHOULDER = 6;

	public static readonly int LEG = 7;

	public static readonly int WEAPON;

	public static readonly int FASHION = 8;

	public static readonly int MAX = 9;
}
