/// <summary>
/// Caches the column positions of named table columns. Each holder class is tied to one table from
/// ExlDataMgr, and its static constructor runs once, on first use of the class. If that table is
/// non-null, the constructor passes each header name to GetFieldByName, which writes the column's
/// position into a static readonly int through an out parameter. If the table is null, every
/// position stays 0 for the rest of the process, because the fields are readonly and a static
/// constructor never runs again, so ExlDataMgr must be loaded before any of these classes is first
/// touched. The helper methods then read cells using those cached positions, either by row position
/// (GetFieldByRowAndNum, GetRowByNum) or through an id (GetField, GetRowByIndex). A few light info
/// objects carry the results back to callers.
/// </summary>
public  class  ExlField_Item
{
	///  <summary>
	///  道具ID  Id
	///  </summary>
	public static readonly int ItemID;
	///  <summary>
	///  名称
	///  </summary>
	public static readonly int ItemName;
	///  <summary>
	///  描述
	///  </summary>
	public static readonly int Text;
	///  <summary>
	///  职业属性
	///  </summary>
	public static readonly int Class;
	///  <summary>
	///  参数1
	///  </summary>
	public static readonly int P_1;
	///  <summary>
	///  参数2
	///  </summary>
	public static readonly int P_2;
	///  <summary>
	///  参数3
	///  </summary>
	public static readonly int P_3;
	///  <summary>
	///  参数4
	///  </summary>
	public static readonly int P_4;
	///  <summary>
	///  兑换物品花费
	///  </summary>
	public static readonly int Spend;
	///  <summary>
	///  兑换种类(免费礼包)
	///  </summary>
	public static readonly int Buy_1;
	///  <summary>
	///  钻石绑
	///  </summary>
	public static readonly int Buy_2;
	///  <summary>
	///  钻石
	///  </summary>
	public static readonly int Buy_3;
	///  <summary>
	///  交易种类1
	///  </summary>
	public static readonly int Sale_1;
	///  <summary>
	///  交易种类2
	///  </summary>
	public static readonly int Sale_2;
	///  <summary>
	///  道具等级
	///  </summary>
	public static readonly int ItemLv;
	///  <summary>
	///  堆叠上限
	///  </summary>
	public static readonly int TakeMax;
	///  <summary>
	///  组ID(消耗品 装备)
	///  </summary>
	public static readonly int Group;
	///  <summary>
	///  是否可以丢弃
	///  </summary>
	public static readonly int Destroy;
	///  <summary>
	///  是否可以卖店
	///  </summary>
	public static readonly int Sold;
	///  <summary>
	///  使用范围
	///  </summary>
	public static readonly int UsaRange;
	///  <summary>
	///  持续时间
	///  </summary>
	public static readonly int LastTime;
	///  <summary>
	///  冷却时间
	///  </summary>
	public static readonly int UseCd;
	///  <summary>
	///  掉落途径
	///  </summary>
	public static readonly int DropWay;
	///  <summary>
	///  进入相应的场景后，掉落道具进入玩家的掉落背包
	///  </summary>
	public static readonly int DropBag;
	///  <summary>
	///  使用等级
	///  </summary>
	public static readonly int UseLevel_1;
	///  <summary>
	///  可拾取等级
	///  </summary>
	public static readonly int UseLevel_2;
	///  <summary>
	///  职业限制
	///  </summary>
	public static readonly int UseRole_1;
	///  <summary>
	///  性别限制
	///  </summary>
	public static readonly int UseRole_2;
	///  <summary>
	///  图标
	///  </summary>
	public static readonly int ItemIcon;
	/// <summary>
	/// The parameterless constructor does nothing, since every member is static; creating an
	/// instance does not trigger any loading.
	/// </summary>
	public ExlField_Item ()
	{
	}
	/// <summary>
	/// The header strings must match the table's column names exactly, and several differ from the
	/// field names. For example, "ID" fills ItemID and "Name" fills ItemName, so renaming a field
	/// here does not rename the column it reads.
	/// </summary>
	static  ExlField_Item ()
	{
		ExlData_bw values = ExlDataMgr.Item;
		// When the Item table is not loaded yet, this block is skipped and every position remains
		// 0. Later reads would then all hit the first column instead of failing.
		if (values !=  null) {
			values.GetFieldByName ("ID", out ItemID);
			values.GetFieldByName ("Name", out ItemName);
			values.GetFieldByName ("Text", out Text);
			values.GetFieldByName ("Class", out Class);
			values.GetFieldByName ("P_1", out P_1);
			values.GetFieldByName ("P_2", out P_2);
			values.GetFieldByName ("P_3", out P_3);
			values.GetFieldByName ("P_4", out P_4);
			values.GetFieldByName ("Spend", out Spend);
			values.GetFieldByName ("Buy_1", out Buy_1);
			values.GetFieldByName ("Buy_2", out Buy_2);
			values.GetFieldByName ("Buy_3", out Buy_3);
			values.GetFieldByName ("Sale_1", out Sale_1);
			values.GetFieldByName ("Sale_2", out Sale_2);
			values.GetFieldByName ("ItemLv", out ItemLv);
			values.GetFieldByName ("TakeMax", out TakeMax);
			values.GetFieldByName ("Group", out Group);
			values.GetFieldByName ("Destroy", out Destroy);
			values.GetFieldByName ("Sold", out Sold);
			values.GetFieldByName ("UsaRange", out UsaRange);
			values.GetFieldByName ("LastTime", out LastTime);
			values.GetFieldByName ("UseCd", out UseCd);
			values.GetFieldByName ("DropWay", out DropWay);
			values.GetFieldByName ("DropBag", out DropBag);
			values.GetFieldByName ("UseLevel_1", out UseLevel_1);
			values.GetFieldByName ("UseLevel_2", out UseLevel_2);
			values.GetFieldByName ("UseRole_1", out UseRole_1);
			values.GetFieldByName ("UseRole_2", out UseRole_2);
			values.GetFieldByName ("ItemIcon", out ItemIcon);
		}
	}
}
/// <summary>
/// Holds column positions for the item-making table. Material columns come in numbered groups, so
/// they are stored as parallel arrays rather than one field per column.
/// </summary>
public  class  ExlField_ItemMake
{
	///  <summary>
	///  ID
	/// </summary>
	public static readonly  int ID;
	///  <summary>
	///  MaterialItem
	///  </summary>
	public static readonly int[] matExplains;
	/// <summary>
	/// Materials, MatCount and matExplains are parallel arrays. Slot i holds the positions of the
	/// columns "Item_{i+1}", "Num_{i+1}" and "Text_{i+1}" respectively.
	/// </summary>
	public static readonly int[] Materials;
	public static readonly int[] MatCount;
	///  <summary>
	///  CostMoney
	///  </summary>
	public static readonly int CostMoney;
	///  <summary>
	///  ComposeItem
	///  </summary>
	public static readonly int ComposeItem;
	///  <summary>
	///  Name
	///  </summary>
	public static readonly int Name;
	///  <summary>
	///  BlueprintExplain
	///  </summary>
	public static readonly int BlueprintExplain;
	public ExlField_ItemMake ()
	{
	}
	
