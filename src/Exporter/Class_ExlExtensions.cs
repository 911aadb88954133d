/// <summary>
/// Maps column header names of loaded spreadsheet tables to integer column numbers, with one static
/// class per table held by ExlDataMgr. Each static constructor runs once, on the class's first use.
/// It looks up each header with GetFieldByName and stores the result in a static readonly int,
/// which callers later pass to GetFieldByRowAndNum to read cells. If the table is null at that
/// moment, the constructor returns early and the column fields stay 0 for good, because a static
/// constructor never reruns, so the table must be loaded before any member of its class is touched.
/// A few classes add lookups that scan every row linearly: stone level by item id, title data by
/// prestige threshold, and the top tower floor.
/// </summary>
public class ExlField_SkInit
{
  /// <summary>
  /// Each field below receives the column number for the SkInit header of the same spelling and
  /// reads 0 until the constructor assigns it.
  /// </summary>
  static readonly public int Id;
	static readonly public int CoolDown;
	static readonly public int AI_Pro;
	static readonly public int Act_Name;
	static readonly public int Sk_Emitters;
	static readonly public int Att_Width;
	static readonly public int Att_Height;
	static readonly public int Offset;
	static readonly public int Pause;
	static readonly public int Pause_Time;
	static readonly public int Move;
	static readonly public int EndEffect;
	static readonly public int Buff_1;
	static readonly public int Buff_1_1;
	static readonly public int Buff_1_2;
	static readonly public int Buff_1_3;
	static readonly public int Buff_2;
	static readonly public int Buff_2_1;
	static readonly public int Buff_2_2;
	static readonly public int Buff_2_3;
	static readonly public int Buff_3;
	static readonly public int Buff_3_1;
	static readonly public int Buff_3_2;
	static readonly public int Buff_3_3;

/// <summary>
/// Runs once, before the first access to any static member, so ExlDataMgr.SkInit must be populated
/// by then.
/// </summary>
static ExlField_SkInit() 
{
// The table is read only here, so if ExlDataMgr.SkInit is later replaced by a table with a
// different column order, these fields keep the old numbers.
ExlData_bw data = ExlDataMgr.SkInit;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("CoolDown", out CoolDown);
data.GetFieldByName("AI_Pro", out AI_Pro);
data.GetFieldByName("Act_Name", out Act_Name);
data.GetFieldByName("Sk_Emitters", out Sk_Emitters);
data.GetFieldByName("Att_Width", out Att_Width);
data.GetFieldByName("Att_Height", out Att_Height);
data.GetFieldByName("Offset", out Offset);
data.GetFieldByName("Pause", out Pause);
data.GetFieldByName("Pause_Time", out Pause_Time);
data.GetFieldByName("Move", out Move);
data.GetFieldByName("EndEffect", out EndEffect);
// The buff columns come in three groups: a Buff_n column followed by three Buff_n_m columns, with
// n and m running 1 to 3. ExlField_Stone builds the same names with a loop instead.
data.GetFieldByName("Buff_1", out Buff_1);
data.GetFieldByName("Buff_1_1", out Buff_1_1);
data.GetFieldByName("Buff_1_2", out Buff_1_2);
data.GetFieldByName("Buff_1_3", out Buff_1_3);
data.GetFieldByName("Buff_2", out Buff_2);
data.GetFieldByName("Buff_2_1", out Buff_2_1);
data.GetFieldByName("Buff_2_2", out Buff_2_2);
data.GetFieldByName("Buff_2_3", out Buff_2_3);
data.GetFieldByName("Buff_3", out Buff_3);
data.GetFieldByName("Buff_3_1", out Buff_3_1);
data.GetFieldByName("Buff_3_2", out Buff_3_2);
data.GetFieldByName("Buff_3_3", out Buff_3_3);
}

}
/// <summary>
/// Column numbers for the SkPass table, which has an Id plus the same three-group buff layout as
/// SkInit.
/// </summary>
public class ExlField_SkPass
{
  static readonly public int Id;
	static readonly public int Buff_1;
	static readonly public int Buff_1_1;
	static readonly public int Buff_1_2;
	static readonly public int Buff_1_3;
	static readonly public int Buff_2;
	static readonly public int Buff_2_1;
	static readonly public int Buff_2_2;
	static readonly public int Buff_2_3;
	static readonly public int Buff_3;
	static readonly public int Buff_3_1;
	static readonly public int Buff_3_2;
	static readonly public int Buff_3_3;

static ExlField_SkPass() 
{
ExlData_bw data = ExlDataMgr.SkPass;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Buff_1", out Buff_1);
data.GetFieldByName("Buff_1_1", out Buff_1_1);
data.GetFieldByName("Buff_1_2", out Buff_1_2);
data.GetFieldByName("Buff_1_3", out Buff_1_3);
data.GetFieldByName("Buff_2", out Buff_2);
data.GetFieldByName("Buff_2_1", out Buff_2_1);
data.GetFieldByName("Buff_2_2", out Buff_2_2);
data.GetFieldByName("Buff_2_3", out Buff_2_3);
data.GetFieldByName("Buff_3", out Buff_3);
data.GetFieldByName("Buff_3_1", out Buff_3_1);
data.GetFieldByName("Buff_3_2", out Buff_3_2);
data.GetFieldByName("Buff_3_3", out Buff_3_3);
}

}
/// <summary>
/// Column numbers for the SkUitimate table, where several fields are named differently from the
/// headers they hold.
/// </summary>
public class ExlField_SkUitimate
{
  static readonly public int Id;
	static readonly public int Name;
	static readonly public int SkillId;
	static readonly public int SkillEndId;
	static readonly public int Pass;
	static readonly public int Text;
	static readonly public int ItemId;

static ExlField_SkUitimate() 
{
ExlData_bw data = ExlDataMgr.SkUitimate;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Name", out Name);
// SkillId holds the Skill_Id column and SkillEndId holds the Skill_End column, so searching for
// the field name will not find the header string.
data.GetFieldByName("Skill_Id", out SkillId);
data.GetFieldByName("Skill_End", out SkillEndId);
data.GetFieldByName("Pass", out Pass);
data.GetFieldByName("Text", out Text);
// The header is spelled ItemID, while the field is ItemId.
data.GetFieldByName("ItemID", out ItemId);
}

}
/// <summary>
/// Column numbers for the table ExlDataMgr exposes as Skills; the class name and the table property
/// differ.
/// </summary>
public class ExlField_Skill
{
  static readonly public int Id;
	static readonly public int Name;
	static readonly public int Text;
	static readonly public int Cost_Item;
	static readonly public int Cost_Honor;
	static readonly public int Cost_Money;
	static readonly public int UnLock;
	static readonly public int UseProfession;
	static readonly public int Interval;
	static readonly public int IsCatch;
	static readonly public int Levelup;
	static readonly public int Skill_P;
	static readonly public int Skill_Type;
	static readonly public int Sk_Uitimate;
	static readonly public int CoolDown;
	static readonly public int Relationship;
	static readonly public int Icon;
	static readonly public int Things;

static ExlField_Skill() 
{
ExlData_bw data = ExlDataMgr.Skills;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Name", out Name);
data.GetFieldByName("Text", out Text);
// The header string is Cost_item with a lowercase i, while the field is Cost_Item.
data.GetFieldByName("Cost_item", out Cost_Item);
data.GetFieldByName("Cost_Honor", out Cost_Honor);
data.GetFieldByName("Cost_Money", out Cost_Money);
data.GetFieldByName("UnLock", out UnLock);
data.GetFieldByName("UseProfession", out UseProfession);
data.GetFieldByName("Interval", out Interval);
data.GetFieldByName("IsCatch", out IsCatch);
data.GetFieldByName("Levelup", out Levelup);
data.GetFieldByName("Skill_P", out Skill_P);
data.GetFieldByName("Skill_Type", out Skill_Type);
data.GetFieldByName("Sk_Uitimate", out Sk_Uitimate);
data.GetFieldByName("CoolDown", out CoolDown);
data.GetFieldByName("Relationship", out Relationship);
data.GetFieldByName("Icon", out Icon);
data.GetFieldByName("Things", out Things);
}

}
/// <summary>
/// Column numbers for the SpecialEffects table.
/// </summary>
public class ExlField_SpecialEffects
{
  static readonly public int Id;
	static readonly public int Name;
	static readonly public int Drawing;
	static readonly public int PlayTime;
	static readonly public int Offset_X;
	static readonly public int Offset_Y;
	static readonly public int Colligation;

static ExlField_SpecialEffects() 
{
ExlData_bw data = ExlDataMgr.SpecialEffects;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Name", out Name);
data.GetFieldByName("Drawing", out Drawing);
data.GetFieldByName("PlayTime", out PlayTime);
data.GetFieldByName("Offset_X", out Offset_X);
data.GetFieldByName("Offset_Y", out Offset_Y);
data.GetFieldByName("Colligation", out Colligation);
}

}
/// <summary>
/// Column numbers for the Stone table, with the three buffs and their three parameters each held in
/// arrays instead of separate fields.
/// </summary>
public class ExlField_Stone 
{
/// <summary>
/// These bounds size the arrays and drive the header-building loops; raising one makes the
/// constructor look up extra headers such as Buff_4.
/// </summary>
static readonly public int MAX_BUFF = 3;
static readonly public int MAX_BUFF_PARAM_COUNT = 3;
  static readonly public int ID;
	static readonly public int Text;
	static readonly public int StoneLv;
	static readonly public int FatherId;
	/// <summary>
	/// Buff[k] is the column of header Buff_(k+1), and BuffParam[k, m] is the column of
	/// Buff_(k+1)_(m+1).
	/// </summary>
	static readonly public int[] Buff;
	static readonly public int[,] BuffParam;


