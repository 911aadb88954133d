/*
 * Defines the numeric codes for each message the client sends, as public static readonly int
 * fields on a class that has no methods and no instance state. The codes are grouped by game
 * feature into blocks that start at round bases, such as 10101 for account and role requests,
 * 10201 for town requests and 20000 for guild battlefield requests, and most blocks count up by
 * one. Some fields are computed from an earlier field in the same block, so their values depend on
 * the static initializers running from top to bottom. MAX sits one above the largest code.
 */
using UnityEngine;
/// <summary>
/// The class holds only static fields, so it is always used through the type name. Because the
/// fields are static readonly and not const, each value is set when the type is initialized. That
/// means none of them can serve as a case label in a switch statement, so code that branches on one
/// of these values has to compare with if/else or use a lookup built at run time.
/// </summary>
public class C2S_ActionEnumEnum
{//C2S是客户端发送消息的关键词
  
        /// <summary>
        /// At 10000 this is the only code below the 10101 account block, and it does not belong to
        /// any offset run.
        /// </summary>
        public static readonly int C2S_GM_COMMAND = 10000;//执行服务器指令
        /// <summary>
        /// This is the base of the account and role block. Every field below that adds to
        /// C2S_REGISTER moves with it if it changes. For example, C2S_GET_LOGIN_SERVER is 10101 + 2
        /// = 10103.
        /// </summary>
        public static readonly int C2S_REGISTER = 10101;//注册
        public static readonly int C2S_LOGIN = 10102;//登陆
        /// <summary>
        /// Static field initializers run in textual order, so C2S_REGISTER must stay declared above
        /// every field that adds to it. If it were moved below, it would still read 0 at this point
        /// and this field would become 2 instead of 10103.
        /// </summary>
        public static readonly int C2S_GET_LOGIN_SERVER = C2S_REGISTER + 2;//获得服务器列表
        /// <summary>
        /// Offset 3 gives 10104. Role create at +4 then follows as 10105.
        /// </summary>
        public static readonly int C2S_AUTH_CALLBACK = C2S_REGISTER + 3;
        //*
        //     * 角色相关协议
        public static readonly int C2S_ROLE_CREATE = C2S_REGISTER + 4;//角色创建
        /// <summary>
        /// Role delete is 10106 and role logout below it is 10107.
        /// </summary>
        public static readonly int C2S_ROLE_DELETE = C2S_REGISTER + 5;//角色删除
        public static readonly int C2S_ROLE_LOGOUT = C2S_REGISTER + 6;//角色登出
        /// <summary>
        /// Offset 8 gives 10109. No field in the class takes 10108, so the run goes straight from
        /// logout at +6 to enter game at +8.
        /// </summary>
        public static readonly int C2S_ENTER_GAME = C2S_REGISTER + 8;//进入游戏
        public static readonly int C2S_GAIN_SERVER_TIME = C2S_REGISTER + 9;//请求时间校对
        /// <summary>
        /// Ping value is 10111 and ping alive is 10112, while C2S_PING further down is 10118. These
        /// are three separate codes that never share a value.
        /// </summary>
        public static readonly int C2S_PING_VALUE = C2S_REGISTER + 10;
        public static readonly int C2S_PING_ALIVE = C2S_REGISTER + 11;
        /// <summary>
        /// The world, guild and private chat requests take 10113, 10114 and 10115, in that order.
        /// </summary>
        public static readonly int C2S_TALK_WORLD_CHANNEL = C2S_REGISTER + 12;//世界聊天
        public static readonly int C2S_TALK_TRADEUNION_CHANNEL = C2S_REGISTER + 13;//请求玩家公会聊天
        public static readonly int C2S_TALK_PRIVATE_CHANNEL = C2S_REGISTER + 14;//请求玩家之间的私聊
        public static readonly int C2S_BROADCAST = C2S_REGISTER + 15;
        public static readonly int C2S_RANDOM_NAME = C2S_REGISTER + 16;//请求随机名字
        public static readonly int C2S_PING = C2S_REGISTER + 17;
        /// <summary>
        /// This is the last offset in the account block and gives 10119, so the next free value in
        /// the block is 10120.
        /// </summary>
        public static readonly int C2S_GET_GATES = C2S_REGISTER + 18;
        /**
         * 场景协议
         */
        public static readonly int C2S_TOWN_ENTER = 10201; //进入城镇
        /// <summary>
        /// This value is written as the literal 10202, which equals C2S_TOWN_ENTER + 1. It stays in
        /// step with the offset fields below only while C2S_TOWN_ENTER stays at 10201.
        /// </summary>
        public static readonly int C2S_SKILL_LEVEL_UP = 10202;//技能升级
        /// <summary>
        /// From here the town block counts by offsets from C2S_TOWN_ENTER. For example, +2 gives
        /// 10203 for the skill list and +3 gives 10204 for the achievement list.
        /// </summary>
        public static readonly int C2S_SKILL_GET_LIST = C2S_TOWN_ENTER + 2;//角色技能类型ID
        public static readonly int C2S_ACHIEVE_GET_LIST = C2S_TOWN_ENTER + 3; //角色获得成就类型
        public static readonly int C2S_BUY_ENERGY = C2S_TOWN_ENTER + 4; //购买体力
        public static readonly int C2S_ROLE_TRAINING = C2S_TOWN_ENTER + 5;//角色培养协议，返回角色培养信息
        public static readonly int C2S_ROLE_TRAINING_SAVE = C2S_TOWN_ENTER + 6;//角色培养协议、保存角色培养结果
        public static readonly int C2S_ITEM_USE = C2S_TOWN_ENTER + 7;//道具使用协议
        public static readonly int C2S_ITEM_PUT_OFF_EQUIP = C2S_TOWN_ENTER + 8;//卸下装备
        public static readonly int C2S_BAG_TIDY = C2S_TOWN_ENTER + 9;//包裹整理
        public static readonly int C2S_ITEM_DESTROY = C2S_TOWN_ENTER + 10;//道具销毁
        public static readonly int C2S_EQUP_STRENGTH = C2S_TOWN_ENTER + 11;//装备的强化
        public static readonly int C2S_CLEAR_CD = C2S_TOWN_ENTER + 12;//清除CD
        public static readonly int C2S_ITEM_SELL = C2S_TOWN_ENTER + 13;//道具出售
        public static readonly int C2S_ADD_MAIN_BAG_SIZE = C2S_TOWN_ENTER + 14;//扩展主包裹格子
        public static readonly int C2S_EQUIP_MAKE_IMMEDIATE = C2S_TOWN_ENTER + 15;//将装备是打造中的装备加速完成
        public static readonly int C2S_CHAPTER_REWARD = C2S_TOWN_ENTER + 16;//章节宝箱
        public static readonly int C2S_SKILL_PUT_ON = C2S_TOWN_ENTER + 17;//技能装备
        public static readonly int C2S_SKILL_PUT_OFF = C2S_TOWN_ENTER + 18 ;//技能取消装备
        /// <summary>
        /// This is the last town offset, +19, which gives 10220.
        /// </summary>
        public static readonly int C2S_RANDOM_MALL_REFRESH = C2S_TOWN_ENTER + 19;//主界面商城刷新
        
