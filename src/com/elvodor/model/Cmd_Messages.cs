/*
 * Declares the protobuf-net messages exchanged with the server. A8_CMD is the envelope:
 * CheckResult parses a reply body as one and walks its cmd_list, and requests are packed into one
 * before posting. The other classes are payloads, many of them paired by the suffixes _r and _a.
 * Each ProtoMember number is the field's wire tag, so tags rather than names must match the peer.
 * Every class also keeps fields it does not declare in extensionObject, so those fields survive
 * being read and written again.
 */
namespace com.elvodor.model {
	/// <summary>
	/// Carries a user id, a key and a list of commands; one envelope can hold several commands, as
	/// SaveToNet's 17 and 67 show.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"A8_CMD")]
  public class A8_CMD : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing fields start at the declared defaults, 0 and null, which are also the values that
    /// are left unwritten.
    /// </summary>
    private uint _user_id;
    private byte[] _key;
    /// <summary>
    /// Created once with the object and exposed without a setter, so callers and the deserializer
    /// always fill this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CMD> _cmd_list = new global::System.Collections.Generic.List<CMD>();
    /// <summary>
    /// Storage for unknown fields, created only when GetExtensionObject is asked with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

	  public A8_CMD() {}
	  /// <summary>
	  /// The explicit implementation is reached only through an IExtensible reference;
	  /// Extensible.GetExtensionObject fills the ref field on first need and reuses it afterwards.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Tag 1 as a varint; with DefaultValue 0, a zero id is left out of the bytes and reads back as
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    /// <summary>
    /// Length-delimited bytes; null is not written, and an absent key reads back as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// Repeated tag 3; each CMD is written as its own sub-message in list order, and an empty list
    /// writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"cmd_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CMD> cmd_list
    {
      get { return _cmd_list; }
    }
  }

	/// <summary>
	/// Two optional fields: raw bytes on tag 1 and a string on tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeviceInfo")]
  public class DeviceInfo : global::ProtoBuf.IExtensible
  {
    private byte[] _Unique_id;
    /// <summary>
    /// Starts as an empty string rather than null, so reading it unset never gives null; with
    /// DefaultValue(""), an empty string is not sent.
    /// </summary>
    private string _sys_info = "";
    private global::ProtoBuf.IExtension extensionObject;

	  public DeviceInfo() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The wire name keeps the capital U, but the tag 1 is what the bytes carry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Unique_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Unique_id
    {
      get { return _Unique_id; }
      set { _Unique_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sys_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sys_info
    {
      get { return _sys_info; }
      set { _sys_info = value; }
    }
  }

	/// <summary>
	/// Three unsigned counts as varints on tags 1 to 3. A zero count is omitted, so a Money whose
	/// counts are all zero serializes to no bytes. Purchase_r_Parameters, Arena_Revive_a_Parameters
	/// and Strlength_Recover_a_Parameter nest it as a cost.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Money")]
  public class Money : global::ProtoBuf.IExtensible
  {
    private uint _coins;
    private uint _crystals;
    private uint _scores;
    private global::ProtoBuf.IExtension extensionObject;

	  public Money() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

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

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint scores
    {
      get { return _scores; }
      set { _scores = value; }
    }
  }

	/// <summary>
	/// level_id and level_score are signed ints written as TwosComplement varints, so a negative
	/// value such as -1 takes ten bytes on the wire; chapter_count is unsigned. Both EndLevel
	/// messages nest this type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelScore")]
  public class LevelScore : global::ProtoBuf.IExtensible
  {
    private int _level_id;
    private int _level_score;
    private uint _chapter_count;
    private global::ProtoBuf.IExtension extensionObject;

	  public LevelScore() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_score
    {
      get { return _level_score; }
      set { _level_score = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapter_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapter_count
    {
      get { return _chapter_count; }
      set { _chapter_count = value; }
    }
  }

	/// <summary>
	/// SetUserInfo reads fields of these names through UserInfo.daily_sign. It treats a
	/// today_signed of exactly 1 as signed today, and 0, which is also what an omitted field reads
	/// as, or any other value as not signed. There signed_days is cast to int, so a value above
	/// int.MaxValue would turn negative.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Daily_Signed_Info")]
  public class Daily_Signed_Info : global::ProtoBuf.IExtensible
  {
    private uint _today_signed;
    private uint _signed_days;
    private global::ProtoBuf.IExtension extensionObject;

	  public Daily_Signed_Info() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"today_signed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint today_signed
    {
      get { return _today_signed; }
      set { _today_signed = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signed_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint signed_days
    {
      get { return _signed_days; }
      set { _signed_days = value; }
    }
  }

	/// <summary>
	/// Wraps one DeviceInfo as a sub-message on tag 1; a null dev_info leaves the message empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reg_r_Parameters")]
  public class Reg_r_Parameters : global::ProtoBuf.IExtensible
  {
    private DeviceInfo _dev_info;
    private global::ProtoBuf.IExtension extensionObject;

	  public Reg_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dev_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DeviceInfo dev_info
    {
      get { return _dev_info; }
      set { _dev_info = value; }
    }
  }

	/// <summary>
	/// A single unsigned id on tag 1; an id of 0 is omitted and reads back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reg_a_Parameters")]
  public class Reg_a_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _user_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Reg_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
  }

	/// <summary>
	/// Same single uint on tag 1 as Reg_a_Parameters, so the two produce identical bytes for the
	/// same id; only the command they travel in tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_r_Parameters")]
  public class Login_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _user_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Login_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
  }

	/// <summary>
	/// Wraps one UserInfo as a sub-message on tag 1; it reads as null when the peer sent none.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_a_Parameters")]
  public class Login_a_Parameters : global::ProtoBuf.IExtensible
  {
    private UserInfo _user_info;
    private global::ProtoBuf.IExtension extensionObject;

	  public Login_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfo user_info
    {
      get { return _user_info; }
      set { _user_info = value; }
    }
  }

	/// <summary>
	/// An item id plus a Money cost. A null cost is left out, while a non-null Money with all zero
	/// counts is still written as tag 2 with zero length, so it reads back as a zeroed Money rather
	/// than null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Purchase_r_Parameters")]
  public class Purchase_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _item_id;
    private Money _cost_money;
    private global::ProtoBuf.IExtension extensionObject;

	  public Purchase_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_money", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Money cost_money
    {
      get { return _cost_money; }
      set { _cost_money = value; }
    }
  }

	/// <summary>
	/// Only the item id, on the same tag 1 as in Purchase_r_Parameters.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Purchase_a_Parameters")]
  public class Purchase_a_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _item_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Purchase_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
  }

	/// <summary>
	/// goods_id on tag 1 and order_num on tag 2. Because the default string is empty and never
	/// sent, an empty order number and a missing one look the same to the reader.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Crystal_r_Parameters")]
  public class Crystal_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _goods_id;
    private string _order_num = "";
    private global::ProtoBuf.IExtension extensionObject;

	  public Crystal_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"order_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string order_num
    {
      get { return _order_num; }
      set { _order_num = value; }
    }
  }

	/// <summary>
	/// Just goods_id, laid out like the first field of Crystal_r_Parameters.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Crystal_a_Parameters")]
  public class Crystal_a_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _goods_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Crystal_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }
  }

	/// <summary>
	/// Four uints on tags 1 to 4. Since zero is the default, setting rank_from to 0 produces the
	/// same bytes as not setting it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Rank_r_Parameters")]
  public class Rank_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _level_id;
    private uint _rank_from;
    private uint _rank_to;
    private uint _friend_rank;
    private global::ProtoBuf.IExtension extensionObject;

	  public Rank_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank_from
    {
      get { return _rank_from; }
      set { _rank_from = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank_to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank_to
    {
      get { return _rank_to; }
      set { _rank_to = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friend_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint friend_rank
    {
      get { return _friend_rank; }
      set { _friend_rank = value; }
    }
  }

	/// <summary>
	/// self_rank is a single optional Rank_Unit and is null when absent. rank_list is a repeated
	/// Rank_Unit whose order on the wire is kept on reading.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Rank_a_Parameters")]
  public class Rank_a_Parameters : global::ProtoBuf.IExtensible
  {
    private Rank_Unit _self_rank;
    /// <summary>
    /// Read-only like every list here, so the deserializer appends into the instance created with
    /// the message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Rank_Unit> _rank_list = new global::System.Collections.Generic.List<Rank_Unit>();
    private global::ProtoBuf.IExtension extensionObject;

	  public Rank_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"self_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Rank_Unit self_rank
    {
      get { return _self_rank; }
      set { _self_rank = value; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Rank_Unit> rank_list
    {
      get { return _rank_list; }
    }
  }

	/// <summary>
	/// Two uints, user_id on tag 1 and friend_id on tag 2, each omitted when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Invite_r_Parameters")]
  public class Friend_Invite_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _user_id;
    private uint _friend_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Invite_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
  }

	/// <summary>
	/// Declares no fields and serializes to zero bytes; anything the peer sends is kept only in
	/// extensionObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Invite_a_Parameters")]
  public class Friend_Invite_a_Parameters : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Invite_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// Also fieldless, so sending it sends an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friends_List_r")]
  public class Friends_List_r : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

	  public Friends_List_r() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// A repeated Friend_Unit on tag 1; an empty list and an absent field read back the same way,
	/// as an empty list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friends_List_a")]
  public class Friends_List_a : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Friend_Unit> _friends = new global::System.Collections.Generic.List<Friend_Unit>();
    private global::ProtoBuf.IExtension extensionObject;

	  public Friends_List_a() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Friend_Unit> friends
    {
      get { return _friends; }
    }
  }

	/// <summary>
	/// One count on tag 1; a count of 0 is not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Recommand_r_Parameters")]
  public class Friend_Recommand_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _req_count;
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Recommand_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"req_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint req_count
    {
      get { return _req_count; }
      set { _req_count = value; }
    }
  }

	/// <summary>
	/// The reply list of Friend_Unit entries on tag 1, in wire order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Recommand_a_Parameters")]
  public class Friend_Recommand_a_Parameters : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Friend_Unit> _recommand_list = new global::System.Collections.Generic.List<Friend_Unit>();
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Recommand_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, Name=@"recommand_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Friend_Unit> recommand_list
    {
      get { return _recommand_list; }
    }
  }

	/// <summary>
	/// One uint selector on tag 1, left out when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailList_r_Parameters")]
  public class MailList_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _req_mail_type;
    private global::ProtoBuf.IExtension extensionObject;

	  public MailList_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"req_mail_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint req_mail_type
    {
      get { return _req_mail_type; }
      set { _req_mail_type = value; }
    }
  }

	/// <summary>
	/// A repeated Mail on tag 1, each entry its own length-delimited sub-message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailList_a_Parameters")]
  public class MailList_a_Parameters : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Mail> _mail_list = new global::System.Collections.Generic.List<Mail>();
    private global::ProtoBuf.IExtension extensionObject;

	  public MailList_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, Name=@"mail_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Mail> mail_list
    {
      get { return _mail_list; }
    }
  }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailRead_r_Parameters")]
  public class MailRead_r_Parameters : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A 64-bit id written as a varint, so values past the uint range fit, at up to ten bytes.
    /// </summary>
    private ulong _mail_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public MailRead_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
  }

	/// <summary>
	/// Same layout as MailRead_r_Parameters, with a ulong mail_id on tag 1, so either type can
	/// parse the other's bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailRead_a_Parameters")]
  public class MailRead_a_Parameters : global::ProtoBuf.IExtensible
  {
    private ulong _mail_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public MailRead_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
  }

	/// <summary>
	/// Again a lone ulong mail_id on tag 1, with 0 omitted.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailDel_r_Parameters")]
  public class MailDel_r_Parameters : global::ProtoBuf.IExtensible
  {
    private ulong _mail_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public MailDel_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
  }

	/// <summary>
	/// No fields; the whole message is empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailDel_a_Parameters")]
  public class MailDel_a_Parameters : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

	  public MailDel_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// One nested Reward_Info_Parameters on tag 1, null when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Daily_signed_a_Parameters")]
  public class Daily_signed_a_Parameters : global::ProtoBuf.IExtensible
  {
    private Reward_Info_Parameters _sign_reward;
    private global::ProtoBuf.IExtension extensionObject;

	  public Daily_signed_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Reward_Info_Parameters sign_reward
    {
      get { return _sign_reward; }
      set { _sign_reward = value; }
    }
  }

	/// <summary>
	/// Three uints on tags 1 to 3; any of them equal to 0 is omitted and reads back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterLevel_r_Parameters")]
  public class EnterLevel_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _level_id;
    private uint _assist_id;
    private uint _mode_level_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public EnterLevel_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"assist_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint assist_id
    {
      get { return _assist_id; }
      set { _assist_id = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mode_level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mode_level_id
    {
      get { return _mode_level_id; }
      set { _mode_level_id = value; }
    }
  }

	/// <summary>
	/// Four uints on tags 1 to 4. A strlength_left or assist_left of 0 is not sent, so a zero
	/// remainder is not told apart from a missing field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterLevel_a_Parameters")]
  public class EnterLevel_a_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _level_id;
    private uint _strlength_cost;
    private uint _strlength_left;
    private uint _assist_left;
    private global::ProtoBuf.IExtension extensionObject;

	  public EnterLevel_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strlength_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint strlength_cost
    {
      get { return _strlength_cost; }
      set { _strlength_cost = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strlength_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint strlength_left
    {
      get { return _strlength_left; }
      set { _strlength_left = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"assist_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint assist_left
    {
      get { return _assist_left; }
      set { _assist_left = value; }
    }
  }

	/// <summary>
	/// A single LevelScore sub-message on tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EndLevel_r_Parameters")]
  public class EndLevel_r_Parameters : global::ProtoBuf.IExtensible
  {
    private LevelScore _level_score;
    private global::ProtoBuf.IExtension extensionObject;

	  public EndLevel_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LevelScore level_score
    {
      get { return _level_score; }
      set { _level_score = value; }
    }
  }

	/// <summary>
	/// LevelScore on tag 1, as in EndLevel_r_Parameters, plus a Rank_Unit on tag 2; each is null
	/// when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EndLevel_a_Parameters")]
  public class EndLevel_a_Parameters : global::ProtoBuf.IExtensible
  {
    private LevelScore _level_score;
    private Rank_Unit _level_rank;
    private global::ProtoBuf.IExtension extensionObject;

	  public EndLevel_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LevelScore level_score
    {
      get { return _level_score; }
      set { _level_score = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Rank_Unit level_rank
    {
      get { return _level_rank; }
      set { _level_rank = value; }
    }
  }

	/// <summary>
	/// One uint on tag 1, omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achievement_r_Parameters")]
  public class Achievement_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _achievement_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Achievement_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achievement_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint achievement_id
    {
      get { return _achievement_id; }
      set { _achievement_id = value; }
    }
  }

	/// <summary>
	/// A nested Reward_Info_Parameters on tag 1, under the wire name given in its ProtoMember.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achievement_a_Parameters")]
  public class Achievement_a_Parameters : global::ProtoBuf.IExtensible
  {
    private Reward_Info_Parameters _achievment_reward;
    private global::ProtoBuf.IExtension extensionObject;

	  public Achievement_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achievment_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Reward_Info_Parameters achievment_reward
    {
      get { return _achievment_reward; }
      set { _achievment_reward = value; }
    }
  }

	/// <summary>
	/// One uint on tag 1, omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Daily_Task_r_Parameters")]
  public class Daily_Task_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _task_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Daily_Task_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
  }

	/// <summary>
	/// Fieldless; it serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Daily_Task_a_Parameters")]
  public class Daily_Task_a_Parameters : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

	  public Daily_Task_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// revive_count on tag 1 and level_id on tag 2, both uint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arena_Revive_r_Parameters")]
  public class Arena_Revive_r_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _revive_count;
    private uint _level_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Arena_Revive_r_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revive_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint revive_count
    {
      get { return _revive_count; }
      set { _revive_count = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }
  }

	/// <summary>
	/// Keeps revive_count on tag 1, but tag 2 here is a Money sub-message rather than the uint
	/// level_id of Arena_Revive_r_Parameters.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arena_Revive_a_Parameters")]
  public class Arena_Revive_a_Parameters : global::ProtoBuf.IExtensible
  {
    private uint _revive_count;
    private Money _revive_cost;
    private global::ProtoBuf.IExtension extensionObject;

	  public Arena_Revive_a_Parameters() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revive_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint revive_count
    {
      get { return _revive_count; }
      set { _revive_count = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"revive_cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Money revive_cost
    {
      get { return _revive_cost; }
      set { _revive_cost = value; }
    }
  }

	/// <summary>
	/// recover_count on tag 1 and level_id on tag 2, both uint and omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Strlength_Recover_r_Parameter")]
  public class Strlength_Recover_r_Parameter : global::ProtoBuf.IExtensible
  {
    private uint _recover_count;
    private uint _level_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Strlength_Recover_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recover_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint recover_count
    {
      get { return _recover_count; }
      set { _recover_count = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }
  }

	/// <summary>
	/// Repeats tags 1 and 2 of Strlength_Recover_r_Parameter and adds a Money on tag 3. Bytes of
	/// this type parsed as the _r type would fill the first two fields and keep tag 3 in
	/// extensionObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Strlength_Recover_a_Parameter")]
  public class Strlength_Recover_a_Parameter : global::ProtoBuf.IExtensible
  {
    private uint _recover_count;
    private uint _level_id;
    private Money _recover_cost;
    private global::ProtoBuf.IExtension extensionObject;

	  public Strlength_Recover_a_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recover_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint recover_count
    {
      get { return _recover_count; }
      set { _recover_count = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"recover_cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Money recover_cost
    {
      get { return _recover_cost; }
      set { _recover_cost = value; }
    }
  }

	/// <summary>
	/// A single uint chapter_id on tag 1, omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arena_Chapter_Finish_r_Parameter")]
  public class Arena_Chapter_Finish_r_Parameter : global::ProtoBuf.IExtensible
  {
    private uint _chapter_id;
    private global::ProtoBuf.IExtension extensionObject;

	  public Arena_Chapter_Finish_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapter_id
    {
      get { return _chapter_id; }
      set { _chapter_id = value; }
    }
  }
}