	static ExlField_Stone()
	{
		// The arrays are created before the null check, so they exist and hold zeros even when the
		// table is missing.
		Buff = new int[MAX_BUFF];
		BuffParam = new int[MAX_BUFF,MAX_BUFF_PARAM_COUNT];
	
ExlData_bw data = ExlDataMgr.Stone;
if (data == null) 
{
return;
}
		data.GetFieldByName("ID", out ID);
		// Text takes the column of the Name header.
		data.GetFieldByName("Name", out Text);
		data.GetFieldByName("StoneLv", out StoneLv);
		data.GetFieldByName("FatherId", out FatherId);
		// Example: iBuff 1 looks up Buff_2 into Buff[1], then Buff_2_1, Buff_2_2 and Buff_2_3 into
		// BuffParam[1,0], BuffParam[1,1] and BuffParam[1,2].
		for (int iBuff = 0; iBuff < MAX_BUFF; iBuff++) 
		{
			data.GetFieldByName(string.Format("Buff_{0:d}", iBuff+1), out Buff[iBuff]);
		for (int j = 0; j < MAX_BUFF_PARAM_COUNT; j++) 
		{
			data.GetFieldByName(string.Format("Buff_{0:d}_{1:d}", iBuff+1, j+1), out BuffParam[iBuff,j]);
		}
		}
	}

