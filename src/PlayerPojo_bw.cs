/*
 * Holds one character's data: model, texture and sound asset names, AI and animation settings,
 * rank and VIP info, and combat stats. Server structs fill it. SetPlayerData copies rank, VIP
 * level, honor, level, name and profession. SetFightData copies combat attributes. ParseSkills
 * turns a skill list into ValidSkillList through a PlayerSkillMgr_bw seeded with B_Att, so the
 * profession must be set before skills are parsed. Combat stats sit in IntegerEncrypt_bw fields
 * that convert implicitly to and from int, and DifficultyAddtion rescales part of them in place.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using socket_struct;

public partial class PlayerPojo_bw : BasePojo_bw
{
    #region fields

    /// <summary>
    /// Filled only by ParseSkills from the skill manager's GetValidSkillList result; it stays null
    /// until a non-null skill list has been parsed.
    /// </summary>
    public ArrayList ValidSkillList;
    private float _checkTime;
    private int _view;
    private int _beAttackedType;
    private float _scale;
    private int _type;
    private int _beAttackedMove;
    private int _changeDirBeAttack;
    private int _batt;
    private int _ifOut;
    private string _talk;
    private int _ifCatch;
    private string _equipBefore;
    private string _equipAfter;
    private int _vipLevel;
    private int _prestige;
    private string _runName;
    private string _standName;
    private int _rankNum;
    private List<StructIntKeyValue> _rankInfoList;
    private int _createDefenseLevel;
    private string _createText;
    private string _beHitSound; // 受打击音效
    private string _call1;
    private string _call2;
    private string _call3;
    private string _call4;
    private string _weapon;
    private string _body;
    private string _loginTex;
    private string _loginNameTex;
    private int _createSpeedLevel;
    private int _createRangeLevel;
    private int _createHurtLevel;
    private string _B_Prefab;
    private string _cartoonTree;
    private int _cartoonNum;
    private int _moveSpeed;
    private string _rAI;
    private string _tAI;
    private string _rAttack;
    private string _rSkill;
    private int _bodyWidth;
    private int _bodyHeight;
    private string _gameHead;
    private string _gameImage;
    private int _dead;
    private float _talkHigh;
    private int _Def_Skill1;
    private int _Def_Skill2;
    private int _Def_Skill3;
    private int _Def_Skill4;
    private string _Def_Model_Weapon;
    private string _Def_Model_Body;

    #region Adding

    /// <summary>
    /// Bonus values kept apart from the base stats below; each starts at 0 through
    /// IntegerEncrypt_bw's implicit conversion from int, and DifficultyAddtion does not scale them.
    /// </summary>
    public IntegerEncrypt_bw _BrokenArmourAdded = 0;//破甲+
    public IntegerEncrypt_bw _DamageAdded = 0;//伤害+
    public IntegerEncrypt_bw _TenacityAdded = 0;//韧性+
    public IntegerEncrypt_bw _WardAdded = 0;//招架+
    public IntegerEncrypt_bw _DuckAdded = 0;//闪避+
    public IntegerEncrypt_bw _CrtAdded = 0;//暴击+
    public IntegerEncrypt_bw _StuntDefenceAdded = 0;//奇术防守
    public IntegerEncrypt_bw _HitAdded = 0;//命中+
    public IntegerEncrypt_bw _PhysicsDefenceAdded = 0;//物防
    public IntegerEncrypt_bw _MagicDefenceAdded = 0;//法防
    public IntegerEncrypt_bw _MagicAttackAdded = 0;//法术攻击
    public IntegerEncrypt_bw _StuntAttackAdded = 0;//奇术攻击
    public IntegerEncrypt_bw _IntAdded = 0;//智力
    public IntegerEncrypt_bw _PhysicsAttackAdded = 0;//物攻
    public IntegerEncrypt_bw _StrAdded = 0;//力量
    public IntegerEncrypt_bw _stuntAdded = 0;//奇术+

    #endregion

    /// <summary>
    /// Base stats behind the int properties further down, under different names: B_Broken uses
    /// _brokenArmour, B_Block uses _ward, B_Strong uses _tenacity, B_Duck uses _duck, Blood uses
    /// _life, LastBlood uses _lastLife and Hurt uses _hurt.
    /// </summary>
    private IntegerEncrypt_bw _brokenArmour = 0;
    private IntegerEncrypt_bw _tenacity = 0;
    private IntegerEncrypt_bw _ward = 0;
    private IntegerEncrypt_bw _duck = 0;
    private IntegerEncrypt_bw _crt = 0;
    private IntegerEncrypt_bw _stuntDefence = 0;
    private IntegerEncrypt_bw _hit = 0;
    private IntegerEncrypt_bw _physicsDefence = 0;
    private IntegerEncrypt_bw _magicDefence = 0;
    private IntegerEncrypt_bw _magicAttack = 0;
    private IntegerEncrypt_bw _stuntAttack = 0;
    private IntegerEncrypt_bw _level = 0;
    private IntegerEncrypt_bw _physicsAttack = 0;
    private IntegerEncrypt_bw _int = 0;
    private IntegerEncrypt_bw _stunt= 0;
    private IntegerEncrypt_bw _str= 0;
    private IntegerEncrypt_bw _life= 0;
    private IntegerEncrypt_bw _lastLife= 0;
    private IntegerEncrypt_bw _hurt= 0;

    #endregion

    #region methods
    /// <summary>
    /// Scales seven base stats by addtion in place: magic, stunt and physics defence, life, and
    /// physics, stunt and magic attack. Each product is cast to int, which truncates toward zero,
    /// so _life 333 with addtion 1.5 gives 499.5 and then 499. Level, hit, crit, dodge, block,
    /// tenacity, armour break, str, int, stunt, hurt, LastBlood and all Added bonuses keep their
    /// values. Calls compound: two calls with 1.5 multiply by about 2.25.
    /// </summary>
    public void DifficultyAddtion(float addtion)
    {
        _magicDefence = (int)(_magicDefence * addtion);
        _stuntDefence = (int)(_stuntDefence * addtion);
        _life = (int)(_life * addtion);
        _physicsAttack = (int)(addtion * _physicsAttack);
        _stuntAttack = (int)(_stuntAttack * addtion);
        _physicsDefence = (int)(_physicsDefence * addtion);
        _magicAttack = (int)(_magicAttack * addtion);
    }
    #endregion

    public PlayerPojo_bw()
    {		
    }

    /// <summary>
    /// Maps an occupation code to a player number: 0 gives 1, 1 gives 3, 2 gives 2 and 3 gives 4,
    /// so codes 1 and 2 are swapped rather than shifted. Any other code, negatives included,
    /// returns 0.
    /// </summary>
    public static int GetPlayerByOccupation(int occupation)
    {
        switch (occupation)
        {
            case 0:
                return 1;
            case 2:
                return 2;
            case 1:
                return 3;
            case 3:
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// A null list is ignored and ValidSkillList keeps its value. Otherwise a fresh manager is
    /// initialised with B_Att, so the profession must already be set (SetPlayerData does this).
    /// Each entry's id, level and location are then handed over in list order. ValidSkillList is
    /// replaced with the manager's result even when the list is empty.
    /// </summary>
    public void ParseSkills(List<StructSkill> skillList)
    {
        if (skillList != null)
        {
            PlayerSkillMgr_bw mgr = new PlayerSkillMgr_bw();
            mgr.Init(B_Att);
            foreach (StructSkill skillData in skillList)
            {
                mgr.SetPlayerSkillData(skillData.skill_id, skillData.level, skillData.location);
            }
            ValidSkillList = mgr.GetValidSkillList();
        }
    }

    /// <summary>
    /// Copies a server player record but keeps the current value wherever the incoming one marks no
    /// data. Those cases are a negative rank, VIP level or honor, a level of 0 or below, a null or
    /// empty name, and an empty ranking list. Zero is accepted for rank, VIP and honor but not for
    /// level.
    /// </summary>
    public void SetPlayerData(StructPlayerInfo info)
    {
        if (info != null) 
        {
            if (info.rangking_no >= 0) { RankNum = info.rangking_no; }
            if (info.vip_level >= 0) { VIPLevel = info.vip_level; }
            if (info.honor >= 0) { Prestige = info.honor; }
            if (info.role_level > 0) { B_Level = info.role_level; }
            if ((info.role_name != null) && (info.role_name != string.Empty)) { Name = info.role_name; }
            // RankInfoList takes the same List object that info holds, so later changes through
            // either reference show in both.
            if (info.ranking_nos.Count > 0) { RankInfoList = info.ranking_nos; }
            // The profession is copied with no check, so it always replaces B_Att, even with 0.
            B_Att = info.profession;
        }
    }

    /// <summary>
    /// Follows the same rules as the StructPlayerInfo overload, but this record has no VIP level,
    /// so VIPLevel is left unchanged.
    /// </summary>
    public void SetPlayerData(StructRoleInfo info)
    {
        if (info != null) 
        {
            if (info.ranking_no >= 0) { RankNum = info.ranking_no; }
            if (info.honor >= 0) { Prestige = info.honor; }
            if (info.role_level > 0) { B_Level = info.role_level; }
            if ((info.role_name != null) && (info.role_name != string.Empty)) { Name = info.role_name; }
            if (info.ranking_nos.Count > 0) { RankInfoList = info.ranking_nos; }
            B_Att = info.profession;
        }
    }

    /// <summary>
    /// Copies combat attributes from the server, casting each to int. Armour break, parry, crit,
    /// toughness, hit and dodge accept 0, since their test is &gt;= 0. The Basis stats, blood and
    /// damage need a value above 0, so a 0 there keeps the old value.
    /// </summary>
    public void SetFightData(StructFightAttribute info)
    {
        if (info != null) 
        {
            if (info.sunder_armor >= 0) { B_Broken = (int)info.sunder_armor; }     
            if (info.parry >= 0) { B_Block = (int)info.parry; }
            if (info.crit >= 0) { B_Crt = (int)info.crit; }    
            if (info.toughness >= 0) { B_Strong = (int)info.toughness; }
            if (info.hit >= 0) { B_Hit = (int)info.hit; }
            if (info.dodge >= 0) { B_Duck = (int)info.dodge; }
            // Mapping to the Basis properties: trick_fight goes to Basis_8 (_stuntAttack),
            // trick_defence to Basis_9 (_stuntDefence), sorcery_defence to Basis_7
            // (_magicDefence), sorcery_fight to Basis_6 (_magicAttack), common_defence to Basis_5
            // (_physicsDefence) and common_fight to Basis_4 (_physicsAttack). Likewise trick,
            // mentality and power go to Basis_3, Basis_2 and Basis_1 (_stunt, _int and _str).
            if (info.trick_fight > 0) { Basis_8 = (int)info.trick_fight; }
            if (info.trick_defence > 0) { Basis_9 = (int)info.trick_defence; }
            if (info.sorcery_defence > 0) { Basis_7 = (int)info.sorcery_defence; }
            if (info.sorcery_fight > 0) { Basis_6 = (int)info.sorcery_fight; }
            if (info.common_defence > 0) { Basis_5 = (int)info.common_defence; }
            if (info.common_fight > 0) { Basis_4 = (int)info.common_fight; }
            if (info.trick > 0) { Basis_3 = (int)info.trick; }
            if (info.mentality > 0) { Basis_2 = (int)info.mentality; }
            if (info.power > 0) { Basis_1 = (int)info.power; }
            if (info.blood > 0) { Blood = (int)info.blood; }
            if (info.damage > 0) { Hurt = (int)info.damage; }
            // LastBlood is overwritten with no sign check, so a leftBlood of 0 sets it to 0 even
            // when Blood keeps its old value.
            LastBlood = (int)info.leftBlood;
        }
    }

    #region properties

    public string Sound_BeHit
    {
        get { return _beHitSound; }
        set { _beHitSound = value; }
    }

    public string Sound_Shout1
    {
        get { return _call1; }
        set { _call1 = value; }
    }

    public string Sound_Shout2
    {
        get { return _call2; }
        set { _call2 = value; }
    }

    public string Sound_Shout3
    {
        get { return _call3; }
        set { _call3 = value; }
    }

    public int Create_Defense_Level
    {
        get { return _createDefenseLevel; }
        set { _createDefenseLevel = value; }
    }

    public int Create_Hurt_Level
    {
        get { return _createHurtLevel; }
        set { _createHurtLevel = value; }
    }

    public int Create_Range_Level
    {
        get { return _createRangeLevel; }
        set { _createRangeLevel = value; }
    }

    public int Create_Speed_Level
    {
        get { return _createSpeedLevel; }
        set { _createSpeedLevel = value; }
    }

    public string Create_Text
    {
        get { return _createText; }
        set { _createText = value; }
    }

    /// <summary>
    /// Create_NameTex and Create_Tex read and write the _loginNameTex and _loginTex fields.
    /// </summary>
    public string Create_NameTex
    {
        get { return _loginNameTex; }
        set { _loginNameTex = value; }
    }

    public string Create_Tex
    {
        get { return _loginTex; }
        set { _loginTex = value; }
    }

    public string Model_Weapon
    {
        get { return _weapon; }
        set { _weapon = value; }
    }

    public string Model_Body
    {
        get { return _body; }
        set { _body = value; }
    }

    public string Game_Image
    {
        get { return _gameImage; }
        set { _gameImage = value; }
    }

    public string Head_Tex
    {
        get { return _gameHead; }
        set { _gameHead = value; }
    }

    public int Body_Width
    {
        get { return _bodyWidth; }
        set { _bodyWidth = value; }
    }

    public int Body_Height
    {
        get { return _bodyHeight; }
        set { _bodyHeight = value; }
    }

    public string B_Attack
    {
        get { return _rAttack; }
        set { _rAttack = value; }
    }
    public string B_Skill
    {
        get { return _rSkill; }
        set { _rSkill = value; }
    }

    public string B_Prefab
    {
        get { return _B_Prefab; }
        set { _B_Prefab = value; }
    }
    public string Cartoon_Tree
    {
        get { return _cartoonTree; }
        set { _cartoonTree = value; }
    }
    /// <summary>
    /// B_Move is backed by _moveSpeed, and B_Actor by _cartoonNum.
    /// </summary>
    public int B_Move
    {
        get { return _moveSpeed; }
        set { _moveSpeed = value; }
    }
    public int B_Actor
    {
        get { return _cartoonNum; }
        set { _cartoonNum = value; }
    }
    public string T_AI
    {
        get { return _tAI; }
        set { _tAI = value; }
    }

    public string B_AI
    {
        get { return _rAI; }
        set { _rAI = value; }
    }

    public float B_Talk_High
    {
        get { return _talkHigh; }
        set { _talkHigh = value; }
    }

    public string Sound_Shout4
    {
        get { return _call4; }
        set { _call4 = value; }
    }

    public string B_Talk
    {
        get { return _talk; }
        set { _talk = value; }
    }

    /// <summary>
    /// Model_Catch is backed by _ifCatch, and Model_Out below by _ifOut.
    /// </summary>
    public int Model_Catch
    {
        get { return _ifCatch; }
        set { _ifCatch = value; }
    }

    public string Before
    {
        get { return _equipBefore; }
        set { _equipBefore = value; }
    }

    public string After
    {
        get { return _equipAfter; }
        set { _equipAfter = value; }
    }
    public int Model_Out
    {
        get { return _ifOut; }
        set { _ifOut = value; }
    }

    /// <summary>
    /// These int properties pass through IntegerEncrypt_bw's implicit conversions on each get and
    /// set; SetFightData writes this one from sunder_armor.
    /// </summary>
    public int B_Broken
    {
        get { return _brokenArmour; }
        set { _brokenArmour = value; }
    }

    public int B_Block
    {
        get { return _ward; }
        set { _ward = value; }
    }

    public string StandClip
    {
        get { return _standName; }
        set { _standName = value; }
    }

    public string RunClip
    {
        get { return _runName; }
        set { _runName = value; }
    }

    public int B_Hit
    {
        get { return _hit; }
        set { _hit = value; }
    }

    public int B_Duck
    {
        get { return _duck; }
        set { _duck = value; }
    }

    public int B_Crt
    {
        get { return _crt; }
        set { _crt = value; }
    }

    public int B_Strong
    {
        get { return _tenacity; }
        set { _tenacity = value; }
    }
    public int Basis_5
    {
        get { return _physicsDefence; }
        set { _physicsDefence = value; }
    }

    public int Basis_7
    {
        get { return _magicDefence; }
        set { _magicDefence = value; }
    }

    public int Basis_9
    {
        get { return _stuntDefence; }
        set { _stuntDefence = value; }
    }

    public int Basis_4
    {
        get { return _physicsAttack; }
        set { _physicsAttack = value; }
    }

    public int Basis_6
    {
        get { return _magicAttack; }
        set { _magicAttack = value; }
    }

    public int Basis_8
    {
        get { return _stuntAttack; }
        set { _stuntAttack = value; }
    }

    public int Basis_1
    {
        get { return _str; }
        set { _str = value; }
    }

    public int Basis_2
    {
        get { return _int; }
        set { _int = value; }
    }

    public int Basis_3
    {
        get { return _stunt; }
        set { _stunt = value; }
    }
    /// <summary>
    /// B_Zoom is backed by _scale and B_Check by _checkTime, both floats, unlike the int stats
    /// around them.
    /// </summary>
    public float B_Zoom
    {
        get { return _scale; }
        set { _scale = value; }
    }

    public float B_Check
    {
        get { return _checkTime; }
        set { _checkTime = value; }
    }

    public int B_View
    {
        get { return _view; }
        set { _view = value; }
    }

    public int B_Type
    {
        get { return _type; }
        set { _type = value; }
    }

    /// <summary>
    /// Model_Move, BeHit_Type and Model_ChangeDir are backed by _beAttackedMove, _beAttackedType
    /// and _changeDirBeAttack.
    /// </summary>
    public int Model_Move
    {
        get { return _beAttackedMove; }
        set { _beAttackedMove = value; }
    }

    public int BeHit_Type
    {
        get { return _beAttackedType; }
        set { _beAttackedType = value; }
    }

    public int Model_ChangeDir
    {
        get { return _changeDirBeAttack; }
        set { _changeDirBeAttack = value; }
    }

    /// <summary>
    /// Holds the profession value: both SetPlayerData overloads overwrite it, and ParseSkills
    /// passes it to the skill manager, so it reads 0 until it is set.
    /// </summary>
    public int B_Att
    {
        get { return _batt; }
        set { _batt = value; }
    }

    /// <summary>
    /// Backed by _life, one of the seven stats DifficultyAddtion scales.
    /// </summary>
    public int Blood
    {
        get { return _life; }
        set { _life = value; }
    }

    /// <summary>
    /// Backed by _lastLife; SetFightData always overwrites it, and DifficultyAddtion leaves it
    /// unscaled.
    /// </summary>
    public int LastBlood
    {
        get { return _lastLife; }
        set { _lastLife = value; }
    }

    public int Hurt
    {
        get { return _hurt; }
        set { _hurt = value; }
    }

    /// <summary>
    /// SetPlayerData writes this only when the incoming level is above 0.
    /// </summary>
    public int B_Level
    {
        get { return _level; }
        set { _level = value; }
    }

    public int Dead
    {
        get { return _dead; }
        set { _dead = value; }
    }

    public int Prestige
    {
        get { return _prestige; }
        set { _prestige = value; }
    }

    public int VIPLevel
    {
        get { return _vipLevel; }
        set { _vipLevel = value; }
    }

    public int RankNum
    {
        get { return _rankNum; }
        set { _rankNum = value; }
    }

    /// <summary>
    /// Returns the stored list reference itself; it stays null until a non-empty ranking list
    /// arrives through SetPlayerData or is assigned here.
    /// </summary>
    public List<StructIntKeyValue> RankInfoList
    {
        get { return _rankInfoList; }
        set { _rankInfoList = value; }
    }

    public int Def_Skill1
    {
        get { return _Def_Skill1; }
        set { _Def_Skill1 = value; }
    }

    public int Def_Skill2
    {
        get { return _Def_Skill2; }
        set { _Def_Skill2 = value; }
    }

    public int Def_Skill3
    {
        get { return _Def_Skill3; }
        set { _Def_Skill3 = value; }
    }

    public int Def_Skill4
    {
        get { return _Def_Skill4; }
        set { _Def_Skill4 = value; }
    }

    public string Def_Model_Weapon
    {
        get { return _Def_Model_Weapon; }
        set { _Def_Model_Weapon = value; }
    }

    public string Def_Model_Body
    {
        get { return _Def_Model_Body; }
        set { _Def_Model_Body = value; }
    }

    #endregion
}
