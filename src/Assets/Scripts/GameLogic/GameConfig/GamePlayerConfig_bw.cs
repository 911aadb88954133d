/*
 * Loads gameplay tuning values from one config file into a singleton and exposes them through
 * static getters. It also keeps the file so any other key can be read later by name. Init must run
 * first. Before it, the static getters return the field initializers (zero for most), the generic
 * readers return 0 or null, and every per-slot equipment rate is 0. Each value is read under a
 * fixed key with a default argument passed alongside. The equipment rates are read per slot into
 * an array indexed by slot number.
 */
using UnityEngine;

/// <summary>
/// Static getters go through Singleton&lt;GamePlayerConfig_bw&gt;.Instance, so every caller sees
/// the one instance that Init filled.
/// </summary>
public class GamePlayerConfig_bw : Singleton<GamePlayerConfig_bw>
{
    /// <summary>
    /// Kept after Init so GetInteger, GetIntegers, GetFloat and GetFloats can read keys that have
    /// no field of their own. It is null until Init.
    /// </summary>
    private GameConfig_bw mConfig = null;

    private int _Platform;

    private int _RoleMaxStrength;

    private int _RoleReliveTime;

    private int _RoleReLiveCost;

    /// <summary>
    /// This initializer of 3, and the one below it, apply only before Init. Init overwrites both,
    /// and for the relive safe time its default argument is 10, not 3.
    /// </summary>
    private int _RoleReliveSafeTime = 3;

    private int _RoleComboInvalidTime = 3;

    private int _RoleCanAcceptedDailyQuest;

    private int _RoleDefQuest;

    private int _RoleDefCopy;

    private int _RoleMaxCoin;

    private int _OpenAutoLogin;


    /// <summary>
    /// Each star timing initializer equals the default argument Init passes for the same key.
    /// </summary>
    private int _CopyJudgePassSceneStarMaxTime = 270;
    private int _CopyJudgeKillMonsterStarMaxTime = 180;
    private int _JudgePassSceneGoldStarTime = 850;
    private int _JudgePassSceneSilverStarTime = 600;
    private int _JudgeKillMonsterGoldStarTime = 850;
    private int _JudgeKillMonsterSilverStarTime = 600;
    private int _JudgeRunAwayGoldStarTime = 850;
    private int _JudgeRunAwaySilverStarTime = 600;

    private int _MaxRoleNumInHall = 20;

    private int _OpenAlchemyAllRoleLevel;

    private int _EquipMakeDownStr = 0;

    private string _DailyQuestRewardCoinTimes;
    private int _BrushAllDailyQuestCost;
    private string _DailyQuestRewardExpTimes;

    private int _RuneDailyFreeBrushBum = 0;

    private string _ClientVersion;

    private int _ChannelType;