	static  ExlField_ItemMake ()
	{
		// The arrays are allocated before the null check, so they exist with length
		// ExlField_EquipMakeConst.MAX_ITEM_COUNT even when the table is missing. In that case
		// their entries stay 0.
		matExplains = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];
		Materials = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];
		MatCount = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];
		ExlData_bw values = ExlDataMgr.ItemMake;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Name", out Name);
			// The table's "Text" column is stored in BlueprintExplain, and this class has no field
			// named Text.
			values.GetFieldByName ("Text", out BlueprintExplain);
			values.GetFieldByName ("ComposeItem", out ComposeItem);
			
			// Worked example: i=0 looks up "Item_1", "Num_1" and "Text_1". The {0:d} format writes
			// the number in plain decimal without padding, so i=9 gives "Item_10".
			for (int i=0; i<ExlField_EquipMakeConst.MAX_ITEM_COUNT; ++i) {
				values.GetFieldByName (string.Format ("Item_{0:d}", (i+1)), out Materials[i]);
				values.GetFieldByName (string.Format ("Num_{0:d}", (i+1)), out MatCount[i]);
				values.GetFieldByName (string.Format ("Text_{0:d}", (i+1)), out matExplains[i]);
			}
			
			values.GetFieldByName ("CostMoney", out CostMoney);
			
		}
		
	}
}
/// <summary>
/// Holds column positions for the loading-screen table and reads its text and image cells through
/// an id.
/// </summary>
public  class  ExlField_Loading
{
	public static readonly int ID;
	public static readonly int Text;
	/// <summary>
	/// The field name and the header string are both spelled "UesTex", so both must change
	/// together.
	/// </summary>
	public static readonly int UesTex;
	public ExlField_Loading ()
	{
	}
	
	
	static  ExlField_Loading ()
	{
		ExlData_bw values = ExlDataMgr.Loading;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Text", out Text);
			values.GetFieldByName ("UesTex", out UesTex);
		}
	}
	
	///  <summary>
	///  取得引导文字
	///  </summary>
	///  <param name="id">ID</param>
	///  <returns></returns>
	public static string GetText (int id)
	{
		// An id of 0 or below, or a Loading table that is not loaded, returns null without
		// querying. Otherwise the cell in the Text column is converted with ToString.
		if (id >  0 && ExlDataMgr.Loading !=  null) {
			return ExlDataMgr.Loading.GetField (id,Text).ToString ();
		} else {
			return  null;
		}
	}
	
	///  <summary>
	///  取得引导图片
	///  </summary>
	///  <param name="id">ID</param>
	///  <returns></returns>
	public static string GetUesTex (int id)
	{
		// Follows the same guard as GetText but reads the UesTex column, so callers must handle
		// null in the same way.
		if (id >  0 && ExlDataMgr.Loading !=  null) {
			return ExlDataMgr.Loading.GetField (id, UesTex).ToString ();
		} else {
			return  null;
		}
	}
}
/// <summary>
/// Holds column positions for the daily login table, which is read by row position in a level-based
/// lookup.
/// </summary>
public  class  ExlField_Login
{
	public static readonly int Id;
	///  <summary>
	///  描述1
	///  </summary>
	public static readonly int Login_1;
	///  <summary>
	///  描述2
	///  </summary>
	public static readonly int Login_2;
	///  <summary>
	///  描述3
	///  </summary>
	public static readonly int Login_3;
	public static readonly int Login_4;
	///  <summary>
	///  描述5
	///  </summary>
	public static readonly int Login_5;
	///  <summary>
	///  基础金币
	///  </summary>
	public static readonly int BasisMoney;
	public static readonly int BasisMoney_1;
	public static readonly int BasisMoney_2;
	public static readonly int BasisMoney_3;
	///  <summary>
	///  基础经验
	///  </summary>
	public static readonly int BasisExp;
	public static readonly int BasisExp_1;
	public static readonly int BasisExp_2;
	public static readonly int BasisExp_3;
	public ExlField_Login ()
	{
	}
	/// <summary>
	/// Column names match the field names exactly. Of the cached positions, only BasisMoney and
	/// BasisExp are read by the helpers shown below.
	/// </summary>
	static  ExlField_Login ()
	{
		ExlData_bw values = ExlDataMgr.Login;
		if (values !=  null) {
			values.GetFieldByName ("Id", out Id);
			values.GetFieldByName ("Login_1", out Login_1);
			values.GetFieldByName ("Login_2", out Login_2);
			values.GetFieldByName ("Login_3", out Login_3);
			values.GetFieldByName ("Login_4", out Login_4);
			values.GetFieldByName ("Login_5", out Login_5);
			values.GetFieldByName ("BasisMoney", out BasisMoney);
			values.GetFieldByName ("BasisMoney_1", out BasisMoney_1);
			values.GetFieldByName ("BasisMoney_2", out BasisMoney_2);
			values.GetFieldByName ("BasisMoney_3", out BasisMoney_3);
			values.GetFieldByName ("BasisExp", out BasisExp);
			values.GetFieldByName ("BasisExp_1", out BasisExp_1);
			values.GetFieldByName ("BasisExp_2", out BasisExp_2);
			values.GetFieldByName ("BasisExp_3", out BasisExp_3);
		}
	}
	///  <summary>
	///  登录日常奖励获得金币数
	///  </summary>
	///  <param name="lv"></param>
	///  <returns></returns>
	public static int GetBasisMoney (int lv)
	{
		// lv starts at 1 and maps to row position lv-1: lv=1 reads row 0 and lv=3 reads row 2, so
		// rows must be laid out in level order. There is no null guard on the Login table here,
		// and the cell is cast to int.
		return (int)ExlDataMgr.Login.GetFieldByRowAndNum (lv-1, BasisMoney);
	}
	