        /**
        * 灵石炉
        */
        public static readonly int C2S_LIFESTONE_REFINE = 10301;//开启一次灵石精炼得到一颗灵石，将其放入灵石包裹中。
        /// <summary>
        /// The lifestone block uses the plain literals 10301 to 10315 with no gaps, starting with
        /// refine at 10301. Renumbering any one of them changes the code sent for that request.
        /// </summary>
        public static readonly int C2S_LIFESTONE_ACTIVE_FURNACE = 10302;//开启一个灵石槽，使灵石精炼可以进行。
        public static readonly int C2S_LIFESTONE_SELL = 10303;//将炉子上的灵石出售。
        public static readonly int C2S_LIFESTONE_PICK_UP = 10304;//将已经精炼好的灵石收起，放回灵石包裹
        public static readonly int C2S_LIFESTONE_BAG_SELL = 10305;//将灵石包裹中的灵石出售。
        public static readonly int C2S_LIFESTONE_PUT_ON = 10306;//将灵石装备到身上
        public static readonly int C2S_LIFESTONE_PUT_OFF = 10307;//将身上的灵石卸下。
        public static readonly int C2S_LIFESTONE_LOCK = 10308;//给灵石加锁
        public static readonly int C2S_LIFESTONE_UNLOCK = 10309;//给灵石解锁
        public static readonly int C2S_LIFESTONE_MIX = 10310;//灵石组合
        public static readonly int C2S_LIFESTONE_BATCH_REFINE = 10311;//一键精炼
        public static readonly int C2S_LIFESTONE_MOVE = 10312;//移动灵石位置
        public static readonly int C2S_ADD_LIFESTONE_BAG_SIZE = 10313;//扩大灵石包裹扩大包裹格子
        public static readonly int C2S_LIFESTONE_TEMP_BAG_MIX = 10314;//灵石临时组合包裹协议
        /// <summary>
        /// This is the last lifestone code, 10315.
        /// </summary>
        public static readonly int C2S_LIFESTONE_BUY_STONE = 10315;//购买灵石包裹中的灵石
        /**
         * 神之庙
         */
        