	/// <summary>
	/// Scans rows from 0 upward and returns the StoneLv cell of the first row whose ID cell equals
	/// itemID, or 0 when no row matches. Every call costs time linear in the row count.
	/// </summary>
	public static int GetStoneLv(int itemID)
	{
		int count = ExlDataMgr.Stone.GetRowCount();
		for (int i = 0; i < count; i++) 
		{
			// The cell is cast to int, so the ID column must hold int values for this cast and
			// comparison to work.
			int tempID = (int)ExlDataMgr.Stone.GetFieldByRowAndNum(i, ExlField_Stone.ID);
			if (itemID == tempID)
				return (int)ExlDataMgr.Stone.GetFieldByRowAndNum(i, ExlField_Stone.StoneLv);
		}

		return 0;
	}
}

/// <summary>
/// Column numbers for the Strategy table.
/// </summary>
public class ExlField_Strategy
{
  static readonly public int ID;
	static readonly public int Text;
	static readonly public int Type;

static ExlField_Strategy() 
{
ExlData_bw data = ExlDataMgr.Strategy;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("Text", out Text);
data.GetFieldByName("Type", out Type);
}

}
/// <summary>
/// Column numbers for the StrategyRules table; OpenTime, OpenLevel, IconName and StarNum hold the
/// Time, Level, Icon and Star headers.
/// </summary>
public class ExlField_StrategyRules
{
  static readonly public int ID;
	static readonly public int Text_1;
	static readonly public int Text_2;
	static readonly public int Text_3;
	static readonly public int OpenTime;
	static readonly public int OpenLevel;
	static readonly public int Part;
	static readonly public int IconName;
	static readonly public int StarNum;
	static readonly public int Modify;

static ExlField_StrategyRules() 
{
ExlData_bw data = ExlDataMgr.StrategyRules;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("Text_1", out Text_1);
data.GetFieldByName("Text_2", out Text_2);
data.GetFieldByName("Text_3", out Text_3);
data.GetFieldByName("Time", out OpenTime);
data.GetFieldByName("Level", out OpenLevel);
data.GetFieldByName("Part", out Part);
data.GetFieldByName("Icon", out IconName);
data.GetFieldByName("Star", out StarNum);
data.GetFieldByName("Modify", out Modify);
}

}
/// <summary>
/// Column numbers for the Strong table; the repeated Exploit_n and SkillMoney_n columns are stored
/// in private arrays and read through 1-based accessors.
/// </summary>
public class ExlField_Strong
{
  static readonly public int Level;
	static readonly public int EquipMoney;
  static readonly public int MAX_Exploit = 4;
	/// <summary>
	/// Exploit[i-1] holds the column of header Exploit_i, for i from 1 to MAX_Exploit.
	/// </summary>
	static readonly private int[] Exploit;
  static readonly public int MAX_SkillMoney = 2;
  static readonly public int MAX_SKILLUI = 4;
	static readonly private int[] SkillMoney;


/// <summary>
/// The arrays are allocated before the null check, so the accessors can index them even without a
/// table, in which case they return 0.
/// </summary>
static ExlField_Strong() 
{
Exploit = new int[MAX_Exploit];
SkillMoney = new int[MAX_SkillMoney];
ExlData_bw data = ExlDataMgr.Strong;
if (data == null) 
{
return;
}
data.GetFieldByName("Level", out Level);
data.GetFieldByName("EquipMoney", out EquipMoney);
// The loop counts from 1 so the header suffix matches the 1-based type used by ExploitField; for
// example, i 3 fills Exploit[2] from Exploit_3.
for (int i = 1; i <= MAX_Exploit; i++) 
{
data.GetFieldByName(string.Format("Exploit_{0:d}", i), out Exploit[i-1]);
}
for (int i = 1; i <= MAX_SkillMoney; i++) 
{
data.GetFieldByName(string.Format("SkillMoney_{0:d}", i), out SkillMoney[i-1]);
}
}

/// <summary>
/// Maps a 1-based type to the column of SkillMoney_type: type 1 gives the SkillMoney_1 column and
/// type 2 the SkillMoney_2 column. Anything below 1 or above MAX_SkillMoney returns -1, which
/// callers must check before using the result as a column.
/// </summary>
public static int SkillMoneyField(int type)
{
if (type < 1||type > MAX_SkillMoney) 
{
	return -1;
}
var column = SkillMoney[type - 1];
return column;
}

/// <summary>
/// Follows the same 1-based rule as SkillMoneyField over Exploit_1 to Exploit_4, so type 0 or 5
/// returns -1.
/// </summary>
public static int ExploitField(int type)
{
if (type < 1||type > MAX_Exploit) 
{
	return -1;
}
var column = Exploit[type - 1];
return column;
}
/// <summary>
/// Returns the EquipMoney column number through a method, in the same form as the other two
/// accessors.
/// </summary>
public static int EquipMoneyField()
{
var column = EquipMoney;
return column;
}


}
/// <summary>
/// Column numbers for the SuperDoor table.
/// </summary>
public class ExlField_SuperDoor
{
  static readonly public int SceneID;
	static readonly public int CopyName;
	static readonly public int UseMap;
	static readonly public int UseCopy;

static ExlField_SuperDoor() 
{
ExlData_bw data = ExlDataMgr.SuperDoor;
if (data == null) 
{
return;
}
data.GetFieldByName("SceneID", out SceneID);
data.GetFieldByName("CopyName", out CopyName);
data.GetFieldByName("UseMap", out UseMap);
data.GetFieldByName("UseCopy", out UseCopy);
}

}
/// <summary>
/// Column numbers for the SystemActivity table.
/// </summary>
public class ExlField_SystemActivity
{
  static readonly public int Id;
	static readonly public int Title;
	static readonly public int Text_1;
	static readonly public int Text_2;
	static readonly public int Text_3;
	static readonly public int LimitStart;
	static readonly public int LimitEnd;

static ExlField_SystemActivity() 
{
ExlData_bw data = ExlDataMgr.SystemActivity;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Title", out Title);
data.GetFieldByName("Text_1", out Text_1);
data.GetFieldByName("Text_2", out Text_2);
data.GetFieldByName("Text_3", out Text_3);
data.GetFieldByName("LimitStart", out LimitStart);
data.GetFieldByName("LimitEnd", out LimitEnd);
}

}
/// <summary>
/// Column numbers for SystemLimit: three limit columns, then one reward type followed by its two
/// reward columns.
/// </summary>
public class ExlField_SystemLimit
{
  static readonly public int Id;
	static readonly public int LimitTpye;
	static readonly public int Limit_1;
	static readonly public int Limit_2;
	static readonly public int Limit_3;
	static readonly public int RewardType_1;
	static readonly public int Reward_1_1;
	static readonly public int Reward_1_2;

static ExlField_SystemLimit() 
{
ExlData_bw data = ExlDataMgr.SystemLimit;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("LimitTpye", out LimitTpye);
data.GetFieldByName("Limit_1", out Limit_1);
data.GetFieldByName("Limit_2", out Limit_2);
data.GetFieldByName("Limit_3", out Limit_3);
data.GetFieldByName("RewardType_1", out RewardType_1);
data.GetFieldByName("Reward_1_1", out Reward_1_1);
data.GetFieldByName("Reward_1_2", out Reward_1_2);
}

}
/// <summary>
/// Column numbers for the SystemRenew table.
/// </summary>
public class ExlField_SystemRenew
{
  static readonly public int Id;
	static readonly public int Title;
	static readonly public int Text_1;
	static readonly public int Text_2;

static ExlField_SystemRenew() 
{
ExlData_bw data = ExlDataMgr.SystemRenew;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Title", out Title);
data.GetFieldByName("Text_1", out Text_1);
data.GetFieldByName("Text_2", out Text_2);
}

}
/// <summary>
/// Column numbers for the Task table: base data, three reward groups of a type plus two values,
/// then three start and three finish conditions. Each condition is a Start_n or Finish_n column
/// followed by three Sta_n_m or Fin_n_m columns.
/// </summary>
public class ExlField_Task 
{
  static readonly public int ID;
	static readonly public int TaskName;
	static readonly public int TaskType;
	static readonly public int TaskLock;
	static readonly public int TaskPlot;
	static readonly public int TaskStart;
	static readonly public int TaskEnd;
	static readonly public int Guide;
	static readonly public int TaskText_1;
	static readonly public int TaskText_2;
	static readonly public int RewardType_1;
	static readonly public int Reward_1_1;
	static readonly public int Reward_1_2;
	static readonly public int RewardType_2;
	static readonly public int Reward_2_1;
	static readonly public int Reward_2_2;
	static readonly public int RewardType_3;
	static readonly public int Reward_3_1;
	static readonly public int Reward_3_2;
	static readonly public int Start_1;
	static readonly public int Sta_1_1;
	static readonly public int Sta_1_2;
	static readonly public int Sta_1_3;
	static readonly public int Start_2;
	static readonly public int Sta_2_1;
	static readonly public int Sta_2_2;
	static readonly public int Sta_2_3;
	static readonly public int Start_3;
	static readonly public int Sta_3_1;
	static readonly public int Sta_3_2;
	static readonly public int Sta_3_3;
	static readonly public int Finish_1;
	static readonly public int Fin_1_1;
	static readonly public int Fin_1_2;
	static readonly public int Fin_1_3;
	static readonly public int Finish_2;
	static readonly public int Fin_2_1;
	static readonly public int Fin_2_2;
	static readonly public int Fin_2_3;
	static readonly public int Finish_3;
	static readonly public int Fin_3_1;
	static readonly public int Fin_3_2;
	static readonly public int Fin_3_3;
	

