/// <summary>
/// Named integer codes 1 through 5; the fields are static but writable.
/// </summary>
public class EnergyType
{
    public static int simple = 1;
    public static int general = 2;
    public static int hard = 3;
    public static int elite = 4;
    public static int multi = 5;
}
