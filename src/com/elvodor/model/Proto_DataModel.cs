/*
 * Defines protobuf-net message contracts for a player profile, its lottery state, ranking and
 * friend entries, mail with its reward payloads, assist partners and a generic command envelope.
 * Each class only holds data: private backing fields sit behind properties, and each property's
 * ProtoMember number fixes its identity on the wire. UserInfo is the aggregate that holds the
 * other messages by reference or in lists, and Assist_Unit likewise nests Reward_Info_Parameters.
 * Optional scalars equal to their declared default, and null references, are left off the wire, so
 * a reader cannot tell an absent value from a default one. Every class keeps unknown fields in an
 * extension object, so they survive a read-then-write round trip.
 */
namespace com.elvodor.model
{
  using global::System;
  using global::System.Collections.Generic;
    
  /// <summary>
  /// Lottery counters for one player, carried inside UserInfo as field 30. All three members are
  /// optional varints, so a freshly constructed instance serializes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Lottory_Info")]
  [global::System.Serializable]
  public class Lottory_Info : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Backing fields start at 0, which equals each property's DefaultValue, so they are written
    /// only after being set to something non-zero.
    /// </summary>
    private uint _lottory_left_count;
    private ulong _last_lottory_time;
    private ulong _last_update_time;
    /// <summary>
    /// TwosComplement is plain varint encoding, and the key byte is (1 &lt;&lt; 3) | 0 = 0x08. A
    /// count of 300 therefore goes out as 08 AC 02. Because IsRequired is false and the default is
    /// 0, setting the count back to 0 removes the field from the output rather than writing a zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lottory_left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lottory_left_count
    {
      get { return _lottory_left_count; }
      set { _lottory_left_count = value; }
    }
    /// <summary>
    /// The ulong time fields use the same varint scheme. Large values cost up to ten bytes, and 0
    /// is never written. The code gives no unit for the value; it is stored and returned exactly as
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_lottory_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_lottory_time
    {
      get { return _last_lottory_time; }
      set { _last_lottory_time = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_update_time
    {
      get { return _last_update_time; }
      set { _last_update_time = value; }
    }
    /// <summary>
    /// Created on demand by Extensible.GetExtensionObject. It stays null until the serializer meets
    /// a field number this class does not declare, or until a caller asks for it with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, so the method is reachable only through the interface.
    /// Passing the field by ref lets the library allocate and store the extension lazily in this
    /// instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Aggregate player record combining scalar resources, nested state messages and repeated
  /// collections. Field numbers run 1 to 30 with no gaps. Any new member needs an unused number,
  /// and changing an existing number breaks compatibility with data already encoded.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
  [global::System.Serializable]
  public class UserInfo : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Reference-typed fields (byte arrays and nested messages) start as null. Null is their
    /// declared default, so they are omitted on write, and after a read they stay null unless the
    /// field was present. Callers must therefore null-check daily_sign, bag_info and similar
    /// members before use.
    /// </summary>
    private uint _user_id;
    private byte[] _nickname;
    private int _icon_id;
    private int _crystal;
    private int _coins;
    private byte[] _user_bin;
    private int _arena_score;
    private Daily_Signed_Info _daily_sign;
    private Daily_Task_Info _daily_task;
    private StrlengthInfo _arena_strlength_info;
    private StrlengthInfo _comm_strlength_info;
    private ulong _last_login_time;
    private uint _top_arena_rank;
    private Player_Assist_Info _assist_info;
    private uint _shield_count;
    private uint _cur_arena_rank;
    private RechargeInfo _recharge_info;
    /// <summary>
    /// Initialized to string.Empty to match the DefaultValue("") attribute on version_info. A new
    /// instance therefore omits the field and, when read back, still returns a non-null string.
    /// </summary>
    private string _version_info = string.Empty;
    private Bag_Info _bag_info;
    private Player_Setting _user_setting;
    private Unlock_Info _user_unlock_info;
    private Basic_Change_Info _user_basic_change_info;
    private Lottory_Info _user_lottory_info;
    /// <summary>
    /// The only required member of UserInfo. IsRequired = true makes the serializer write it even
    /// when the value is 0, so user_id 0 still appears on the wire as 08 00 instead of vanishing
    /// like the optional scalars.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Nicknames are kept as raw bytes (wire type 2, key 0x12) and no text encoding is applied
    /// here. Turning them into strings, and choosing the encoding, is up to the caller.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    /// <summary>
    /// crystal and coins are signed ints under TwosComplement. A negative value is sign-extended to
    /// 64 bits and takes ten bytes on the wire, whereas ZigZag encoding would need only one or two
    /// bytes for small negative numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crystal
    {
      get { return _crystal; }
      set { _crystal = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int coins
    {
      get { return _coins; }
      set { _coins = value; }
    }
    /// <summary>
    /// Repeated fields are readonly lists with getters only. protobuf-net adds decoded elements to
    /// the existing list, so the property is never null. Deserializing into an instance that
    /// already holds items appends to them instead of replacing them.
    /// </summary>
    private readonly List<LevelScore> _level_score = new List<LevelScore>();
    /// <summary>
    /// Each LevelScore is written as its own length-delimited entry under tag 6. An empty list
    /// writes nothing and reads back as an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"level_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LevelScore> level_score
    {
      get { return _level_score; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_bin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] user_bin
    {
      get { return _user_bin; }
      set { _user_bin = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"arena_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arena_score
    {
      get { return _arena_score; }
      set { _arena_score = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"daily_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Daily_Signed_Info daily_sign
    {
      get { return _daily_sign; }
      set { _daily_sign = value; }
    }
    private readonly List<Item> _user_item_list = new List<Item>();
    [global::ProtoBuf.ProtoMember(10, Name=@"user_item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> user_item_list
    {
      get { return _user_item_list; }
    }

    /// <summary>
    /// No IsPacked is set, so the uint ids are written one key-plus-varint pair per element. Three
    /// ids of value 5 cost six bytes: 58 05 repeated three times.
    /// </summary>
    private readonly List<uint> _achievement_finished = new List<uint>();
    [global::ProtoBuf.ProtoMember(11, Name=@"achievement_finished", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> achievement_finished
    {
      get { return _achievement_finished; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"daily_task", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Daily_Task_Info daily_task
    {
      get { return _daily_task; }
      set { _daily_task = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"arena_strlength_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StrlengthInfo arena_strlength_info
    {
      get { return _arena_strlength_info; }
      set { _arena_strlength_info = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"comm_strlength_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StrlengthInfo comm_strlength_info
    {
      get { return _comm_strlength_info; }
      set { _comm_strlength_info = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_login_time
    {
      get { return _last_login_time; }
      set { _last_login_time = value; }
    }
    private readonly List<Item> _user_equip = new List<Item>();
    [global::ProtoBuf.ProtoMember(16, Name=@"user_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> user_equip
    {
      get { return _user_equip; }
    }

    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"top_arena_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint top_arena_rank
    {
      get { return _top_arena_rank; }
      set { _top_arena_rank = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"assist_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Player_Assist_Info assist_info
    {
      get { return _assist_info; }
      set { _assist_info = value; }
    }
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"shield_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shield_count
    {
      get { return _shield_count; }
      set { _shield_count = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"cur_arena_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cur_arena_rank
    {
      get { return _cur_arena_rank; }
      set { _cur_arena_rank = value; }
    }
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"recharge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RechargeInfo recharge_info
    {
      get { return _recharge_info; }
      set { _recharge_info = value; }
    }
    private readonly List<ActivityInfo> _activity_info = new List<ActivityInfo>();
    [global::ProtoBuf.ProtoMember(22, Name=@"activity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ActivityInfo> activity_info
    {
      get { return _activity_info; }
    }

    /// <summary>
    /// Set to null, the string is skipped on write. A later read then leaves it null instead of the
    /// initial empty string, so the non-null guarantee holds only until someone assigns null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"version_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string version_info
    {
      get { return _version_info; }
      set { _version_info = value; }
    }
    private readonly List<Buff_Unit> _buff_list = new List<Buff_Unit>();
    [global::ProtoBuf.ProtoMember(24, Name=@"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Buff_Unit> buff_list
    {
      get { return _buff_list; }
    }

    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"bag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Bag_Info bag_info
    {
      get { return _bag_info; }
      set { _bag_info = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"user_setting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Player_Setting user_setting
    {
      get { return _user_setting; }
      set { _user_setting = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"user_unlock_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Unlock_Info user_unlock_info
    {
      get { return _user_unlock_info; }
      set { _user_unlock_info = value; }
    }
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"user_basic_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Basic_Change_Info user_basic_change_info
    {
      get { return _user_basic_change_info; }
      set { _user_basic_change_info = value; }
    }
    private readonly List<Time_Task_Unit> _user_time_task_info = new List<Time_Task_Unit>();
    [global::ProtoBuf.ProtoMember(29, Name=@"user_time_task_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Time_Task_Unit> user_time_task_info
    {
      get { return _user_time_task_info; }
    }

    /// <summary>
    /// Links to the Lottory_Info contract above. It is encoded as a length-prefixed nested message,
    /// so absent and empty look different: absent stays null, while an empty nested message
    /// produces a non-null instance whose counters are all 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"user_lottory_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Lottory_Info user_lottory_info
    {
      get { return _user_lottory_info; }
      set { _user_lottory_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Leaderboard entry. user_id is always written, and the other five members are optional and
  /// dropped when they hold their zero or null default.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Rank_Unit")]
  [global::System.Serializable]
  public class Rank_Unit : global::ProtoBuf.IExtensible
  {
    
    private uint _user_id;
    private byte[] _nickname;
    private int _level_score;
    private int _icon_id;
    private uint _chapter_count;
    private int _rank_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_score
    {
      get { return _level_score; }
      set { _level_score = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chapter_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapter_count
    {
      get { return _chapter_count; }
      set { _chapter_count = value; }
    }
    /// <summary>
    /// rank_index is a signed int. A value of 0 is not transmitted and cannot be told apart from an
    /// unset index, and negative values take ten bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank_index
    {
      get { return _rank_index; }
      set { _rank_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Friend list entry, with profile fields, the friend's equipped items and interaction timing.
  /// user_id is required, and the equipment list follows the same append-on-read rule as the other
  /// repeated fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Friend_Unit")]
  [global::System.Serializable]
  public class Friend_Unit : global::ProtoBuf.IExtensible
  {
    
    private uint _user_id;
    private byte[] _nickname;
    private int _icon_id;
    private ulong _last_login_time;
    private ulong _last_interactive_time;
    private uint _can_interactive;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    private readonly List<Item> _user_equip = new List<Item>();
    [global::ProtoBuf.ProtoMember(4, Name=@"user_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> user_equip
    {
      get { return _user_equip; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_login_time
    {
      get { return _last_login_time; }
      set { _last_login_time = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"last_interactive_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_interactive_time
    {
      get { return _last_interactive_time; }
      set { _last_interactive_time = value; }
    }
    /// <summary>
    /// can_interactive is an optional uint, so only non-zero values reach the wire. The class
    /// attaches no meaning to specific values and only stores what it is given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"can_interactive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint can_interactive
    {
      get { return _can_interactive; }
      set { _can_interactive = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reward payload with currency amounts and items. Member order in the source does not match the
  /// field numbers: item_list is 4 and arena_scores is 3. The numbers, not the declaration order,
  /// decide how data is identified on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Mail_Attachment_Parameters")]
  [global::System.Serializable]
  public class Mail_Attachment_Parameters : global::ProtoBuf.IExtensible
  {
    
    private uint _coins;
    private uint _crystals;
    /// <summary>
    /// Declared with the other fields rather than beside its property, but it still behaves like
    /// every other repeated field. It is readonly, never null, and filled by appending during
    /// deserialization.
    /// </summary>
    private readonly List<Item> _item_list = new List<Item>();
    private uint _arena_scores;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint coins
    {
      get { return _coins; }
      set { _coins = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crystals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint crystals
    {
      get { return _crystals; }
      set { _crystals = value; }
    }
    /// <summary>
    /// Field 4 carries Item messages, each length-delimited with key 0x22. Renumbering it to follow
    /// declaration order would make existing encoded data decode into the wrong member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> item_list
    {
      get { return _item_list; }
    }

    /// <summary>
    /// Field 3 with key 0x18. It is unsigned, so reward amounts cannot be negative in this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"arena_scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint arena_scores
    {
      get { return _arena_scores; }
      set { _arena_scores = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same fields and numbers as Mail_Attachment_Parameters, so bytes written from one decode into
  /// the other. They are still distinct CLR types and cannot be assigned to each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Reward_Info_Parameters")]
  [global::System.Serializable]
  public class Reward_Info_Parameters : global::ProtoBuf.IExtensible
  {
    
    private uint _coins;
    private uint _crystals;
    private uint _arena_scores;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint coins
    {
      get { return _coins; }
      set { _coins = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crystals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint crystals
    {
      get { return _crystals; }
      set { _crystals = value; }
    }
    /// <summary>
    /// Unlike the attachment class, this list's backing field is declared next to its property.
    /// Only the ProtoMember number affects serialization, so this placement has no effect on the
    /// encoding.
    /// </summary>
    private readonly List<Item> _item_list = new List<Item>();
    [global::ProtoBuf.ProtoMember(4, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> item_list
    {
      get { return _item_list; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"arena_scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint arena_scores
    {
      get { return _arena_scores; }
      set { _arena_scores = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A mail record. Every member, including mail_id, is optional, so a mail with id 0 carries no id
  /// field at all. Callers that need an id must check for non-zero themselves.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Mail")]
  [global::System.Serializable]
  public class Mail : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// mail_id and create_time are ulong while expired_time is uint. The two time fields therefore
    /// cover different ranges, and copying between them needs a range check.
    /// </summary>
    private ulong _mail_id;
    private uint _sender_id;
    private uint _receiver_id;
    /// <summary>
    /// sender_name, title and content are raw byte arrays, decoded by nothing here. A null array is
    /// omitted on write, while an empty array is written as a zero-length field.
    /// </summary>
    private byte[] _sender_name;
    private byte[] _title;
    private byte[] _content;
    private byte[] _attachment;
    private uint _expired_time;
    private uint _mail_flag;
    private ulong _create_time;
    private uint _mail_type;
    private uint _icon_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sender_id
    {
      get { return _sender_id; }
      set { _sender_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"receiver_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint receiver_id
    {
      get { return _receiver_id; }
      set { _receiver_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sender_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] sender_name
    {
      get { return _sender_name; }
      set { _sender_name = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] title
    {
      get { return _title; }
      set { _title = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// The attachment is opaque bytes. This class neither parses nor checks its contents, so any
    /// structure inside it must be decoded by the caller.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"attachment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] attachment
    {
      get { return _attachment; }
      set { _attachment = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"expired_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint expired_time
    {
      get { return _expired_time; }
      set { _expired_time = value; }
    }
    /// <summary>
    /// mail_flag and mail_type are plain uints with no enum or validation. Any value, including
    /// ones no reader understands, is stored and serialized unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mail_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mail_flag
    {
      get { return _mail_flag; }
      set { _mail_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mail_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mail_type
    {
      get { return _mail_type; }
      set { _mail_type = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Assist partner entry, with the profile fields, equipped items, an is_friend value and an
  /// optional nested reward. user_id is the only required member.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Assist_Unit")]
  [global::System.Serializable]
  public class Assist_Unit : global::ProtoBuf.IExtensible
  {
    
    private uint _user_id;
    private byte[] _nickname;
    private int _icon_id;
    private readonly List<Item> _user_equip = new List<Item>();
    private uint _is_friend;
    /// <summary>
    /// Holds a Reward_Info_Parameters by reference. It is null by default and omitted on write, so
    /// an assist entry with no reward has no reward_info field rather than an empty one.
    /// </summary>
    private Reward_Info_Parameters _reward_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"user_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> user_equip
    {
      get { return _user_equip; }
    }

    /// <summary>
    /// is_friend is a uint, not a bool, so values other than 0 and 1 are stored as given. Only
    /// non-zero values are written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_friend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint is_friend
    {
      get { return _is_friend; }
      set { _is_friend = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Reward_Info_Parameters reward_info
    {
      get { return _reward_info; }
      set { _reward_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Generic command envelope: a required numeric id, an opaque parameter blob and an optional
  /// result code. The class does not link particular ids to parameter formats.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CMD")]
  [global::System.Serializable]
  public class CMD : global::ProtoBuf.IExtensible
  {
    
    private uint _cmd_id;
    private byte[] _cmd_parameter;
    private uint _cmd_result;
    /// <summary>
    /// Required, so it is written even when 0 (08 00). A decoded CMD therefore normally carries
    /// cmd_id explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmd_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cmd_id
    {
      get { return _cmd_id; }
      set { _cmd_id = value; }
    }
    /// <summary>
    /// Parameters travel as raw bytes under key 0x12. A null array leaves the field out, and the
    /// class never decodes the contents.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmd_parameter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] cmd_parameter
    {
      get { return _cmd_parameter; }
      set { _cmd_parameter = value; }
    }
    /// <summary>
    /// cmd_result defaults to 0 and is dropped when 0, so a reader sees 0 both for an explicit 0
    /// result and for a command sent with no result.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cmd_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cmd_result
    {
      get { return _cmd_result; }
      set { _cmd_result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