	static ExlField_Task()
	{
ExlData_bw data = ExlDataMgr.Task;
if (data == null) 
{
return;
}
		data.GetFieldByName("ID", out ID);
		// TaskName holds the column of the Name header.
		data.GetFieldByName("Name", out TaskName);
		data.GetFieldByName("TaskType", out TaskType);
		data.GetFieldByName("TaskLock", out TaskLock);
		data.GetFieldByName("TaskPlot", out TaskPlot);
		data.GetFieldByName("TaskStart", out TaskStart);
		data.GetFieldByName("TaskEnd", out TaskEnd);
		data.GetFieldByName("Guide", out Guide);
		data.GetFieldByName("TaskText_1", out TaskText_1);
		data.GetFieldByName("TaskText_2", out TaskText_2);
		data.GetFieldByName("RewardType_1", out RewardType_1);
		data.GetFieldByName("Reward_1_1", out Reward_1_1);
		data.GetFieldByName("Reward_1_2", out Reward_1_2);
		data.GetFieldByName("RewardType_2", out RewardType_2);
		data.GetFieldByName("Reward_2_1", out Reward_2_1);
		data.GetFieldByName("Reward_2_2", out Reward_2_2);
		data.GetFieldByName("RewardType_3", out RewardType_3);
		data.GetFieldByName("Reward_3_1", out Reward_3_1);
		data.GetFieldByName("Reward_3_2", out Reward_3_2);
		data.GetFieldByName("Start_1", out Start_1);
		data.GetFieldByName("Sta_1_1", out Sta_1_1);
		data.GetFieldByName("Sta_1_2", out Sta_1_2);
		data.GetFieldByName("Sta_1_3", out Sta_1_3);
		data.GetFieldByName("Start_2", out Start_2);
		data.GetFieldByName("Sta_2_1", out Sta_2_1);
		data.GetFieldByName("Sta_2_2", out Sta_2_2);
		data.GetFieldByName("Sta_2_3", out Sta_2_3);
		data.GetFieldByName("Start_3", out Start_3);
		data.GetFieldByName("Sta_3_1", out Sta_3_1);
		data.GetFieldByName("Sta_3_2", out Sta_3_2);
		data.GetFieldByName("Sta_3_3", out Sta_3_3);
		data.GetFieldByName("Finish_1", out Finish_1);
		data.GetFieldByName("Fin_1_1", out Fin_1_1);
		data.GetFieldByName("Fin_1_2", out Fin_1_2);
		data.GetFieldByName("Fin_1_3", out Fin_1_3);
		data.GetFieldByName("Finish_2", out Finish_2);
		data.GetFieldByName("Fin_2_1", out Fin_2_1);
		data.GetFieldByName("Fin_2_2", out Fin_2_2);
		data.GetFieldByName("Fin_2_3", out Fin_2_3);
		data.GetFieldByName("Finish_3", out Finish_3);
		data.GetFieldByName("Fin_3_1", out Fin_3_1);
		data.GetFieldByName("Fin_3_2", out Fin_3_2);
		data.GetFieldByName("Fin_3_3", out Fin_3_3);
	}

}
/// <summary>
/// Column numbers for the Text table, plus constant ids from GCGameText_bw; being const, those ids
/// are fixed at compile time and do not depend on the table load.
/// </summary>
public class ExlField_Text
{
  /// <summary>
  /// The m_n fields hold the columns of the Text, Priority and Color headers.
  /// </summary>
  static readonly public int m_nText;
	static readonly public int m_nPriority;
	static readonly public int m_nColor;
	public const int Chat_Tab_Current = (int)GCGameText_bw.GC_Text_33;	// 聊天页签: 当前
	public const int Chat_Tab_Cur_Copy = (int)GCGameText_bw.GC_Text_34;	// 聊天页签: 副本
	public const int Chat_Tab_Person = (int)GCGameText_bw.GC_Text_35;	// 聊天页签: 私聊

static ExlField_Text() 
{
ExlData_bw data = ExlDataMgr.Text;
if (data == null) 
{
return;
}
data.GetFieldByName("Text", out m_nText);
data.GetFieldByName("Priority", out m_nPriority);
data.GetFieldByName("Color", out m_nColor);
}

}
/// <summary>
/// Column numbers for the Title table, plus lookups that pick a title row from a prestige value.
/// </summary>
public class ExlField_Title
{
  static readonly public int Id;
	static readonly public int Honor;
	static readonly public int Title;
	static readonly public int Pane;
	static readonly public int Title_Tex;
	static readonly public int Color_1;

static ExlField_Title() 
{
ExlData_bw data = ExlDataMgr.Title;
if (data == null) 
{
return;
}
data.GetFieldByName("Id", out Id);
data.GetFieldByName("Honor", out Honor);
data.GetFieldByName("Title", out Title);
data.GetFieldByName("Pane", out Pane);
data.GetFieldByName("Title_Tex", out Title_Tex);
data.GetFieldByName("Color_1", out Color_1);
}

/// <summary>
/// Scans rows in table order, stops at the first row whose Honor exceeds prestige, and returns the
/// Id of the row before it; this picks the highest reached threshold only when Honor rises from row
/// to row. With Honor 0, 100 and 500, prestige 250 stops at row 2 and returns row 1's Id. Prestige
/// 600 finds no larger Honor and returns the last row's Id, and prestige -5 stops at row 0 and
/// returns -1.
/// </summary>
public static int GetId(int prestige)
{
var count = ExlDataMgr.Title.GetRowCount();
for(int i = 0;i < count;i++)
{
int tempHVal = (int)ExlDataMgr.Title.GetFieldByRowAndNum(i,ExlField_Title.Honor);
if(prestige < tempHVal)
{
if(i == 0) return -1;
return (int)ExlDataMgr.Title.GetFieldByRowAndNum(i - 1, ExlField_Title.Id);
}
}
// Reached when no Honor exceeds prestige; with no rows, the loop is skipped and this reads row -1.
return (int)ExlDataMgr.Title.GetFieldByRowAndNum(count - 1, ExlField_Title.Id);
}

/// <summary>
/// Uses the same scan as GetId, but when prestige is below the first row's Honor it returns row 0's
/// Title instead of a marker value. A caller therefore cannot tell that case from actually reaching
/// row 0.
/// </summary>
public static string GetTitle(int prestige)
{
var count = ExlDataMgr.Title.GetRowCount();
for(int i = 0;i < count;i++)
{
int tempHVal = (int)ExlDataMgr.Title.GetFieldByRowAndNum(i,ExlField_Title.Honor);
if(prestige < tempHVal)
{
if(i == 0) return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i, ExlField_Title.Title);
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i - 1, ExlField_Title.Title);
}
}
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(count - 1, ExlField_Title.Title);
}