        public static readonly int C2S_DRAGON_BALL_GET = 10401;//获取神龙珠信息
        /// <summary>
        /// The dragon ball, fight attribute and hide-others requests fill 10401 to 10404 with no
        /// gaps.
        /// </summary>
        public static readonly int C2S_DRAGON_BALL_LIGHT = 10402;//点亮神龙珠
        public static readonly int C2S_ROLE_FIGHT_ATTR = 10403;
        public static readonly int C2S_TOWN_HIDE_OTHERS = 10404;
        
        /**
         * 领奖大厅相关协议
         */
        
        public static readonly int C2S_GOLD_APPLY_MONEY = 10501;//在线一分钟后领取金币
        /// <summary>
        /// The reward hall block runs from 10501 to 10505 with no gaps, starting with the money
        /// request at 10501.
        /// </summary>
        public static readonly int C2S_GOLD_APPLY_EXPLOIT = 10502;
        public static readonly int C2S_GET_DAILY_REWARD = 10503;
        public static readonly int C2S_GET_COMPENSATE_LIST = 10504;
        public static readonly int C2S_GET_COMPENSATE_REWARD = 10505;
        
        /**
         * 副本相关协议
         */
        public static readonly int C2S_COPY_ENTER = 10601;//进入副本
        /// <summary>
        /// The copy block counts from 10601 for entering up to 10610 for buying daily count. Every
        /// value between those two is assigned.
        /// </summary>
        public static readonly int C2S_COPY_OUT = 10602;//回家按钮
        public static readonly int C2S_COPY_RELIVE = 10603;//复活
        public static readonly int C2S_COPY_AFK_BEGIN = 10604;//开始副本挂机
        public static readonly int C2S_COPY_AFK_CALL_RESULT = 10605;//召回挂机结果
        public static readonly int C2S_COPY_AFK_CANCEL = 10606;//取消挂机
        public static readonly int C2S_COPY_AFK_SPEED_UP = 10607;//加速挂机
        public static readonly int C2S_COPY_AFK_OFFLINE_RESULT = 10608;//获取离线挂机结果
        public static readonly int C2S_COPY_AFK_LAST_CHECK = 10609;//查询离线挂机之前勾选
        public static readonly int C2S_BUY_COPY_DAILY_COUNT = 10610;//购买副本次数

        /// <summary>
        /// This code stands apart at 10620, so no field in the class takes 10611 to 10619.
        /// </summary>
        public static readonly int C2S_BUY_HIGH_COPY_DAILY_COUNT = 10620;
        /**
         * 任务相关协议
         */
        public static readonly int C2S_MISSION_DAILY_DELIVER = 10701;//每日任务交付
        /// <summary>
        /// The daily list at 10702 sits between daily deliver at 10701 and the general mission list
        /// at 10703. Daily and general mission codes are mixed within one run.
        /// </summary>
        public static readonly int C2S_MISSION_DAILY_LIST = 10702;