	///  <summary>
	///  登录日常奖励获得经验数
	///  </summary>
	///  <param name="lv"></param>
	///  <returns></returns>
	public static int GetBasisExp (int lv)
	{
		// Uses the same lv-1 row mapping as GetBasisMoney but reads the BasisExp column. For
		// example, lv=5 reads row 4.
		return (int)ExlDataMgr.Login.GetFieldByRowAndNum (lv-1, BasisExp);
	}
}
/// <summary>
/// Holds column positions for the mall table. Every header name matches its field name.
/// </summary>
public  class  ExlField_Mall
{
	public static readonly int ID;
	public static readonly int Item_ID;
	///  <summary>
	///  商城类型
	///  </summary>
	public static readonly int Mall_Type;
	///  <summary>
	///  商城顺序
	///  </summary>
	public static readonly int Mall_Order;
	///  <summary>
	///  页签
	///  </summary>
	public static readonly int Mall_Tex;
	///  <summary>
	///  折扣价
	///  </summary>
	public static readonly int Discount;
	
	public ExlField_Mall ()
	{
	}
	
	static  ExlField_Mall ()
	{
		ExlData_bw values = ExlDataMgr.Mall;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Item_ID", out Item_ID);
			values.GetFieldByName ("Mall_Type", out Mall_Type);
			values.GetFieldByName ("Mall_Order", out Mall_Order);
			values.GetFieldByName ("Mall_Tex", out Mall_Tex);
			values.GetFieldByName ("Discount", out Discount);
		}
	}
}
/// <summary>
/// Holds column positions for the Meed table. Note that "Id" is looked up with a lowercase d.
/// </summary>
public  class  ExlField_Meed
{
	public static readonly int Id;
	public static readonly int Text_1;
	public static readonly int Text_2;
	public static readonly int Text_3;
	///  <summary>
	///  链接
	///  </summary>
	public static readonly int Link;
	public ExlField_Meed ()
	{
	}
	static  ExlField_Meed ()
	{
		ExlData_bw values = ExlDataMgr.Meed;
		if (values !=  null) {
			values.GetFieldByName ("Id", out Id);
			values.GetFieldByName ("Text_1", out Text_1);
			values.GetFieldByName ("Text_2", out Text_2);
			values.GetFieldByName ("Text_3", out Text_3);
			values.GetFieldByName ("Link", out Link);
		}
	}

	
}
/// <summary>
/// Holds column positions for the monster table. Three headers differ from their field names:
/// "Name" fills B_Name, "Before" fills Clothes_1 and "After" fills Clothes_2.
/// </summary>
public  class  ExlField_Monsters
{
	public static readonly int B_Name;
	public static readonly int B_Actor;
	public static readonly int B_Skill;
	public static readonly int B_Attack;
	///  <summary>
	///  变身之前(1、boss、士兵持弓、士兵持矛、士兵持盾)
	///  </summary>
	public static readonly int Clothes_1;
	///  <summary>
	///  变身后(1、1、空、空、空)
	///  </summary>
	public static readonly int Clothes_2;
	public static readonly int ModelNamePosition;
	public static readonly int B_Move;
	public ExlField_Monsters ()
	{
	}
	static  ExlField_Monsters ()
	{
		ExlData_bw values = ExlDataMgr.Monsters;
		if (values !=  null) {
			values.GetFieldByName ("Name", out B_Name);
			values.GetFieldByName ("B_Actor", out B_Actor);
			values.GetFieldByName ("B_Skill", out B_Skill);
			values.GetFieldByName ("B_Attack", out B_Attack);
			values.GetFieldByName ("Before", out Clothes_1);
			values.GetFieldByName ("After", out Clothes_2);
			values.GetFieldByName ("ModelNamePosition", out ModelNamePosition);
			values.GetFieldByName ("B_Move", out B_Move);
		}
	}

}
/// <summary>
/// Holds column positions for the movie event table. The header "Id", with a lowercase d, fills the
/// field ID.
/// </summary>
public  class  ExlField_Movie
{
	public static readonly int ID;
	///  <summary>
	///  事件编号
	///  </summary>
	public static readonly int Event;
	///  <summary>
	///  事件
	///  </summary>
	public static readonly int Event_1;
	///  <summary>
	///  事件参数
	///  </summary>
	public static readonly int Event_2;
	public static readonly int Event_3;
	public static readonly int Event_4;
	public static readonly int Event_5;
	public static readonly int Event_6;
	///  <summary>
	///  下一事件
	///  </summary>
	public static readonly int Next;
	public ExlField_Movie ()
	{
	}
	static  ExlField_Movie ()
	{
		ExlData_bw values = ExlDataMgr.Movie;
		if (values !=  null) {
			values.GetFieldByName ("Id", out ID);
			values.GetFieldByName ("Event", out Event);
			values.GetFieldByName ("Event_1", out Event_1);
			values.GetFieldByName ("Event_2", out Event_2);
			values.GetFieldByName ("Event_3", out Event_3);
			values.GetFieldByName ("Event_4", out Event_4);
			values.GetFieldByName ("Event_5", out Event_5);
			values.GetFieldByName ("Event_6", out Event_6);
			values.GetFieldByName ("Next", out Next);
		}
	}
}
/// <summary>
/// Holds column positions for the table that starts movies. "Trigger" fills TriggerType and
/// "TriggerParam" fills TriggerTypeParam.
/// </summary>
public  class  ExlField_MovieStart
{
	public static readonly int ID;
	///  <summary>
	///  触发条件
	///  </summary>
	public static readonly int TriggerType;
	///  <summary>
	///  触发条件参数
	///  </summary>
	public static readonly int TriggerTypeParam;
	///  <summary>
	///  剧情触发的任务ID
	///  </summary>
	public static readonly int QuestID;
	///  <summary>
	///  任务是否可以完成
	///  </summary>
	public static readonly int FinishableQuest;
	public static readonly int Movie;
	public ExlField_MovieStart ()
	{
	}
	