/// <summary>
/// Uses the same threshold scan as GetTitle but returns the Pane cell, cast to string.
/// </summary>
public static string GetPane(int prestige)
{
var count = ExlDataMgr.Title.GetRowCount();
for(int i = 0;i < count;i++)
{
int tempHVal = (int)ExlDataMgr.Title.GetFieldByRowAndNum(i,ExlField_Title.Honor);
if(prestige < tempHVal)
{
if(i == 0) return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i, ExlField_Title.Pane);
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i - 1, ExlField_Title.Pane);
}
}
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(count - 1, ExlField_Title.Pane);
}

/// <summary>
/// Uses the same threshold scan but returns the Title_Tex cell.
/// </summary>
public static string GetTexture(int prestige)
{
var count = ExlDataMgr.Title.GetRowCount();
for(int i = 0;i < count;i++)
{
int tempHVal = (int)ExlDataMgr.Title.GetFieldByRowAndNum(i,ExlField_Title.Honor);
if(prestige < tempHVal)
{
if(i == 0) return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i, ExlField_Title.Title_Tex);
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i - 1, ExlField_Title.Title_Tex);
}
}
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(count - 1, ExlField_Title.Title_Tex);
}

/// <summary>
/// Uses the same threshold scan but returns the Color_1 cell; each of these getters rescans the
/// whole table on every call.
/// </summary>
public static string GetColor(int prestige)
{
var count = ExlDataMgr.Title.GetRowCount();
for(int i = 0;i < count;i++)
{
int tempHVal = (int)ExlDataMgr.Title.GetFieldByRowAndNum(i,ExlField_Title.Honor);
if(prestige < tempHVal)
{
if(i == 0) return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i, ExlField_Title.Color_1);
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(i - 1, ExlField_Title.Color_1);
}
}
return (string)ExlDataMgr.Title.GetFieldByRowAndNum(count - 1, ExlField_Title.Color_1);
}
}