        public static readonly int C2S_MISSION_LIST = 10703;//获取当前进行中的任务列表
        public static readonly int C2S_MISSION_GET = 10704;//领取任务
        public static readonly int C2S_MISSION_DELIVER = 10705;//任务交付
        public static readonly int C2S_MISSION_GET_DATA = 10706;//领取寻路任务目标信息
        public static readonly int C2S_MISSION_TALK = 10707;//对话任务目标交互
        public static readonly int C2S_MISSION_DAILY_GIVE_UP = 10708;//放弃当前进度任务
        public static readonly int C2S_MISSION_DAILY_UP_STAR = 10709;//任务升星
        public static readonly int C2S_MISSION_DAILY_ALL_STAR = 10710;//一键任务升星
        public static readonly int C2S_MISSION_DAILY_GET = 10711;//领取每日 任务
        /// <summary>
        /// The mission block ends here at 10712, and the daily codes fill 10708 to 10712.
        /// </summary>
        public static readonly int C2S_MISSION_DAILY_ALL_DONE_REWARD = 10712;//每日任务 所有任务7星奖励



        /**
         * 印章系统
         */
        public static readonly int C2S_GEM_COMBINE = 10801;//印章合成
        /// <summary>
        /// The gem block runs from combine at 10801 up to open hole at 10805 with no gaps.
        /// </summary>
        public static readonly int C2S_ADD_GEM_BAG_SIZE = 10802;//扩展包裹
        public static readonly int C2S_GEM_FILL = 10803;//印章镶嵌
        public static readonly int C2S_GEM_TAKE_DOWN = 10804;//印章摘下
        public static readonly int C2S_GEM_OPEN_HOLE = 10805;//开孔
        /**
         * 符文
         */
        public static readonly int C2S_GLYPHS_EMBED = 10901;//铭刻
        /// <summary>
        /// The glyph block runs from embed at 10901 up to refresh attribute at 10905 with no gaps.
        /// </summary>
        public static readonly int C2S_GLYPHS_UNLOAD = 10902;//卸载
        public static readonly int C2S_GLYPHS_ACTIVE_ATTR = 10903;//激活属性
        public static readonly int C2S_GLYPHS_LOCK_ATTR = 10904;//锁定属性
        public static readonly int C2S_GLYPHS_REFRESH_ATTR = 10905;//刷新属性

        /**
         * 好友相关协议
         * */

        public static readonly int C2S_FRIEND_ADD = 11001;//添加好友
        /// <summary>
        /// The friend block counts from add at 11001 up to 11013.
        /// </summary>
        public static readonly int C2S_FRIEND_REMOVE = 11002;//删除好友
        public static readonly int C2S_FRIEND_LIST = 11003;//获取好友列表
        /// <summary>
        /// The login reward and VIP reward codes, 11004 and 11005, are numbered inside the friend
        /// block, between the friend list and the name search.
        /// </summary>
        public static readonly int C2S_COMMON_REWARD_LOGIN = 11004;//每日登录奖励
        public static readonly int C2S_COMMON_REWARD_VIP = 11005;//VIP奖励
        public static readonly int C2S_FRIEND_ADD_NAME = 11006;//名称查找玩家
        public static readonly int C2S_FRIEND_EQUIP_LIST = 11007;//查看好友装备
        public static readonly int C2S_FRIEND_APPLY_RESULT = 11008;//请求好友操作
        public static readonly int C2S_FRIEND_MODIFY_SIGN = 11009;//编辑个性签名
        public static readonly int C2S_FRIEND_BIND_INVITER = 11010;//绑定推荐人
        public static readonly int C2S_FRIEND_INVITER_REWARD = 11011;//申请推荐人奖励
        public static readonly int C2S_FRIEND_SEND_ENERGY = 11012;//赠送体力
        /// <summary>
        /// This is the last friend code, 11013. The blocks that follow start at 11101 for PVP,
        /// 11201 for the non-team challenge mode, 11301 for PVE and 11401 for guilds, each counting
        /// up by one.
        /// </summary>
        public static readonly int C2S_FRIEND_GOT_ENERGY = 11013;//领取赠送的体力
        /**
         * 好友相关结束
         * */

