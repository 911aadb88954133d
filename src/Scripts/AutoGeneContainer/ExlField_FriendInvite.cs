/// <summary>
/// Binds the FriendInvite table's columns to static readonly fields of the same names: Id, NeedNum
/// and NeedLevel, then five reward groups. Each group is made of WinType_n with Win_n_1 and
/// Win_n_2, giving 18 fields in all. The groups are individual fields rather than arrays, so adding
/// a sixth group takes three new fields and three new GetFieldByName calls. The static constructor
/// fills them once, on first use of the class. If ExlDataMgr.FriendInvite is null at that moment,
/// every field stays 0 for the rest of the process.
/// </summary>
public class ExlField_FriendInvite
{
	public static readonly int Id;

	public static readonly int NeedNum;

	public static readonly int NeedLevel;

	public static readonly int WinType_1;

	public static readonly int Win_1_1;

	public static readonly int Win_1_2;

	public static readonly int WinType_2;

	public static readonly int Win_2_1;

	public static readonly int Win_2_2;

	public static readonly int WinType_3;

	public static readonly int Win_3_1;

	public static readonly int Win_3_2;

	public static readonly int WinType_4;

	public static readonly int Win_4_1;

	public static readonly int Win_4_2;

	public static readonly int WinType_5;

	public static readonly int Win_5_1;

	public static readonly int Win_5_2;

	static ExlField_FriendInvite()
	{
		ExlData_bw friendInvite = ExlDataMgr.FriendInvite;
		if (null != friendInvite)
		{
			friendInvite.GetFieldByName("Id", out ExlField_FriendInvite.Id);
			friendInvite.GetFieldByName("NeedNum", out ExlField_FriendInvite.NeedNum);
			friendInvite.GetFieldByName("NeedLevel", out ExlField_FriendInvite.NeedLevel);
			friendInvite.GetFieldByName("WinType_1", out ExlField_FriendInvite.WinType_1);
			friendInvite.GetFieldByName("Win_1_1", out ExlField_FriendInvite.Win_1_1);
			friendInvite.GetFieldByName("Win_1_2", out ExlField_FriendInvite.Win_1_2);
			friendInvite.GetFieldByName("WinType_2", out ExlField_FriendInvite.WinType_2);
			friendInvite.GetFieldByName("Win_2_1", out ExlField_FriendInvite.Win_2_1);
			friendInvite.GetFieldByName("Win_2_2", out ExlField_FriendInvite.Win_2_2);
			friendInvite.GetFieldByName("WinType_3", out ExlField_FriendInvite.WinType_3);
			friendInvite.GetFieldByName("Win_3_1", out ExlField_FriendInvite.Win_3_1);
			friendInvite.GetFieldByName("Win_3_2", out ExlField_FriendInvite.Win_3_2);
			friendInvite.GetFieldByName("WinType_4", out ExlField_FriendInvite.WinType_4);
			friendInvite.GetFieldByName("Win_4_1", out ExlField_FriendInvite.Win_4_1);
			friendInvite.GetFieldByName("Win_4_2", out ExlField_FriendInvite.Win_4_2);
			friendInvite.GetFieldByName("WinType_5", out ExlField_FriendInvite.WinType_5);
			friendInvite.GetFieldByName("Win_5_1", out ExlField_FriendInvite.Win_5_1);
			friendInvite.GetFieldByName("Win_5_2", out ExlField_FriendInvite.Win_5_2);
		}
	}
}