	static  ExlField_MovieStart ()
	{
		ExlData_bw values = ExlDataMgr.MovieStart;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Trigger", out TriggerType);
			values.GetFieldByName ("TriggerParam", out TriggerTypeParam);
			values.GetFieldByName ("QuestID", out QuestID);
			values.GetFieldByName ("FinishableQuest", out FinishableQuest);
			values.GetFieldByName ("Movie", out Movie);
		}
	}
}
/// <summary>
/// Holds column positions for the NPC table. "Name" fills NpcName, and each lookup is independent,
/// so the order of the calls below does not matter.
/// </summary>
public  class  ExlField_Npc
{
	///  <summary>
	///  ID
	///  </summary>
	public static readonly int ID;
	public static readonly int NpcName;
	public static readonly int lockLv;
	///  <summary>
	///  模型大小
	///  </summary>
	public static readonly int Size;
	///  <summary>
	///  任务显示高度
	///  </summary>
	public static readonly int QuestHeight;
	///  <summary>
	///  剧情状态
	///  </summary>
	public static readonly int Plot;
	///  <summary>
	///  外形类型
	///  </summary>
	public static readonly int NpcType;
	///  <summary>
	///  出现类型
	///  </summary>
	public static readonly int AppearType;
	///  <summary>
	///  NPC所在城镇或场景的ID
	///  </summary>
	public static readonly int Towns;
	///  <summary>
	///  X坐标
	///  </summary>
	public static readonly int Point_X;
	///  <summary>
	///  Y坐标
	///  </summary>
	public static readonly int Point_Y;
	///  <summary>
	///  一号衣
	///  </summary>
	public static readonly int Clothes_1;
	///  <summary>
	///  二号衣
	///  </summary>
	public static readonly int Clothes_2;
	///  <summary>
	///  A_头
	///  </summary>
	public static readonly int Tex_1;
	///  <summary>
	///  L左右手
	///  </summary>
	public static readonly int Tex_2;
	///  <summary>
	///  H后背
	///  </summary>
	public static readonly int Tex_3;
	///  <summary>
	///  出现动画
	///  </summary>
	public static readonly int Cartoon_1;
	///  <summary>
	///  消息动画
	///  </summary>
	public static readonly int Cartoon_2;
	public ExlField_Npc ()
	{
	}
	
	static  ExlField_Npc ()
	{
		ExlData_bw values = ExlDataMgr.NPC;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Name", out NpcName);
			values.GetFieldByName ("lockLv", out lockLv);
			values.GetFieldByName ("Size", out Size);
			values.GetFieldByName ("QuestHeight", out QuestHeight);
			values.GetFieldByName ("NpcType", out NpcType);
			values.GetFieldByName ("Plot", out Plot);
			values.GetFieldByName ("AppearType", out AppearType);
			values.GetFieldByName ("Towns", out Towns);
			values.GetFieldByName ("Point_X", out Point_X);
			values.GetFieldByName ("Point_Y", out Point_Y);
			values.GetFieldByName ("Clothes_1", out Clothes_1);
			values.GetFieldByName ("Clothes_2", out Clothes_2);
			values.GetFieldByName ("Tex_1", out Tex_1);
			values.GetFieldByName ("Tex_2", out Tex_2);
			values.GetFieldByName ("Tex_3", out Tex_3);
			values.GetFieldByName ("Cartoon_1", out Cartoon_1);
			values.GetFieldByName ("Cartoon_2", out Cartoon_2);
		}
	}
}
/// <summary>
/// Holds column positions for the Painting table, with each header matching its field.
/// </summary>
public  class  ExlField_Painting
{
	public static readonly int ID;
	public static readonly int QuestID;
	///  <summary>
	///  描述
	///  </summary>
	public static readonly int Desc;
	///  <summary>
	///  续接的节点ID
	///  </summary>
	public static readonly int Play;
	public static readonly int Time;
	public ExlField_Painting ()
	{
	}
	static  ExlField_Painting ()
	{
		ExlData_bw values = ExlDataMgr.Painting;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("QuestID", out QuestID);
			values.GetFieldByName ("Desc", out Desc);
			values.GetFieldByName ("Play", out Play);
			values.GetFieldByName ("Time", out Time);
		}
	}

	
}
/// <summary>
/// Holds column positions for the PaintingPart table, with each header matching its field.
/// </summary>
public  class  ExlField_PaintingPart
{
	public static readonly int ID;
	public static readonly int Res;
	public static readonly int Type;
	public static readonly int Order;
	public static readonly int PaintingID;
	public static readonly int Time;
	public ExlField_PaintingPart ()
	{
	}
	