        /**
         * pvp开始
         * */
        //房间聊天广播
        public static readonly int C2S_BATTLEROOM_BROADCAST = 11101;
        //获取PVP房间列表
        public static readonly int C2S_PVP_GET_ROOM_LIST = 11102;
        //创建战斗房间
        public static readonly int C2S_PVP_OPEN_ROOM = 11103;
        //进入战斗房间
        public static readonly int C2S_PVP_ENTER_ROOM = 11104;
        //发送快速开始战斗房间
        public static readonly int C2S_PVP_QUICK_ENTER_ROOM = 11105;
        //退出房间
        public static readonly int C2S_PVP_OUT_ROOM = 11106;
        //踢出房间
        public static readonly int C2S_PVP_KICK_ROLE = 11107;
        //房间换位置
        public static readonly int C2S_PVP_MOVE_PLACE = 11108;
        //准备
        public static readonly int C2S_PVP_DO_READY = 11109;
        //取消准备
        public static readonly int C2S_PVP_DO_UNREADY = 11110;
        //开始游戏
        public static readonly int C2S_PVP_BEGIN_PK = 11111;
        //告诉服务端场景已经加载完毕
        public static readonly int C2S_PVP_LOAD_GAME = 11112;
        //角色死亡
        public static readonly int C2S_PVP_ROLE_DEAD = 11113;
        //准备获取角色奖励
        public static readonly int C2S_PVP_ROLE_REWARD = 11114;
        //增加pvp次数
        public static readonly int C2S_PVP_BUY_DAILY_COUNT = 11115;
        //退出结算界面
        public static readonly int C2S_PVP_EXIT_GAME = 11116;
        //平局结算
        public static readonly int C2S_PVP_TIMEUP_RESULT = 11117;
        /**
         * pvp结束
         * */

        //civp非组队开始
        //请求civp相关数据
        public static readonly int C2S_PVAI_INIT = 11201;
        //civp战斗日志
        public static readonly int C2S_PVAI_LOG = 11202;
        //发起civp挑战
        public static readonly int C2S_PVAI_BEGIN = 11203;
        //发送civp战斗结束
        public static readonly int C2S_PVAI_END = 11204;
        //购买civp非组队次数
        public static readonly int C2S_PVAI_BUY_DAILY_COUNT =11205;
        //排名奖励请求
        public static readonly int C2S_PVAI_GET_RANK_REWARDS = 11206;
        //移除仇人
        public static readonly int C2S_PVAI_UNREVENGE = 11207;
        //civp非组队结束
        /**
         * pve开始
         * */
        //获取PVE房间列表
        public static readonly int C2S_PVE_GET_ROOM_LIST = 11301;
        //创建PVE房间
        public static readonly int C2S_PVE_CREATE_ROOM = 11302;
        //进入PVE房间
        public static readonly int C2S_PVE_ENTER_ROOM = 11303;
        //PVE开始游戏
        public static readonly int C2S_PVE_START_GAME = 11304;
        //告诉服务端场景已经加载完毕
        public static readonly int C2S_PVE_GAME_LOAD = 11305;
        //离开PVE房间
        public static readonly int C2S_PVE_LEAVE_ROOM = 11306;
        //PVE换位置
        public static readonly int C2S_PVE_OPERATE_PLACE = 11307;
        //PVE角色复活
        public static readonly int C2S_PVE_RELIVE = 11308;
        //角色死亡
        public static readonly int C2S_PVE_DEAD = 11309;
        //pve战斗结束
        public static readonly int C2S_PVE_GAME_END = 11310;
        //等待玩家的同步信息
        public static readonly int C2S_PVE_WAIT_FOR_PLAYER_SYNC = 11311;
        //快速开始游戏
        public static readonly int C2S_PVE_FAST_ENTER_ROOM = 11312;


        /**
         * pve结束
         * */

