/// <summary>
/// Holds five static codes numbered 100 to 104 and a _MaxLevel of 500. None of them is readonly, so
/// any code can change them at runtime.
/// </summary>
public class ConfigType
{
	public static int _FriendLamp = 100;

	public static int _PvpNotFriend = 101;

	public static int _PvpsFriend = 102;

	public static int _PveNotFriend = 103;

	public static int _PveFriend = 104;

	public static int _MaxLevel = 500;
}