	static  ExlField_PaintingPart ()
	{
		ExlData_bw values = ExlDataMgr.PaintingPart;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Res", out Res);
			values.GetFieldByName ("Type", out Type);
			values.GetFieldByName ("Order", out Order);
			values.GetFieldByName ("PaintingID", out PaintingID);
			values.GetFieldByName ("Time", out Time);
		}
	}
}
/// <summary>
/// Holds the position of the single Plot column of the Plot table.
/// </summary>
public  class  ExlField_Plot
{
	///  <summary>
	///  剧情状态类型
	///  </summary>
	public static readonly int Plot;
	public ExlField_Plot ()
	{
	}
	static  ExlField_Plot ()
	{
		ExlData_bw values = ExlDataMgr.Plot;
		if (values !=  null) {
			values.GetFieldByName ("Plot", out Plot);
		}
	}
	
}
/// <summary>
/// Holds column positions for the PVP level-range table. It also builds PvpLevelLimitInfo objects
/// by row position, by id, or by matching a role level.
/// </summary>
public  class  ExlField_PvpLvLimit
{
	///  <summary>
	///  ID
	///  </summary>
	public static readonly int ID;
	///  <summary>
	///  LvMin
	///  </summary>
	public static readonly int LvMin;
	///  <summary>
	///  LvMax
	///  </summary>
	public static readonly int LvMax;
	
	public ExlField_PvpLvLimit ()
	{
	}
	
	
	static  ExlField_PvpLvLimit ()
	{
		ExlData_bw values = ExlDataMgr.PvpLvLimit;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("LvMin", out LvMin);
			values.GetFieldByName ("LvMax", out LvMax);
		}
	}
	

	
	///  <summary>
	///  从.exl中按行号读取
	///  </summary>
	///  <param name="rowIndex"></param>
	///  <returns></returns>
	public static PvpLevelLimitInfo GetInfoByNum (int rowIndex)
	{
		// rowIndex is a row position passed to GetRowByNum. The info object is created before the
		// row is checked, but it is returned only when the row exists; otherwise the result is
		// null.
		PvpLevelLimitInfo info = new PvpLevelLimitInfo ();
		ExlRow_bw row = ExlDataMgr.PvpLvLimit.GetRowByNum (rowIndex);
		if (row !=  null) {
			info.id = (int)row.GetRowField (ID);
			info._minLevel = (int)row.GetRowField (LvMin);
			info._maxLevel = (int)row.GetRowField (LvMax);
			return info;
		} else {
			
			return  null;
		}
	}

	public static PvpLevelLimitInfo GetInfoById (int id)
	{
		
		PvpLevelLimitInfo info = new PvpLevelLimitInfo ();
		// The lookup uses GetRowByIndex(id), a different call from the positional GetRowByNum used
		// in GetInfoByNum. The null handling is the same.
		ExlRow_bw row = ExlDataMgr.PvpLvLimit.GetRowByIndex (id);
		if (row !=  null) {
			info.id = (int)row.GetRowField (ID);
			info._minLevel = (int)row.GetRowField (LvMin);
			info._maxLevel = (int)row.GetRowField (LvMax);
			return info;
		} else {
			
			return  null;
		}
	}
	
	/// <summary>
	/// Scans the rows in order and returns the first row whose id is nonzero and whose range covers
	/// the level, with both bounds inclusive. For rows (1,1,20) and (2,21,40): level 20 gives id 1,
	/// level 21 gives id 2, and level 50 gives null.
	/// </summary>
	public static PvpLevelLimitInfo GetInfoByRoleLevel (int level)
	{
		int count = ExlDataMgr.PvpLvLimit.GetRowCount ();
		// One info object is refilled on every pass. It is returned only right after a match, so
		// the returned values always belong to the matching row.
		PvpLevelLimitInfo info = new PvpLevelLimitInfo ();
		for (int c=0; c<count; ++c) {
			ExlRow_bw row = ExlDataMgr.PvpLvLimit.GetRowByNum (c);
			if (row !=  null) {
				info.id = (int)row.GetRowField (ID);
				info._minLevel = (int)row.GetRowField (LvMin);
				info._maxLevel = (int)row.GetRowField (LvMax);
				
				if (info.id != 0 && level >= info._minLevel && level <= info._maxLevel) {
					return info;
				}
			} else {
				continue;
			}
		}
		return  null;
	}
}
/// <summary>
/// Plain value holder filled by ExlField_PvpLvLimit. _minLevel and _maxLevel are treated as
/// inclusive bounds by GetInfoByRoleLevel.
/// </summary>
public  class  PvpLevelLimitInfo
{
	public int id;
	public  int _minLevel;
	public int _maxLevel;
}
/// <summary>
/// Holds column positions for the quick-chat table and builds its list of phrases.
/// </summary>
public  class  ExlField_QuickSpeak
{
	///  <summary>
	///  快捷发言
	///  </summary>
	public static readonly int Text;
	public static readonly int ID;
	public ExlField_QuickSpeak ()
	{
	}
	