        //公会相关
        //公会创建
        public static readonly int C2S_TRADEUNION_CREATE = 11401;
        //获取公会信息
        public static readonly int C2S_TRADEUNION_INIT = 11402;
        //获取查看公会信息
        public static readonly int C2S_TRADEUNION_INFO = 11403;
        //解散公会
        public static readonly int C2S_TRADEUNION_DISMISS = 11404;
        //申请加入公会
        public static readonly int C2S_TRADEUNION_APPLY = 11405;
        //退出公会
        public static readonly int C2S_TRADEUNION_QUIT = 11406;
        //处理申请操作
        public static readonly int C2S_TRADEUNION_OPERATE = 11407;
        //接受邀请
        public static readonly int C2S_TRADEUNION_INVITE_ACCEPT = 11408;
        //获取申请列表
        public static readonly int C2S_TRADEUNION_APPLY_LIST = 11409;
        //捐献
        public static readonly int C2S_TRADEUNION_DONATE = 11410;
        //公会商店购买
        public static readonly int C2S_TRADEUNION_BUY_MALL = 11411;
        //请求神灵祈祷记录及祈祷次数及祈祷结果
        public static readonly int C2S_TRADEUNION_DIVINE_INIT = 11412;
        //发送祈祷神灵请求
        public static readonly int C2S_TRADEUNION_DIVINE = 11413;
        //会长刷新公会商店
        public static readonly int C2S_TRADEUNION_REFRESH_MALL = 11414;
        //工会战祈福前端发送开始看巅峰对决
        public static readonly int C2S_TRADEUNION_WATCH_DIVINE_BEGIN = 11415;
        //工会战祈福前端发送看巅峰对决结束
        public static readonly int C2S_TRADEUNION_WATCH_DIVINE_END = 11416;
        /**
         * 商城协议
         * */
        public static readonly int C2S_BUY_MALL = 11501;//元宝购买
        /// <summary>
        /// Online AFK begin and end take 11502 and 11503 inside the mall block, which runs from
        /// 11501 to 11504. They are separate from the assistant block at 11601 and from the offline
        /// AFK reward at 23100.
        /// </summary>
        public static readonly int C2S_ONLINE_AFK_BEGIN = 11502;//挂机开始
        public static readonly int C2S_ONLINE_AFK_END = 11503;//挂机结束
        public static readonly int C2S_BUY_FRIEND_MALL = 11504;//购买好友商城
        /**
         * 
         * 挂机开始
         * 
         * */
        public static readonly int C2S_ASSISTANT_FIND = 11601;//查询挂机状态
        /// <summary>
        /// The assistant block runs from find at 11601 up to the one-click claim at 11603.
        /// </summary>
        public static readonly int C2S_ASSISTANT_AWARD = 11602;//挂机 领取奖励
        public static readonly int C2S_ASSISTANT_ALL = 11603;//一键领取
        /**
         * 挂机结束
         * */
        /**
         * 
         * 无限塔 开始
         * 
         * */
        public static readonly int C2S_TOWER_INFO = 11701;//无限塔  当前无限塔信息
        /// <summary>
        /// The tower block runs from 11701 up to buy daily count at 11706. Only its first code has
        /// its own description in the comments.
        /// </summary>
        public static readonly int C2S_TOWER_COPY_AFK = 11702;//无限塔   
        public static readonly int C2S_TOWER_REFRESH = 11703;//无限塔  
        public static readonly int C2S_TOWER_ENTER_COPY = 11704;//无限塔  
        public static readonly int C2S_TOWER_OUT_COPY = 11705;//无限塔  
        public static readonly int C2S_TOWER_BUY_DAILY_COUNT = 11706;//无限塔  
        /**
         * 
         * 无限塔 结束
         * 
         * */
        /**
         * 
         * 大神祝福 Start
         * 
         * */
        public static readonly int C2S_GODLAMP_CALL_FRIENDS = 11801;//大神祝福 召集好友
        /// <summary>
        /// The blessing block runs from call friends at 11801 up to info at 11805 with no gaps.
        /// </summary>
        public static readonly int C2S_GODLAMP_BLESS =11802;//大神祝福  祝福
        public static readonly int C2S_GODLAMP_VOW = 11803;//大神祝福  许愿
        public static readonly int C2S_GODLAMP_GET_MONEY = 11804;//大神祝福  祝福领取金币
        public static readonly int C2S_GODLAMP_INFO = 11805;//大神祝福  神灯相关信息
        /**
         * 
         * 大神祝福 END
         * 
         * */

