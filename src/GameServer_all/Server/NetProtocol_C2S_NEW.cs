/// <summary>
/// Holds the client-to-server integer codes as static readonly fields, set once when the type is
/// initialized and never changed afterwards. Codes are laid out as 10000 plus 100 times a block
/// number plus a one-based index within the block, and every value is distinct and larger than the
/// one above it. MAX closes the table one past the largest code.
/// </summary>
public class NetOpcodes_C2S_newEnum
{
/// <summary>
/// Stands alone below the first block at 10000. Its index is 0, and no other field here uses 0, so
/// it cannot collide with any block entry. Because these are readonly fields and not const, none of
/// them can be a case label in a switch; callers have to compare with if chains or look them up in
/// a table.
/// </summary>
public static readonly int C2S_GM_COMMAND = 10000;
/// <summary>
/// Block 1 runs from 10101 to 10116 with no gaps. A new entry here would take 10117, and the block
/// can hold up to 99 entries before it runs into the 10200 range.
/// </summary>
public static readonly int C2S_REGISTER = 10101;
public static readonly int C2S_LOGIN = 10102;
public static readonly int C2S_GET_LOGIN_SERVER = 10103;
public static readonly int C2S_AUTH_CALLBACK = 10104;
public static readonly int C2S_ROLE_CREATE = 10105;
public static readonly int C2S_ROLE_DELETE = 10106;
public static readonly int C2S_ROLE_LOGOUT = 10107;
public static readonly int C2S_RECONNECTION = 10108;
public static readonly int C2S_ENTER_GAME = 10109;
public static readonly int C2S_GAIN_SERVER_TIME = 10110;
public static readonly int C2S_PING_VALUE = 10111;
public static readonly int C2S_PING_ALIVE = 10112;
public static readonly int C2S_TALK_WORLD_CHANNEL = 10113;
public static readonly int C2S_TALK_TRADEUNION_CHANNEL = 10114;
public static readonly int C2S_TALK_PRIVATE_CHANNEL = 10115;
public static readonly int C2S_BROADCAST = 10116;

/// <summary>
/// Block 2 mixes town, skill, item, bag and equipment codes. Its 19 entries fill 10201 to 10219 in
/// order, so the block number alone does not show which feature a code belongs to.
/// </summary>
public static readonly int C2S_TOWN_ENTER = 10201;
public static readonly int C2S_SKILL_LEVEL_UP = 10202;
public static readonly int C2S_SKILL_GET_LIST = 10203;
public static readonly int C2S_ACHIEVE_GET_LIST = 10204;
public static readonly int C2S_BUY_ENERGY = 10205;
public static readonly int C2S_ROLE_TRAINING = 10206;
public static readonly int C2S_ROLE_TRAINING_SAVE = 10207;
public static readonly int C2S_ITEM_USE = 10208;
public static readonly int C2S_ITEM_PUT_OFF_EQUIP = 10209;
public static readonly int C2S_BAG_TIDY = 10210;
public static readonly int C2S_ITEM_DESTROY = 10211;
public static readonly int C2S_EQUP_STRENGTH = 10212;
public static readonly int C2S_CLEAR_CD = 10213;
public static readonly int C2S_ITEM_SELL = 10214;
public static readonly int C2S_ADD_MAIN_BAG_SIZE = 10215;
public static readonly int C2S_EQUIP_MAKE_IMMEDIATE = 10216;
public static readonly int C2S_CHAPTER_REWARD = 10217;
public static readonly int C2S_SKILL_PUT_ON = 10218;
public static readonly int C2S_SKILL_PUT_OFF = 10219;

/// <summary>
/// Block 3, 10301 to 10313, gathers every lifestone code, including the bag-size code at the end of
/// the block.
/// </summary>
public static readonly int C2S_LIFESTONE_REFINE = 10301;
public static readonly int C2S_LIFESTONE_ACTIVE_FURNACE = 10302;
public static readonly int C2S_LIFESTONE_SELL = 10303;
public static readonly int C2S_LIFESTONE_PICK_UP = 10304;
public static readonly int C2S_LIFESTONE_BAG_SELL = 10305;
public static readonly int C2S_LIFESTONE_PUT_ON = 10306;
public static readonly int C2S_LIFESTONE_PUT_OFF = 10307;
public static readonly int C2S_LIFESTONE_LOCK = 10308;
public static readonly int C2S_LIFESTONE_UNLOCK = 10309;
public static readonly int C2S_LIFESTONE_MIX = 10310;
public static readonly int C2S_LIFESTONE_BATCH_REFINE = 10311;
public static readonly int C2S_LIFESTONE_MOVE = 10312;
public static readonly int C2S_ADD_LIFESTONE_BAG_SIZE = 10313;

/// <summary>
/// Block 4 has four entries. The town-hide and fight-attribute codes sit here by number, next to
/// the dragon ball codes.
/// </summary>
public static readonly int C2S_DRAGON_BALL_GET = 10401;
public static readonly int C2S_DRAGON_BALL_LIGHT = 10402;
public static readonly int C2S_ROLE_FIGHT_ATTR = 10403;
public static readonly int C2S_TOWN_HIDE_OTHERS = 10404;

/// <summary>
/// Block 5 fills 10501 to 10503.
/// </summary>
public static readonly int C2S_GOLD_APPLY_MONEY = 10501;
public static readonly int C2S_GOLD_APPLY_EXPLOIT = 10502;
public static readonly int C2S_GET_DAILY_REWARD = 10503;

/// <summary>
/// Block 6 runs from 10601 to 10610. Index 10 gives 10610, which shows that the index keeps two
/// digits and does not carry into the block number.
/// </summary>
public static readonly int C2S_COPY_ENTER = 10601;
public static readonly int C2S_COPY_OUT = 10602;
public static readonly int C2S_COPY_RELIVE = 10603;
public static readonly int C2S_COPY_AFK_BEGIN = 10604;
public static readonly int C2S_COPY_AFK_CALL_RESULT = 10605;
public static readonly int C2S_COPY_AFK_CANCEL = 10606;
public static readonly int C2S_COPY_AFK_SPEED_UP = 10607;
public static readonly int C2S_COPY_AFK_OFFLINE_RESULT = 10608;
public static readonly int C2S_COPY_AFK_LAST_CHECK = 10609;
public static readonly int C2S_BUY_COPY_DAILY_COUNT = 10610;

/// <summary>
/// Block 7 fills 10701 to 10707.
/// </summary>
public static readonly int C2S_MISSION_DAILY_DELIVER = 10701;
public static readonly int C2S_MISSION_DAILY_LIST = 10702;
public static readonly int C2S_MISSION_LIST = 10703;
public static readonly int C2S_MISSION_GET = 10704;
public static readonly int C2S_MISSION_DELIVER = 10705;
public static readonly int C2S_MISSION_GET_DATA = 10706;
public static readonly int C2S_MISSION_TALK = 10707;

/// <summary>
/// Block 8 and block 9 below it hold five entries each.
/// </summary>
public static readonly int C2S_GEM_COMBINE = 10801;
public static readonly int C2S_ADD_GEM_BAG_SIZE = 10802;
public static readonly int C2S_GEM_FILL = 10803;
public static readonly int C2S_GEM_TAKE_DOWN = 10804;
public static readonly int C2S_GEM_OPEN_HOLE = 10805;

public static readonly int C2S_GLYPHS_EMBED = 10901;
public static readonly int C2S_GLYPHS_UNLOAD = 10902;
public static readonly int C2S_GLYPHS_ACTIVE_ATTR = 10903;
public static readonly int C2S_GLYPHS_LOCK_ATTR = 10904;
public static readonly int C2S_GLYPHS_REFRESH_ATTR = 10905;

/// <summary>
/// From here on, the block number has two digits. For example, 11004 is block 10, entry 4. Entries
/// 4 and 5 are common reward codes placed in the friend block.
/// </summary>
public static readonly int C2S_FRIEND_ADD = 11001;
public static readonly int C2S_FRIEND_REMOVE = 11002;
public static readonly int C2S_FRIEND_LIST = 11003;
public static readonly int C2S_COMMON_REWARD_LOGIN = 11004;
public static readonly int C2S_COMMON_REWARD_VIP = 11005;
public static readonly int C2S_FRIEND_ADD_NAME = 11006;
public static readonly int C2S_FRIEND_EQUIP_LIST = 11007;
public static readonly int C2S_FRIEND_APPLY_RESULT = 11008;

/// <summary>
/// Block 11 has the most entries in the second half of the table, running from 11101 to 11117.
/// </summary>
public static readonly int C2S_BATTLEROOM_BROADCAST = 11101;
public static readonly int C2S_PVP_GET_ROOM_LIST = 11102;
public static readonly int C2S_PVP_OPEN_ROOM = 11103;
public static readonly int C2S_PVP_ENTER_ROOM = 11104;
public static readonly int C2S_PVP_QUICK_ENTER_ROOM = 11105;
public static readonly int C2S_PVP_OUT_ROOM = 11106;
public static readonly int C2S_PVP_KICK_ROLE = 11107;
public static readonly int C2S_PVP_MOVE_PLACE = 11108;
public static readonly int C2S_PVP_DO_READY = 11109;
public static readonly int C2S_PVP_DO_UNREADY = 11110;
public static readonly int C2S_PVP_BEGIN_PK = 11111;
public static readonly int C2S_PVP_LOAD_GAME = 11112;
public static readonly int C2S_PVP_ROLE_DEAD = 11113;
public static readonly int C2S_PVP_ROLE_REWARD = 11114;
public static readonly int C2S_PVP_BUY_DAILY_COUNT = 11115;
public static readonly int C2S_PVP_EXIT_GAME = 11116;
public static readonly int C2S_PVP_TIMEUP_RESULT = 11117;

/// <summary>
/// Blocks 12 and 13 cover 11201 to 11206 and 11301 to 11311, both without gaps.
/// </summary>
public static readonly int C2S_PVAI_INIT = 11201;
public static readonly int C2S_PVAI_LOG = 11202;
public static readonly int C2S_PVAI_BEGIN = 11203;
public static readonly int C2S_PVAI_END = 11204;
public static readonly int C2S_PVAI_BUY_DAILY_COUNT = 11205;
public static readonly int C2S_PVAI_GET_RANK_REWARDS = 11206;

public static readonly int C2S_PVE_GET_ROOM_LIST = 11301;
public static readonly int C2S_PVE_CREATE_ROOM = 11302;
public static readonly int C2S_PVE_ENTER_ROOM = 11303;
public static readonly int C2S_PVE_START_GAME = 11304;
public static readonly int C2S_PVE_GAME_LOAD = 11305;
public static readonly int C2S_PVE_LEAVE_ROOM = 11306;
public static readonly int C2S_PVE_OPERATE_PLACE = 11307;
public static readonly int C2S_PVE_RELIVE = 11308;
public static readonly int C2S_PVE_DEAD = 11309;
public static readonly int C2S_PVE_GAME_END = 11310;
public static readonly int C2S_PVE_WAIT_FOR_PLAYER_SYNC = 11311;

/// <summary>
/// Block 14 fills 11401 to 11409.
/// </summary>
public static readonly int C2S_TRADEUNION_CREATE = 11401;
public static readonly int C2S_TRADEUNION_INIT = 11402;
public static readonly int C2S_TRADEUNION_INFO = 11403;
public static readonly int C2S_TRADEUNION_DISMISS = 11404;
public static readonly int C2S_TRADEUNION_APPLY = 11405;
public static readonly int C2S_TRADEUNION_QUIT = 11406;
public static readonly int C2S_TRADEUNION_OPERATE = 11407;
public static readonly int C2S_TRADEUNION_INVITE_ACCEPT = 11408;
public static readonly int C2S_TRADEUNION_APPLY_LIST = 11409;

/// <summary>
/// Block 15 pairs a mall purchase with two online AFK codes, 11501 to 11503.
/// </summary>
public static readonly int C2S_BUY_MALL = 11501;
public static readonly int C2S_ONLINE_AFK_BEGIN = 11502;
public static readonly int C2S_ONLINE_AFK_END = 11503;

/// <summary>
/// Blocks 16 to 19 each count up from index 1 with no gaps. The last of them ends at 11908.
/// </summary>
public static readonly int C2S_ASSISTANT_FIND = 11601;
public static readonly int C2S_ASSISTANT_AWARD = 11602;
public static readonly int C2S_ASSISTANT_ALL = 11603;

public static readonly int C2S_TOWER_INFO = 11701;
public static readonly int C2S_TOWER_COPY_AFK = 11702;
public static readonly int C2S_TOWER_REFRESH = 11703;
public static readonly int C2S_TOWER_ENTER_COPY = 11704;
public static readonly int C2S_TOWER_OUT_COPY = 11705;

public static readonly int C2S_GODLAMP_CALL_FRIENDS = 11801;
public static readonly int C2S_GODLAMP_BLESS = 11802;
public static readonly int C2S_GODLAMP_VOW = 11803;
public static readonly int C2S_GODLAMP_GET_MONEY = 11804;
public static readonly int C2S_GODLAMP_INFO = 11805;

public static readonly int C2S_GARDEN_SHOW = 11901;
public static readonly int C2S_GARDEN_UP_LAND = 11902;
public static readonly int C2S_GARDEN_BUY_SEED = 11903;
public static readonly int C2S_GARDEN_REFRESH_SEED = 11904;
public static readonly int C2S_GARDEN_REFRESH_FULL = 11905;
public static readonly int C2S_GARDEN_GROW = 11906;
public static readonly int C2S_GARDEN_HARVEST = 11907;
public static readonly int C2S_GARDEN_RESET_LAND_CD = 11908;

/// <summary>
/// Blocks 20 and 21 each hold a single code at index 1.
/// </summary>
public static readonly int C2S_BUG = 12001;

public static readonly int C2S_SERIAL_NO = 12101;

/// <summary>
/// Block 22 starts at index 2, so no field here has the value 12201.
/// </summary>
public static readonly int C2S_GET_SYS_ACTIVITY_REWARD = 12202;

/// <summary>
/// Equals the highest code, 12202, plus one. A range test such as value &gt; 0 &amp;&amp; value
/// &lt; MAX therefore passes every code in the table, but it also passes the unused numbers in the
/// gaps between blocks. Any code added above 12202 has to raise MAX to match.
/// </summary>
public static readonly int MAX = 12203;
}