	static  ExlField_QuickSpeak ()
	{
		ExlData_bw values = ExlDataMgr.QuickSpeak;
		if (values !=  null) {
			values.GetFieldByName ("Text", out Text);
			values.GetFieldByName ("ID", out ID);
		}
	}
	

	
	///  <summary>
	///  获得快捷发言字符串表.
	///  </summary>
	///  <returns></returns>
	public static System.Collections.Generic.List<string> GetQuickSpeekStrings ()
	{
		// Each call returns a new list with one entry per row, in row order; an empty table gives
		// an empty list. Each cell is cast to string, and the QuickSpeak table must be loaded
		// because there is no null guard.
		System.Collections.Generic.List<string> ret =  new System.Collections.Generic.List<string> ();
		ExlData_bw cvs = ExlDataMgr.QuickSpeak;
		int rowCount = cvs.GetRowCount ();
		for (int i=0; i<rowCount; ++i) {
			string str = (string)cvs.GetFieldByRowAndNum (i, Text);
			ret.Add (str);
		}
		return ret;
	}
}
/// <summary>
/// Holds column positions for the reward bag table, which has ten item-list columns named BagItem1
/// to BagItem10.
/// </summary>
public  class  ExlField_RewardBag
{
	///  <summary>
	///  ID
	///  </summary>
	public static readonly int ID;
	public static readonly int BagItem1;
	public static readonly int BagItem2;
	public static readonly int BagItem3;
	public static readonly int BagItem4;
	public static readonly int BagItem5;
	public static readonly int BagItem6;
	public static readonly int BagItem7;
	public static readonly int BagItem8;
	public static readonly int BagItem9;
	public static readonly int BagItem10;
	public ExlField_RewardBag ()
	{
	}
	static  ExlField_RewardBag ()
	{
		ExlData_bw values = ExlDataMgr.RewardBag;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("BagItem1", out BagItem1);
			values.GetFieldByName ("BagItem2", out BagItem2);
			values.GetFieldByName ("BagItem3", out BagItem3);
			values.GetFieldByName ("BagItem4", out BagItem4);
			values.GetFieldByName ("BagItem5", out BagItem5);
			values.GetFieldByName ("BagItem6", out BagItem6);
			values.GetFieldByName ("BagItem7", out BagItem7);
			values.GetFieldByName ("BagItem8", out BagItem8);
			values.GetFieldByName ("BagItem9", out BagItem9);
			values.GetFieldByName ("BagItem10", out BagItem10);
		}
	}

	/// <summary>
	/// 宝箱中预览装备id集合
	/// </summary>
	/// <returns></returns>
	public static System.Collections.Generic.HashSet<int> GBagItemEq ()
	{
		// Collects every integer found in the ten BagItem columns of every row into one set, so
		// repeated ids are kept once. For example, cells "101,102" and ",102," give {101, 102}.
		System.Collections.Generic.HashSet<int> itemEqs =  new System.Collections.Generic.HashSet<int> ();
		
		// Splitting only on commas, with RemoveEmptyEntries, drops the empty pieces produced by
		// leading, trailing or doubled commas. An empty cell therefore adds nothing.
		char[] chars =  new char[]{ ',' };
		
		// GetRowCount is called again on every pass, and the RewardBag table must be loaded
		// because it is not null-checked.
		for (int index = 0; index< ExlDataMgr.RewardBag.GetRowCount(); index++) {
			// Each cell is converted with ToString before splitting, so a cell holding a single
			// number yields one piece. int.Parse throws FormatException on any piece that is not
			// an integer, which stops the whole collection.
			string bagItem1 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem1) . ToString ();
			string[] str1 = bagItem1.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str1){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem2 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem2) . ToString ();
			string[] str2 = bagItem2.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str2){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem3 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem3) . ToString ();
			string[] str3 = bagItem3.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str3){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem4 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem4) . ToString ();
			string[] str4 = bagItem4.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str4){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem5 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem5) . ToString ();
			string[] str5 = bagItem5.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str5){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem6 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem6) . ToString ();
			string[] str6 = bagItem6.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str6){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem7 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem7) . ToString ();
			string[] str7 = bagItem7.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str7){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem8 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem8) . ToString ();
			string[] str8 = bagItem8.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str8){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem9 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem9) . ToString ();
			string[] str9 = bagItem9.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str9){
				itemEqs.Add(int.Parse(str));
			}
			
			string bagItem10 = ExlDataMgr.RewardBag.GetFieldByRowAndNum (index, BagItem10) . ToString ();
			string[] str10 = bagItem10.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in str10){
				itemEqs.Add(int.Parse(str));
			}
		}
		
		return itemEqs;
	}
}
/// <summary>
/// Holds column positions for the reward box table. It also finds the next reward threshold for a
/// battle and the row id that goes with that threshold.
/// </summary>
public  class  ExlField_RewardBox
{
	///  <summary>
	/// ID
	///  </summary>
	public static readonly  int ID;
	public static readonly int Battle;
	public static readonly int Reward_Num;
	public static readonly int RewardType_1;
	public static readonly int Reward_1_1;
	public static readonly int Reward_1_2;
	public static readonly int RewardType_2;
	public static readonly int Reward_2_1;
	public static readonly int Reward_2_2;
	public static readonly int RewardType_3;
	public static readonly int Reward_3_1;
	public static readonly int Reward_3_2;
	public static readonly int RewardType_4;
	public static readonly int Reward_4_1;
	public static readonly int Reward_4_2;
	public static readonly int RewardType_5;
	public static readonly int Reward_5_1;
	public static readonly int Reward_5_2;
	public ExlField_RewardBox ()
	{
	}
	static  ExlField_RewardBox ()
	{
		ExlData_bw values = ExlDataMgr.RewardBox;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			values.GetFieldByName ("Battle", out Battle);
			values.GetFieldByName ("Reward_Num", out Reward_Num);
			values.GetFieldByName ("RewardType_1", out RewardType_1);
			values.GetFieldByName ("Reward_1_1", out Reward_1_1);
			values.GetFieldByName ("Reward_1_2", out Reward_1_2);
			values.GetFieldByName ("RewardType_2", out RewardType_2);
			values.GetFieldByName ("Reward_2_1", out Reward_2_1);
			values.GetFieldByName ("Reward_2_2", out Reward_2_2);
			values.GetFieldByName ("RewardType_3", out RewardType_3);
			values.GetFieldByName ("Reward_3_1", out Reward_3_1);
			values.GetFieldByName ("Reward_3_2", out Reward_3_2);
			values.GetFieldByName ("RewardType_4", out RewardType_4);
			values.GetFieldByName ("Reward_4_1", out Reward_4_1);
			values.GetFieldByName ("Reward_4_2", out Reward_4_2);
			values.GetFieldByName ("RewardType_5", out RewardType_5);
			values.GetFieldByName ("Reward_5_1", out Reward_5_1);
			values.GetFieldByName ("Reward_5_2", out Reward_5_2);
		}
	}
	
	/// <summary>
	/// Among rows whose Battle equals battleId, this collects the Reward_Num values strictly
	/// greater than currentNum and returns the smallest, or -1 if none exist. With thresholds 3, 6
	/// and 10: currentNum 0 gives 3, 6 gives 10, and 10 gives -1.
	/// </summary>
	public static  int GetNextAwardNum (int battleId, int currentNum)
	{
		System.Collections.Generic.List<int> nums =  new System.Collections.Generic.List<int> ();
		
		for (int count=0; count< ExlDataMgr.RewardBox.GetRowCount(); count++) {
			
			int id = (int)ExlDataMgr.RewardBox.GetFieldByRowAndNum (count, Battle);
			
			if (battleId == id) {
				
				int num = (int)ExlDataMgr.RewardBox.GetFieldByRowAndNum (count, Reward_Num);
				
				// The comparison is strict, so a threshold equal to currentNum counts as already
				// reached and is skipped.
				if (currentNum < num) {
					
					nums.Add (num);
				}
			}
		}
		
		if (nums.Count > 0) {
			
			// Sorting in ascending order puts the smallest remaining threshold first, which is the
			// next reward to reach.
			nums.Sort ();
			
			return nums[0];
		}		
		
		return -1;
		
	}
	
	/// <summary>
	/// Returns the ID column value of the first row whose Battle equals battleId and whose
	/// Reward_Num equals rewardNum, or -1 when no row matches. Passing the result of
	/// GetNextAwardNum gives the id of that next reward.
	/// </summary>
	public static  int GetNextAwardId (int battleId, int rewardNum)
	{
		for (int count=0; count< ExlDataMgr.RewardBox.GetRowCount(); count++) {
			int id = (int)ExlDataMgr.RewardBox.GetFieldByRowAndNum (count, Battle);
			if (battleId == id) {
				int num = (int)ExlDataMgr.RewardBox.GetFieldByRowAndNum (count, Reward_Num);
				if (rewardNum == num) {
					int id1 = (int)ExlDataMgr.RewardBox.GetFieldByRowAndNum (count, ID);
					return id1;
				}
			}
		}
		return -1;
		
	}
	
}
/// <summary>
/// Holds column positions for the role table. "B_Actor" fills Cartoon, "B_Attack" fills R_Attack
/// and "B_Skill" fills R_Skill; these header names also appear in the separate Monsters table.
/// </summary>
public  class  ExlField_Role
{
	public static readonly int Cartoon;
	public static readonly int R_Attack;
	public static readonly int R_Skill;
	public static readonly int Model_Weapon;
	public static readonly int Model_Body;
	public static readonly int ModelNamePosition;
	public static readonly int Def_Skill1;
	public static readonly int Def_Skill2;
	public static readonly int Def_Skill3;
	public static readonly int Def_Skill4;
	public static readonly int Def_Model_Weapon;
	public static readonly int Def_Model_Body;
	public ExlField_Role ()
	{
	}
	static  ExlField_Role ()
	{
		ExlData_bw values = ExlDataMgr.Role;
		if (values !=  null) {
			values.GetFieldByName ("B_Actor", out Cartoon);
			values.GetFieldByName ("B_Attack", out R_Attack);
			values.GetFieldByName ("B_Skill", out R_Skill);
			values.GetFieldByName ("Model_Weapon", out Model_Weapon);
			values.GetFieldByName ("Model_Body", out Model_Body);
			values.GetFieldByName ("ModelNamePosition", out ModelNamePosition);
			values.GetFieldByName ("Def_Skill1", out Def_Skill1);
			values.GetFieldByName ("Def_Skill2", out Def_Skill2);
			values.GetFieldByName ("Def_Skill3", out Def_Skill3);
			values.GetFieldByName ("Def_Skill4", out Def_Skill4);
			values.GetFieldByName ("Def_Model_Weapon", out Def_Model_Weapon);
			values.GetFieldByName ("Def_Model_Body", out Def_Model_Body);
		}
	}
}
/// <summary>
/// Holds column positions for the name-part table, with surnames and male and female given names in
/// separate columns.
/// </summary>
public  class  ExlField_RoleName
{
	///  <summary>
	///  ID
	///  </summary>
	public static readonly int Id;
	///  <summary>
	///  姓
	///  </summary>
	public static readonly int LastName;
	///  <summary>
	///  男
	///  </summary>
	public static readonly int BoyName;
	///  <summary>
	///  女
	///  </summary>
	public static readonly int GirlName;
	public ExlField_RoleName ()
	{
	}

