/*
 * Declares protobuf-net message contracts that the networking code encodes and fills from the
 * wire. Every class follows one pattern: private backing fields and properties tagged with
 * ProtoMember numbers, which fix each field's identity in the encoded message. Repeated fields are
 * get-only lists, and each class keeps a private extension object behind IExtensible. Integer
 * fields use the TwosComplement format, while strings and nested messages use Default. Optional
 * fields pair IsRequired = false with a DefaultValue that matches their initializer. Changing a
 * tag number or data format breaks compatibility with data encoded by the other side, but renaming
 * a C# property alone does not, because the wire carries only tag numbers.
 */
namespace socket_struct
{

  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Holds a repeated list of roles, two required long values and an optional nested rewards
  /// message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CDivineLog")]
  public class S2CDivineLog : global::ProtoBuf.IExtensible
  {

    private long _trade_union_exp;
    private long _contribution_per_role;
    private StructRewardList _rewards = null;
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded items into this
    /// existing list. It is never null, and it stays empty when field 1 is absent.
    /// </summary>
    private readonly List<S2CDivineLogRole> _roles = new List<S2CDivineLogRole>();
    [ProtoMember(1, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<S2CDivineLogRole> roles
    {
      get { return _roles; }
    }

    /// <summary>
    /// IsRequired = true makes protobuf-net write this field every time, even when it is zero.
    /// TwosComplement is the plain varint encoding, so a negative value takes ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"trade_union_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long trade_union_exp
    {
      get { return _trade_union_exp; }
      set { _trade_union_exp = value; }
    }

    [ProtoMember(3, IsRequired = true, Name=@"contribution_per_role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long contribution_per_role
    {
      get { return _contribution_per_role; }
      set { _contribution_per_role = value; }
    }

    /// <summary>
    /// With DefaultValue(null) and IsRequired = false, a null rewards is not written, and a message
    /// without field 4 decodes with rewards still null, so readers must check before using it.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public StructRewardList rewards
    {
      get { return _rewards; }
      set { _rewards = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a decode followed by a
    /// re-encode. GetExtensionObject creates it lazily, and only when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a repeated list of S2CDivineLog so that a whole set of logs travels as one message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CDivineLogList")]
  public class S2CDivineLogList : global::ProtoBuf.IExtensible
  {
    private readonly List<S2CDivineLog> _logs = new List<S2CDivineLog>();
    [ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<S2CDivineLog> logs
    {
      get { return _logs; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Every field here is required. Unlike the lists, bigRewards has no initializer, so it stays
  /// null until it is assigned or decoded.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructEnterEgg")]
  public class S2CStructEnterEgg : global::ProtoBuf.IExtensible
  {
    private int _egg_type;
    private string _icon;
    private int _gold_cost;
    private int _sliver_cost;
    private StructInts _bigRewards;
    [ProtoMember(1, IsRequired = true, Name=@"egg_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int egg_type
    {
      get { return _egg_type; }
      set { _egg_type = value; }
    }
    /// <summary>
    /// The Default format writes a string as length-prefixed UTF-8 bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"gold_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold_cost
    {
      get { return _gold_cost; }
      set { _gold_cost = value; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"sliver_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sliver_cost
    {
      get { return _sliver_cost; }
      set { _sliver_cost = value; }
    }
    [ProtoMember(5, IsRequired = true, Name=@"bigRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public StructInts bigRewards
    {
      get { return _bigRewards; }
      set { _bigRewards = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated field of StructCompensate entries, empty when none are sent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructCompensateList")]
  public class S2CStructCompensateList : global::ProtoBuf.IExtensible
  {
    private readonly List<StructCompensate> _compensates = new List<StructCompensate>();
    [ProtoMember(1, Name=@"compensates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructCompensate> compensates
    {
      get { return _compensates; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs one required compensate_id with the list of rewards that belongs to it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructCopmensateRewards")]
  public class S2CStructCopmensateRewards : global::ProtoBuf.IExtensible
  {
    private int _compensate_id;
    private readonly List<StructReward> _rewards = new List<StructReward>();
    [ProtoMember(1, IsRequired = true, Name=@"compensate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int compensate_id
    {
      get { return _compensate_id; }
      set { _compensate_id = value; }
    }
    [ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructReward> rewards
    {
      get { return _rewards; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tag order differs from declaration order here: rewards is field 2 and reason is field 3. Only
  /// the tag numbers matter on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructSnsReward")]
  public class S2CStructSnsReward : global::ProtoBuf.IExtensible
  {
    private string _order_id;
    private string _reason;
    private readonly List<StructReward> _rewards = new List<StructReward>();
    [ProtoMember(1, IsRequired = true, Name=@"order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    [ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructReward> rewards
    {
      get { return _rewards; }
    }
  
    [ProtoMember(3, IsRequired = true, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reason
    {
      get { return _reason; }
      set { _reason = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A wrapper that carries many S2CStructSnsReward entries in one message under tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructSnsRewardList")]
  public class S2CStructSnsRewardList : global::ProtoBuf.IExtensible
  {
    private readonly List<S2CStructSnsReward> _snsReward = new List<S2CStructSnsReward>();
    [ProtoMember(1, Name=@"snsReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<S2CStructSnsReward> snsReward
    {
      get { return _snsReward; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a repeated list of StructDevicePush entries, and the list stays empty when field 1 is
  /// absent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructDevicePushList")]
  public class S2CStructDevicePushList : global::ProtoBuf.IExtensible
  {
    private readonly List<StructDevicePush> _push = new List<StructDevicePush>();
    [ProtoMember(1, Name=@"push", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructDevicePush> push
    {
      get { return _push; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// activity is required, myRanking is optional and null by default, and pass_copy_info is a
  /// repeated list that starts empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructCopyActivity")]
  public class S2CStructCopyActivity : global::ProtoBuf.IExtensible
  {
    private StructCopyActivity _activity;
    private StructCopyActivityScore _myRanking = null;
    private readonly List<StructPassCopyInfo> _pass_copy_info = new List<StructPassCopyInfo>();
    [ProtoMember(1, IsRequired = true, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public StructCopyActivity activity
    {
      get { return _activity; }
      set { _activity = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"myRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public StructCopyActivityScore myRanking
    {
      get { return _myRanking; }
      set { _myRanking = value; }
    }
    [ProtoMember(3, Name=@"pass_copy_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructPassCopyInfo> pass_copy_info
    {
      get { return _pass_copy_info; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two lists share the same element type and are told apart on the wire only by tags 1 and 2, so
  /// swapping those tags would swap their contents.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructCopyActivityRanking")]
  public class S2CStructCopyActivityRanking : global::ProtoBuf.IExtensible
  {
    private readonly List<StructRankingInfo> _copyActivityRanking = new List<StructRankingInfo>();
    private readonly List<StructRankingInfo> _roleCopyRanking = new List<StructRankingInfo>();
    [ProtoMember(1, Name=@"copyActivityRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructRankingInfo> copyActivityRanking
    {
      get { return _copyActivityRanking; }
    }

    [ProtoMember(2, Name=@"roleCopyRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructRankingInfo> roleCopyRanking
    {
      get { return _roleCopyRanking; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A required rewardType travels alongside a repeated list of StructCopyActivityReward entries.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructCopyActivityReward")]
  public class S2CStructCopyActivityReward : global::ProtoBuf.IExtensible
  {
    private int _rewardType;
    private readonly List<StructCopyActivityReward> _rewards = new List<StructCopyActivityReward>();
    [ProtoMember(1, IsRequired = true, Name=@"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardType
    {
      get { return _rewardType; }
      set { _rewardType = value; }
    }
    [ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructCopyActivityReward> rewards
    {
      get { return _rewards; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only copyId is required. leftCount and buyCount default to zero, so a zero value is not
  /// written and a missing field decodes as zero, which means readers cannot tell an absent value
  /// from zero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructCount")]
  public class S2CStructCount : global::ProtoBuf.IExtensible
  {
    private int _copyId;
    private int _leftCount = default(int);
    private int _buyCount = default(int);
    [ProtoMember(1, IsRequired = true, Name=@"copyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyId
    {
      get { return _copyId; }
      set { _copyId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"leftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftCount
    {
      get { return _leftCount; }
      set { _leftCount = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated rewards field, empty when nothing is sent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructItemMake")]
  public class S2CStructItemMake : global::ProtoBuf.IExtensible
  {
    private readonly List<StructReward> _rewards = new List<StructReward>();
    [ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructReward> rewards
    {
      get { return _rewards; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// check is a required int, and items is a repeated int list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructGmActivityCopy")]
  public class S2CStructGmActivityCopy : global::ProtoBuf.IExtensible
  {
    private int _check;
    private readonly List<int> _items = new List<int>();
    [ProtoMember(1, IsRequired = true, Name=@"check", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int check
    {
      get { return _check; }
      set { _check = value; }
    }
    /// <summary>
    /// Without IsPacked on the attribute, protobuf-net writes each int under its own tag instead of
    /// as one packed block.
    /// </summary>
    [ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> items
    {
      get { return _items; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two required ints, both written even when they are zero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructGmActivityPVE")]
  public class S2CStructGmActivityPVE : global::ProtoBuf.IExtensible
  {
    private int _energyDiscount;
    private int _friendShipMultipl;
    [ProtoMember(1, IsRequired = true, Name=@"energyDiscount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int energyDiscount
    {
      get { return _energyDiscount; }
      set { _energyDiscount = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"friendShipMultipl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendShipMultipl
    {
      get { return _friendShipMultipl; }
      set { _friendShipMultipl = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a repeated list of StructTiming entries under tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructTimingList")]
  public class S2CStructTimingList : global::ProtoBuf.IExtensible
  {
    private readonly List<StructTiming> _timing = new List<StructTiming>();
    [ProtoMember(1, Name=@"timing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructTiming> timing
    {
      get { return _timing; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// timing_type and timing_id are both required and written even when zero, and rewards is a
  /// repeated list that starts empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2CStructTimingReward")]
  public class S2CStructTimingReward : global::ProtoBuf.IExtensible
  {
    private int _timing_type;
    private int _timing_id;
    private readonly List<StructReward> _rewards = new List<StructReward>();
    [ProtoMember(1, IsRequired = true, Name=@"timing_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timing_type
    {
      get { return _timing_type; }
      set { _timing_type = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"timing_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timing_id
    {
      get { return _timing_id; }
      set { _timing_id = value; }
    }
    [ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StructReward> rewards
    {
      get { return _rewards; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
