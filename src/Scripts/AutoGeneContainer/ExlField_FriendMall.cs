/*
 * Binds the FriendMall table's eight columns to static fields on first use of the class. They are
 * left at 0 if the table is null.
 */
using System;

public class ExlField_FriendMall
{
	public static readonly int mID;

	public static readonly int Random_Type;

	public static readonly int Item_ID;

	public static readonly int Count;

	public static readonly int Num;

	public static readonly int MinLevel;

	public static readonly int MaxLevel;

	public static readonly int Pro;

	static ExlField_FriendMall()
	{
		ExlData_bw friendMall = ExlDataMgr.FriendMall;
		if (null != friendMall)
		{
			// The ID column goes into mID. Every other field shares its column's name.
			friendMall.GetFieldByName("ID", out ExlField_FriendMall.mID);
			friendMall.GetFieldByName("Random_Type", out ExlField_FriendMall.Random_Type);
			friendMall.GetFieldByName("Item_ID", out ExlField_FriendMall.Item_ID);
			friendMall.GetFieldByName("Count", out ExlField_FriendMall.Count);
			friendMall.GetFieldByName("Num", out ExlField_FriendMall.Num);
			friendMall.GetFieldByName("MinLevel", out ExlField_FriendMall.MinLevel);
			friendMall.GetFieldByName("MaxLevel", out ExlField_FriendMall.MaxLevel);
			friendMall.GetFieldByName("Pro", out ExlField_FriendMall.Pro);
		}
	}
}