	static  ExlField_RoleName ()
	{
		ExlData_bw values = ExlDataMgr.RoleName;
		if (values !=  null) {
			values.GetFieldByName ("Id", out Id);
			values.GetFieldByName ("LastName", out LastName);
			values.GetFieldByName ("BoyName", out BoyName);
			values.GetFieldByName ("GirlName", out GirlName);
		}
	}
}
/// <summary>
/// Holds column positions for rune suit effects. There are three effect groups, each with up to
/// MAX_EFFECT effects, and each effect has MAX_EFFECT_PARAM_COUNT parameters.
/// </summary>
public  class  ExlField_RuneSuit
{
	/// <summary>
	/// These limits are static readonly fields assigned in the static constructor, not compile-time
	/// constants, so they cannot be used where a constant is required.
	/// </summary>
	public static readonly int MAX_EFFECT;
	public static readonly int MAX_EFFECT_PARAM_COUNT;
	public static readonly int ID;
	public static readonly int Text;
	
	public static readonly int[] OneEffect;
	public static readonly int[,] OneEffectParam;
	
	public static readonly int[] TwoEffect;
	public static readonly int[,] TwoEffectParam;
	
	public static readonly int[] ThreeEffect;
	public static readonly int[,] ThreeEffectParam;
	
	public ExlField_RuneSuit ()
	{
	}
	