        /**
         * 
         * 梦眠花园 Start
         * 
         * */
        public static readonly int C2S_GARDEN_SHOW = 11901;//梦眠花园 数据
        /// <summary>
        /// The first three garden codes are literals, 11901 to 11903. The rest add to
        /// C2S_GARDEN_SHOW, so changing its value shifts only those later fields.
        /// </summary>
        public static readonly int C2S_GARDEN_UP_LAND = 11902;//梦眠花园 升级地块
        public static readonly int C2S_GARDEN_BUY_SEED = 11903;//梦眠花园 购买种子
        /// <summary>
        /// This field is 11901 + 3 = 11904. The offsets continue up to +7, giving 11907 for the
        /// land cooldown reset.
        /// </summary>
        public static readonly int C2S_GARDEN_REFRESH_SEED = C2S_GARDEN_SHOW + 3;//梦眠花园 普通刷新种子
        public static readonly int C2S_GARDEN_REFRESH_FULL = C2S_GARDEN_SHOW + 4;//梦眠花园 钻石 刷新种子
        public static readonly int C2S_GARDEN_GROW = C2S_GARDEN_SHOW + 5;//梦眠花园 种植
        public static readonly int C2S_GARDEN_HARVEST = C2S_GARDEN_SHOW + 6;//梦眠花园 收获
        public static readonly int C2S_GARDEN_RESET_LAND_CD = C2S_GARDEN_SHOW + 7;//撒水除虫
        /**
         * 
         * 梦眠花园 END
         * 
         * */
        public static readonly int C2S_BUG = 12001; //提交bug
        /// <summary>
        /// The bug codes are 12001 and 12002. The serial number and share reward codes start a new
        /// hundred at 12101 and 12102.
        /// </summary>
        public static readonly int C2S_BUG_READ = 12002; //触发已阅Bug
        public static readonly int C2S_SERIAL_NO = 12101;//领取激活码
        public static readonly int C2S_DRAW_SNS_REWARD = 12102;//领取分享奖励
        /**
         * 系统活动相关协议,请求在线则领取(一天仅一次).
         * */
        public static readonly int C2S_GET_SYS_ACTIVITY_REWARD = 12202;
        public static readonly int C2S_GET_DAY_ONLINE_REWARD = 12210;
        public static readonly int C2S_GET_USER_FIRST_CHARGE_REWARD = 12211; //领取首冲返利
        public static readonly int C2S_BUY_MALL_ACTIVITY_ITEM = 12220;
        //排行榜相关协议
        public static readonly int C2S_RANKING = 12401;//请求排行榜
        /// <summary>
        /// The ranking block holds 12401 and 12402 only.
        /// </summary>
        public static readonly int C2S_RANKING_SHOW_PLAYER = 12402;//查看某个玩家的具体信息
        /**
         * 砸金蛋相关协议
         * */
        public static readonly int C2S_KNOCK_EGG = 12501;//砸金蛋
        /// <summary>
        /// The egg block runs from knock at 12501 up to enter at 12504 with no gaps.
        /// </summary>
        public static readonly int C2S_REFRESH_EGG = 12502;//刷新蛋
        public static readonly int C2S_SHOW_EGG = 12503;//请求查看金蛋
        public static readonly int C2S_ENTER_EGG = 12504;//查看金蛋进入游戏
        //竞技榜相关协议
        public static readonly int C2S_CHALLENGE_RANK = 12601;

        /// <summary>
        /// The pet codes are 12701 and 12702. The challenge rank code just above, 12601, is alone
        /// in its hundred.
        /// </summary>
        public static readonly int C2S_PET_EVOLUTION = 12701;//宠物升品
        public static readonly int C2S_PET_EVOLUTION_AUTO = 12702;//宠物自动升品
       