    /// <summary>
    /// One rate per equipment slot, sized by ExlField_GameEquipSlot.MAX and filled index by index
    /// in Init.
    /// </summary>
    private float[] _StrEquipPartUpdate = new float[ExlField_GameEquipSlot.MAX];

    
    public static int RoleMaxStrength
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleMaxStrength; }
    }

    public static int Platform
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._Platform; }
    }

    public static int MaxRoleNumInHall
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._MaxRoleNumInHall;
        }
    }

    public static int OpenAlchemyAllRoleLevel
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._OpenAlchemyAllRoleLevel;
        }
    }

    public static string DailyQuestRewardCoinTimes
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._DailyQuestRewardCoinTimes;
        }
    }

    public static string DailyQuestRewardExpTimes
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._DailyQuestRewardExpTimes;
        }
    }

    public static int RoleMaxCoin
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleMaxCoin; }
    }

    public static int RoleReLiveCost
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleReLiveCost; }
    }

    public static int RoleReliveTime
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleReliveTime; }
    }

    public static int RoleReliveSafeTime
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleReliveSafeTime; }
    }

    public static int EquipMakeDownStr
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._EquipMakeDownStr; }
    }

    public static int RoleDefCopy
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleDefCopy; }
    }

    public static int RoleDefQuest
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleDefQuest; }
    }

    public static int RoleComboInvalidTime
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance._RoleComboInvalidTime; }
    }

    public static int CopyJudgePassSceneStarMaxTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._CopyJudgePassSceneStarMaxTime;
        }
    }

    public static int CopyJudgeKillMonsterStarMaxTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._CopyJudgeKillMonsterStarMaxTime;
        }
    }

    public static int JudgePassSceneGoldStarTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._JudgePassSceneGoldStarTime;
        }
    }

    public static int JudgePassSceneSilverStarTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._JudgePassSceneSilverStarTime;
        }
    }

    public static int JudgeKillMonsterGoldStarTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._JudgeKillMonsterGoldStarTime;
        }
    }

    public static int JudgeKillMonsterSilverStarTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._JudgeKillMonsterSilverStarTime;
        }
    }

    public static int JudgeRunAwayGoldStarTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._JudgeRunAwayGoldStarTime;
        }
    }

    public static int JudgeRunAwaySilverStarTime
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._JudgeRunAwaySilverStarTime;
        }
    }


    public static int OpenAutoLogin
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._OpenAutoLogin;
        }
    }

    public static int RuneDailyFreeBrushNum
    {
        get
        {
            return GamePlayerConfig_bw.instance._RuneDailyFreeBrushBum;
        }
    }

    /// <summary>
    /// Unlike the other values, version and channel have setters, so whatever Init read can be
    /// overwritten later.
    /// </summary>
    public static string ClientVersion
    {
        get
        {
            return GamePlayerConfig_bw.instance._ClientVersion;
        }
        set
        {
            GamePlayerConfig_bw.instance._ClientVersion = value;
        }
    }

    public static int ChannelType
    {
        get
        {
            return GamePlayerConfig_bw.instance._ChannelType;
        }
        set
        {
            GamePlayerConfig_bw.instance._ChannelType = value;
        }
    }

    public static int BrushAllDailyQuestCost
    {
        get
        {
            return Singleton<GamePlayerConfig_bw>.Instance._BrushAllDailyQuestCost;
        }
    }

    /// <summary>
    /// Returns 0 for a part outside 0..MAX-1 instead of throwing. For example, part -1 or part
    /// equal to MAX both give 0.0f, while a valid part returns the rate read under
    /// StrEquipMoney_{part}.
    /// </summary>
    public static float StrEquipPartUpdate(int part)
    {
        if(part >= 0 && part < ExlField_GameEquipSlot.MAX)
        {
            return Singleton<GamePlayerConfig_bw>.Instance._StrEquipPartUpdate[part];
        }
        
        return 0.0f;
    }

    /// <summary>
    /// Passes 0 as the default argument, and returns 0 directly when Init has not run yet.
    /// </summary>
    public int GetInteger(string key)
    {
        if(mConfig != null)
        {
            return mConfig.GetInteger(key, 0);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The array readers return null, not an empty array, before Init, so callers must check for
    /// null.
    /// </summary>
    public int[] GetIntegers(string key)
    {
        if(mConfig != null)
        {
            return mConfig.GetIntegers(key);
        }
        else
        {
            return null;
        }
    }

    public float GetFloat(string key)
    {
        if(mConfig != null)
        {
            return mConfig.GetFloat(key, 0.0f);
        }
        else
        {
            return 0.0f;
        }
    }

    public float[] GetFloats(string key)
    {
        if(mConfig != null)
        {
            return mConfig.GetFloats(key);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Creates a new config object on every call and replaces mConfig. Calling Init again with
    /// another path rereads every value from that file.
    /// </summary>
    public void Init(string path)
    {
        mConfig = new GameConfig_bw(path, true);

        // The default argument is int.MaxValue, the largest value an int coin count can hold.
        _RoleMaxCoin = mConfig.GetInteger("Role_Max_Coin", int.MaxValue);
        _EquipMakeDownStr = mConfig.GetInteger("Equip_Make_Down_Str", 5);
        _RoleDefCopy = mConfig.GetInteger("Role_Def_Copy", 1000);
        _RoleDefQuest = mConfig.GetInteger("Role_Def_Quest", 1001);

        _RoleReliveTime = mConfig.GetInteger("Role_Relive_Time", 10);
        _RoleReLiveCost = mConfig.GetInteger("Role_ReLive_Cost", 10);
        _RoleReliveSafeTime = mConfig.GetInteger("Role_Relive_Safe_Time", 10);
        _RoleComboInvalidTime = mConfig.GetInteger("Role_Combo_Invalid_Time", 3);
        _CopyJudgePassSceneStarMaxTime = mConfig.GetInteger("Copy_JudgePassScene_Star_Max_Time", 270);
        _CopyJudgeKillMonsterStarMaxTime = mConfig.GetInteger("Copy_JudgeKillMonster_Star_Max_Time", 180);
        _JudgePassSceneGoldStarTime = mConfig.GetInteger("Judge_PassScene_Gold_Star_Time", 850);
        _JudgePassSceneSilverStarTime = mConfig.GetInteger("Judge_PassScene_Silver_Star_Time", 600);
        _JudgeKillMonsterGoldStarTime = mConfig.GetInteger("Judge_KillMonster_Gold_Star_Time", 850);
        _JudgeKillMonsterSilverStarTime = mConfig.GetInteger("Judge_KillMonster_Silver_Star_Time", 600);
        _JudgeRunAwayGoldStarTime = mConfig.GetInteger("Judge_RunAway_Gold_Star_Time", 850);
        _JudgeRunAwaySilverStarTime = mConfig.GetInteger("Judge_RunAway_Silver_Star_Time", 600);

        _RuneDailyFreeBrushBum = mConfig.GetInteger("Rune_Daily_Free_Brush_Num", 3);

        _OpenAutoLogin = mConfig.GetInteger("Open_Auto_Login", 1);


        _OpenAlchemyAllRoleLevel = mConfig.GetInteger("Open_Alchemy_All_Role_Level", 40);

        _RoleCanAcceptedDailyQuest = mConfig.GetInteger("Role_Can_Accepted_Daily_Quest", 15);
        _BrushAllDailyQuestCost = mConfig.GetInteger("Brush_All_Daily_Quest_Cost", 30);
        // Both values are kept as raw comma-separated strings. Their getters do no parsing, so
        // splitting them into numbers is left to callers.
        _DailyQuestRewardCoinTimes = mConfig.GetString("Daily_Quest_Reward_Coin_Times", "1,2,3,4,5");
        _DailyQuestRewardExpTimes = mConfig.GetString("Daily_Quest_Reward_Exp_Times", "1,1.2,1.5,2,2.5");

        _MaxRoleNumInHall = mConfig.GetInteger("Max_Role_Num_In_Hall", 20);

        _RoleMaxStrength = mConfig.GetInteger("Role_Max_Strength", 400);
        // Platform's default argument is 400, the same number passed for Role_Max_Strength.
        _Platform = mConfig.GetInteger("Platform", 400);

        _ClientVersion = mConfig.GetString("ClientVersion", "1.0.0");
        _ChannelType = mConfig.GetInteger("ChannelType", 1);

        // Reads one float per slot under a key built from the index. {0:d} prints the integer in
        // decimal, so slot 2 reads StrEquipMoney_2.
        for(int i = 0; i < ExlField_GameEquipSlot.MAX; ++i)
        {
            _StrEquipPartUpdate[i] = mConfig.GetFloat(string.Format("StrEquipMoney_{0:d}", i), 0.0f);
        }
    }
}