/// <summary>
/// Column numbers for the Tower table.
/// </summary>
public class ExlField_Tower
{
  static readonly public int ID;
	static readonly public int TownsType;
	static readonly public int Pos_X;
	static readonly public int Pos_Y;
	static readonly public int Copy;
	static readonly public int Layer;
	static readonly public int Monster;

static ExlField_Tower() 
{
ExlData_bw data = ExlDataMgr.Tower;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("TownsType", out TownsType);
data.GetFieldByName("Pos_X", out Pos_X);
data.GetFieldByName("Pos_Y", out Pos_Y);
data.GetFieldByName("Copy", out Copy);
data.GetFieldByName("Layer", out Layer);
data.GetFieldByName("Monster", out Monster);
}

/// <summary>
/// Returns the largest Layer among rows whose TownsType equals type, starting from 1. With matching
/// layers 3, 7 and 5 it returns 7; with no matching row, or only layers of 1 or less, it returns 1.
/// </summary>
public static int GetTopFloor(int type)
{
	int num = ExlDataMgr.Tower.GetRowCount();
	int top = 1;
	for (int i = 0; i < num; i++)
	{
		if ((int)ExlDataMgr.Tower.GetFieldByRowAndNum(i, ExlField_Tower.TownsType) != type)
			continue;
		int layer = (int)ExlDataMgr.Tower.GetFieldByRowAndNum(i, ExlField_Tower.Layer);
		if (top < layer)
		{
			top = layer;
		}
	}
	return top;
}
}
/// <summary>
/// Column numbers for the Towns table.
/// </summary>
public class ExlField_Towns
{
  static readonly public int ID;
	static readonly public int TownsName;
	static readonly public int Chapters;
	static readonly public int LvLock;
	static readonly public int UseMap;

static ExlField_Towns() 
{
ExlData_bw data = ExlDataMgr.Towns;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("TownsName", out TownsName);
data.GetFieldByName("Chapters", out Chapters);
data.GetFieldByName("LvLock", out LvLock);
data.GetFieldByName("UseMap", out UseMap);
}

}
/// <summary>
/// Column numbers for TownsDoor, with two sets of town id and point columns; Text holds the column
/// of the Name header.
/// </summary>
public class ExlField_TownsDoor 
{
  static readonly public int ID;
	static readonly public int Text;
	static readonly public int TownsID1;
	static readonly public int DoorType;
	static readonly public int Point_X1;
	static readonly public int Point_Y1;
	static readonly public int TownsID2;
	static readonly public int Point_X2;
	static readonly public int Point_Y2;
	static readonly public int DoorEffect;

static ExlField_TownsDoor() 
{
ExlData_bw data = ExlDataMgr.TownsDoor;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("Name", out Text);
data.GetFieldByName("TownsID1", out TownsID1);
data.GetFieldByName("DoorType", out DoorType);
data.GetFieldByName("Point_X1", out Point_X1);
data.GetFieldByName("Point_Y1", out Point_Y1);
data.GetFieldByName("TownsID2", out TownsID2);
data.GetFieldByName("Point_X2", out Point_X2);
data.GetFieldByName("Point_Y2", out Point_Y2);
data.GetFieldByName("DoorEffect", out DoorEffect);
}

}
/// <summary>
/// Column numbers for TradeUnionBase; memberSnum reads the membersnum header and Offical reads the
/// Official header.
/// </summary>
public class ExlField_TradeUnionBase
{
  static readonly public int lv;
	static readonly public int experience;
	static readonly public int memberSnum;
	static readonly public int Vicechairman;
	static readonly public int Offical;
	static readonly public int Mall;
	static readonly public int Mall_Refresh;
	static readonly public int Skill_Lv;

static ExlField_TradeUnionBase() 
{
ExlData_bw data = ExlDataMgr.TradeUnionBase;
if (data == null) 
{
return;
}
data.GetFieldByName("lv", out lv);
data.GetFieldByName("experience", out experience);
data.GetFieldByName("membersnum", out memberSnum);
data.GetFieldByName("Vicechairman", out Vicechairman);
data.GetFieldByName("Official", out Offical);
data.GetFieldByName("Mall", out Mall);
data.GetFieldByName("Mall_Refresh", out Mall_Refresh);
data.GetFieldByName("Skill_Lv", out Skill_Lv);
}

}
/// <summary>
/// Column numbers for TradeUnionDuty; the fields ending in Right hold the Chairman, Vicechairman,
/// Official and Member headers, and Id holds ID.
/// </summary>
public class ExlField_TradeUnionDuty
{
  static readonly public int Id;
	static readonly public int ChairmanRight;
	static readonly public int VicechairmanRight;
	static readonly public int OfficalRight;
	static readonly public int MemberRight;

static ExlField_TradeUnionDuty() 
{
ExlData_bw data = ExlDataMgr.TradeUnionDuty;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out Id);
data.GetFieldByName("Chairman", out ChairmanRight);
data.GetFieldByName("Vicechairman", out VicechairmanRight);
data.GetFieldByName("Official", out OfficalRight);
data.GetFieldByName("Member", out MemberRight);
}

}
/// <summary>
/// Column numbers for the TradeUnionSkillCost table.
/// </summary>
public class ExlField_TradeUnionSkillCost 
{
  static readonly public int ID;
	static readonly public int Cost;

static ExlField_TradeUnionSkillCost() 
{
ExlData_bw data = ExlDataMgr.TradeUnionSkillCost;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("Cost", out Cost);
}

}
/// <summary>
/// Column numbers for the table ExlDataMgr exposes as TradeUnionBattle, though the class name
/// spells it Tradeunion.
/// </summary>
public class ExlField_TradeunionBattle
{
  static readonly public int ID;
	static readonly public int LandID;
	static readonly public int WarType;
	static readonly public int BiddingTime;
	static readonly public int SupportTime;
	static readonly public int WarTime;
	static readonly public int WinTimes;
  static readonly public int RevengeTimes;

static ExlField_TradeunionBattle() 
{
ExlData_bw data = ExlDataMgr.TradeUnionBattle;
if (data == null) 
{
return;
}
data.GetFieldByName("ID", out ID);
data.GetFieldByName("LandID", out LandID);
data.GetFieldByName("WarType", out WarType);
data.GetFieldByName("BiddingTime", out BiddingTime);
data.GetFieldByName("SupportTime", out SupportTime);
data.GetFieldByName("WarTime", out WarTime);
data.GetFieldByName("WinTimes", out WinTimes);
data.GetFieldByName("RevengeTimes", out RevengeTimes);
}
}