	static  ExlField_RuneSuit ()
	{
		// The limits must be set before the arrays are allocated. If the allocations came first,
		// the arrays would have length 0 while the loops below still ran three times, which would
		// throw IndexOutOfRangeException.
		MAX_EFFECT = 3;
		MAX_EFFECT_PARAM_COUNT = 3;
		OneEffect = new int[MAX_EFFECT];
		OneEffectParam = new int[MAX_EFFECT, MAX_EFFECT_PARAM_COUNT];
		TwoEffect = new int[MAX_EFFECT];
		TwoEffectParam = new int[MAX_EFFECT, MAX_EFFECT_PARAM_COUNT];
		ThreeEffect = new int[MAX_EFFECT];
		ThreeEffectParam = new int[MAX_EFFECT, MAX_EFFECT_PARAM_COUNT];
		ExlData_bw values = ExlDataMgr.RuneSuit;
		if (values !=  null) {
			values.GetFieldByName ("ID", out ID);
			// The "Name" header fills Text.
			values.GetFieldByName ("Name", out Text);
			for (int i = 0; i< MAX_EFFECT; ++i) {
				// Worked example: for i=0 the effect column is "First_1", and the parameter
				// columns are "First_1_1" through "First_1_3", stored in OneEffectParam[0,0]
				// through [0,2].
				values.GetFieldByName (string.Format ("First_{0:d}", i + 1), out OneEffect[i]);
				for (int j = 0; j < MAX_EFFECT_PARAM_COUNT; ++j) {
					values.GetFieldByName (string.Format ("First_{0:d}_{1:d}", i + 1, j + 1), out OneEffectParam[i, j]);
				}
			}
			
			// The second group uses the same layout with the "Second_" prefix. For example,
			// TwoEffectParam[2,1] holds the position of "Second_3_2".
			for (int i = 0; i< MAX_EFFECT; ++i) {
				values.GetFieldByName (string.Format ("Second_{0:d}", i + 1), out TwoEffect[i]);
				for (int j = 0; j < MAX_EFFECT_PARAM_COUNT; ++j) {
					values.GetFieldByName (string.Format ("Second_{0:d}_{1:d}", i + 1, j + 1), out TwoEffectParam[i, j]);
				}
			}
			
			// The third group uses the "Third_" prefix. For example, ThreeEffect[0] holds the
			// position of "Third_1".
			for (int i = 0; i< MAX_EFFECT; ++i) {
				values.GetFieldByName (string.Format ("Third_{0:d}", i + 1), out ThreeEffect[i]);
				for (int j = 0; j < MAX_EFFECT_PARAM_COUNT; ++j) {
					values.GetFieldByName (string.Format ("Third_{0:d}_{1:d}", i + 1, j + 1), out ThreeEffectParam[i, j]);
				}
			}
		}
	}
	
}
/// <summary>
/// Holds column positions for the skill bullet table, covering effects, the next emitter and buff
/// columns.
/// </summary>
public  class  ExlField_SkBullets
{
	///  <summary>
	///  ID
	///  </summary>
	public static readonly int Effect_Id;
	public static readonly int BeHitEff;
	public static readonly int EndEff;
	public static readonly int Next_Emitter;
	public static readonly int Buff_1;
	public static readonly int Buff_2;
	public static readonly int Buff_3;
	public static readonly int Buff_1_2;
	public ExlField_SkBullets ()
	{
	}
	static  ExlField_SkBullets ()
	{
		ExlData_bw values = ExlDataMgr.SkBullets;
		if (values !=  null) {
			values.GetFieldByName ("Effect_Id", out Effect_Id);
			values.GetFieldByName ("BeHitEff", out BeHitEff);
			values.GetFieldByName ("EndEff", out EndEff);
			values.GetFieldByName ("Next_Emitter", out Next_Emitter);
			values.GetFieldByName ("Buff_1", out Buff_1);
			values.GetFieldByName ("Buff_2", out Buff_2);
			values.GetFieldByName ("Buff_3", out Buff_3);
			values.GetFieldByName ("Buff_1_2", out Buff_1_2);
		}
	}
}
/// <summary>
/// Holds the positions of the two bullet columns of the skill emitter table.
/// </summary>
public  class  ExlField_SkEmitters
{
	///  <summary>
	///  第一个子弹
	///  </summary>
	public static readonly int Bullet_1;
	///  <summary>
	///  第二个子弹
	///  </summary>
	public static readonly int Bullet_2;
	public ExlField_SkEmitters ()
	{
	}
	static  ExlField_SkEmitters ()
	{
		ExlData_bw values = ExlDataMgr.SkEmitters;
		if (values !=  null) {
			values.GetFieldByName ("Bullet_1", out Bullet_1);
			values.GetFieldByName ("Bullet_2", out Bullet_2);
		}
	}
}