        //成长基金
        public static readonly int C2S_BUY_GROW_UP_FUND = 12801;//购买成长基金
        /// <summary>
        /// The growth fund codes are 12801 and 12802.
        /// </summary>
        public static readonly int C2S_GET_FUND_REWARD = 12802;//领取自己的等级基金

        /**
         * 公会战场协议
         * */
        //战场信息初始化
        public static readonly int C2S_TBUI_INIT = 20000;
        //争霸领地协议（公会职位为会长才能一键投标）
        public static readonly int C2S_TBUI_AREA_AUCTION = 20001;
        //支持领地协议（不区分公会）
        public static readonly int C2S_TBUI_AREA_SUPPORT = 20002;
        //退出战场界面
        public static readonly int C2S_TBUI_OUT = 20003;
        //領地中標獎勵
        public static readonly int C2S_TBUI_LAND_AWARD = 20004;
        //領地支持獎勵
        public static readonly int C2S_TBUI_SUPORT_AWARD = 20005;

        /**
         * 跨服攻城协议
         * */
        //进入跨服攻城
        public static readonly int C2S_TBCITY_ENTER = 20100;
        //跨服攻城信息初始化
        public static readonly int C2S_TBCITY_INIT = 20101;
        //退出到战场界面
        public static readonly int C2S_TBCITY_OUT = 20102;
        //占领战开始
        public static readonly int C2S_TBCITY_TEAMPVP_BEGIN = 20103;
        //通知战斗场景加载
        public static readonly int C2S_TBCITY_TEAMPVP_LOADED = 20104;
        //提交占领战结果
        public static readonly int C2S_TBCITY_TEAMPVP_RESULT = 20105;
        //更新复活计数
        public static readonly int C2S_TBCITY_UPDATE_BLOOD = 20106;
        //战败安全复活
        public static readonly int C2S_TBCITY_PK_BACK_ENTER = 20107;
        /// <summary>
        /// The cross-server siege block counts from enter at 20100 up to this kick code at 20108.
        /// The guild battlefield block above uses 20000 to 20005.
        /// </summary>
        public static readonly int C2S_TBCITY_KICK = 20108;
        
        /**
         * 成就相关
         */
        
        public static readonly int C2S_ACHIEVE_GET_REWARD = 21108;//领取成就的奖励
        
        //副本活动排行
        public static readonly int C2S_GET_COPY_ACTIVITY_REWARD = 22000;//领取奖励
        /// <summary>
        /// The copy activity codes are 22000 and 22001. The achievement reward code above, 21108,
        /// is far from the achievement list request at 10204 in the town block.
        /// </summary>
        public static readonly int C2S_COPY_ACTIVITY_RANKING = 22001;//副本活动排行

        //定时奖励
        public static readonly int C2S_TIMING_REWARD = 23000; //定时奖励领取
        /// <summary>
        /// The timing reward is 23000 and the offline AFK reward is 23100. The device report below
        /// takes 30000.
        /// </summary>
        public static readonly int C2S_ONLINE_AFK_REWARD = 23100;//领取离线挂机经验奖励

        //设备信息上报
        public static readonly int C2S_DEVICE = 30000;

//----------------------------end----------------
		public static readonly int C2S_CHARGE_ORDER_ID = 123001; //充值 orderId
		/// <summary>
		/// The charge codes jump to 123001 through 123003, far above the device report at 30000,
		/// which makes them the largest codes in the class.
		/// </summary>
		public static readonly int C2S_SEND_APPSTORE_BOOK_ID = 123002; //发送appstore productIdMap
		public static readonly int C2S_SEND_GOOGLE_PLAY_BOOK_ID = 123003; // 发送google play productIdMap

		/// <summary>
		/// MAX is 123004, one above the largest code here, 123003. Every other field in the class
		/// is below it, and a new code placed after the charge codes would equal or pass MAX unless
		/// MAX were raised as well.
		/// </summary>
		public static readonly int MAX = 123004; //Max
    }
