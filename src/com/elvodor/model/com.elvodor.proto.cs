/*
 * Maps a set of message classes to and from the protocol-buffer wire format through protobuf-net,
 * where each property carries a ProtoMember field number and an encoding, and most optional
 * scalars carry a default that keeps them off the wire. Most types come in pairs whose names
 * differ only in _r_ versus _a_, and the two sides of a pair do not always carry the same fields.
 * KnightmareSaveData gathers lists of the small key types and several scalar counters into one
 * record, and UpdateTrans_r_Parameter batches KnightmareTrans entries. Each class keeps a private
 * extensionObject so that fields with unknown numbers survive a read followed by a write. Repeated
 * fields are read-only lists that are created with their object and filled by appending. No class
 * holds logic: callers set properties and pass the object to the serializer, or read the
 * properties after deserializing.
 */
namespace com.elvodor.model {
	/// <summary>
	/// The Name given to ProtoContract names the message in a .proto schema produced from these
	/// types and is not part of the encoded bytes, which identify fields only by number. Renaming
	/// the class therefore leaves this name as it is, and changing a field number breaks every
	/// existing stream.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arena_Chapter_Finish_a_Parameter")]
  public class Arena_Chapter_Finish_a_Parameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A new instance holds 0, which is also the declared default, so an unset id is never written
    /// and a missing id reads back as 0; a reader cannot tell a real 0 from an absent field.
    /// </summary>
    private uint _chapter_id;	
    /// <summary>
    /// Stays null until a caller sets it or a stream containing field 2 is read into this object.
    /// </summary>
    private Reward_Info_Parameters _chapter_reward;
    /// <summary>
    /// Stays null until protobuf-net meets a field number this class does not declare, or until
    /// something asks for it with createIfMissing true; from then on it holds those unknown fields,
    /// so writing the object out again passes them along unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

	  /// <summary>
	  /// protobuf-net calls this parameterless constructor to create an instance before it reads
	  /// fields into that instance.
	  /// </summary>
	  public Arena_Chapter_Finish_a_Parameter() {}
	  /// <summary>
	  /// An explicit interface implementation, so it is reachable only through IExtensible.
	  /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true;
	  /// otherwise it returns the current value, which may be null.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    /// <summary>
    /// Field 1 is a plain unsigned varint, because TwosComplement on a uint adds no zigzag step.
    /// The value 300 becomes the two bytes AC 02 after the one-byte tag, and the largest uint takes
    /// five bytes. Since IsRequired is false and the DefaultValue is 0, a zero id is left out of
    /// the message entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chapter_id
    {
      get { return _chapter_id; }
      set { _chapter_id = value; }
    }

    /// <summary>
    /// A nested message under field 2, written with a length prefix. When the property is null
    /// nothing is written, and a reader then leaves it null, so code that uses chapter_reward must
    /// check for null first.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapter_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Reward_Info_Parameters chapter_reward
    {
      get { return _chapter_reward; }
      set { _chapter_reward = value; }
    }
  }

	/// <summary>
	/// Carries one repeated list of Item under field 1. Update_Equip_a_Parameter has the same field
	/// number and element type, so bytes written from either class can be read into the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Update_Equip_r_Parameter")]
  public class Update_Equip_r_Parameter : global::ProtoBuf.IExtensible {
  	/// <summary>
  	/// Because the field is readonly and built with the object, equit_list is never null.
  	/// protobuf-net fills it by adding each element it reads, so merging a stream into an instance
  	/// that already holds items appends to them rather than replacing them. An empty list writes no
  	/// bytes.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<Item> _equit_list = new global::System.Collections.Generic.List<Item>();

  	private global::ProtoBuf.IExtension extensionObject;

  	public Update_Equip_r_Parameter() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	/// <summary>
  	/// There is no IsPacked here, and Item is a message, so each element is written as its own
  	/// field-1 record with a length prefix. Three items give three records in list order, and that
  	/// order comes back on read.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(1, Name=@"equit_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<Item> equit_list {
  	  get { return _equit_list; }
  	}
  }

	/// <summary>
	/// Identical field by field to Update_Equip_r_Parameter; only the contract Name differs.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Update_Equip_a_Parameter")]
  public class Update_Equip_a_Parameter : global::ProtoBuf.IExtensible {
  	private readonly global::System.Collections.Generic.List<Item> _equit_list = new global::System.Collections.Generic.List<Item>();

  	private global::ProtoBuf.IExtension extensionObject;

  	public Update_Equip_a_Parameter() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	[global::ProtoBuf.ProtoMember(1, Name=@"equit_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<Item> equit_list {
  	  get { return _equit_list; }
  	}
  }

	/// <summary>
	/// friend_id here is the only member in this namespace marked IsRequired true, and it is the
	/// only optional-style scalar without a DefaultValue attribute.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Del_r_Parameter")]
  public class Friend_Del_r_Parameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A new instance holds 0, and because the field is required that 0 is still written rather
    /// than skipped.
    /// </summary>
    private uint _friend_id;			
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Del_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    /// <summary>
    /// IsRequired true makes protobuf-net write field 1 on every serialize, so even friend_id = 0
    /// costs two bytes: tag 08 and value 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
  }

	/// <summary>
	/// Uses the same field number and type as Friend_Del_r_Parameter, but the field is optional
	/// with a default of 0. A zero friend_id is therefore omitted here, and in either class it
	/// reads back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Del_a_Parameter")]
  public class Friend_Del_a_Parameter : global::ProtoBuf.IExtensible
  {
    private uint _friend_id;		
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Del_a_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
  }

	/// <summary>
	/// Combines a single id in field 1, a repeated list of ids in field 2 and a gift id in field 3.
	/// The class does not check whether friend_id also appears in friend_list, or whether either of
	/// them is set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Interactive_r_Parameter")]
  public class Friend_Interactive_r_Parameter : global::ProtoBuf.IExtensible
  {

    private uint _friend_id;
  	/// <summary>
  	/// Never null. Duplicates and zeros are stored exactly as given, since a List does no
  	/// filtering.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<uint> _friend_list = new global::System.Collections.Generic.List<uint>();
    private uint _gift_id;		
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Interactive_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    /// <summary>
    /// A repeated uint without IsPacked, so each id is written as its own tag plus varint. The list
    /// {5, 300} encodes as 10 05 10 AC 02, which is two separate field-2 entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"friend_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> friend_list
    {
      get { return _friend_list; }
    }
  
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gift_id
    {
      get { return _gift_id; }
      set { _gift_id = value; }
    }
  }

	/// <summary>
	/// Shares field numbers 1 and 2 with Friend_Interactive_r_Parameter but declares no field 3. A
	/// gift_id read into this class is therefore kept in extensionObject instead of appearing as a
	/// property.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_Interactive_a_Parameter")]
  public class Friend_Interactive_a_Parameter : global::ProtoBuf.IExtensible
  {

    private uint _friend_id;
  	private readonly global::System.Collections.Generic.List<uint> _friend_list = new global::System.Collections.Generic.List<uint>();
    private global::ProtoBuf.IExtension extensionObject;

	  public Friend_Interactive_a_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"friend_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> friend_list
    {
      get { return _friend_list; }
    }
  }

	/// <summary>
	/// Two optional counts, each left out when it is 0. The matching _a_ class carries a list of
	/// Assist_Unit and no counts, so the two sides share no field number with the same meaning.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Player_Assist_List_r_Parameter")]
  public class Player_Assist_List_r_Parameter : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Both counts accept any uint; this class applies no limit and no check of one count against
    /// the other.
    /// </summary>
    private uint _friend_count;
    private uint _stranger_count;			
    private global::ProtoBuf.IExtension extensionObject;

	  public Player_Assist_List_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friend_count
    {
      get { return _friend_count; }
      set { _friend_count = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stranger_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint stranger_count
    {
      get { return _stranger_count; }
      set { _stranger_count = value; }
    }
  }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Player_Assist_List_a_Parameter")]
  public class Player_Assist_List_a_Parameter : global::ProtoBuf.IExtensible {
  	/// <summary>
  	/// Created with the object and never null. Each Assist_Unit element is written as its own
  	/// length-prefixed field-1 record, and reading appends to the list in stream order.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<Assist_Unit> _assist_list = new global::System.Collections.Generic.List<Assist_Unit>();

  	private global::ProtoBuf.IExtension extensionObject;

  	public Player_Assist_List_a_Parameter() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	[global::ProtoBuf.ProtoMember(1, Name=@"assist_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<Assist_Unit> assist_list {
  	  get { return _assist_list; }
  	}
  }

	/// <summary>
	/// Carries goods_id and goods_count as fields 1 and 2. Buy_Goods_a_Parameter repeats both under
	/// the same numbers and adds fields 3 and 4, so bytes from this class read into that one leave
	/// goods_cost and goods_reward null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Buy_Goods_r_Parameter")]
  public class Buy_Goods_r_Parameter : global::ProtoBuf.IExtensible
  {
    private uint _goods_id;
    /// <summary>
    /// No bounds are checked, so any uint is accepted. A count of 0 is not written and reads back
    /// as 0.
    /// </summary>
    private uint _goods_count;			
    private global::ProtoBuf.IExtension extensionObject;

	  public Buy_Goods_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goods_count
    {
      get { return _goods_count; }
      set { _goods_count = value; }
    }

  }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Buy_Goods_a_Parameter")]
  public class Buy_Goods_a_Parameter : global::ProtoBuf.IExtensible
  {

    private uint _goods_id;
    private uint _goods_count;
    /// <summary>
    /// A Money message that stays null until it is set or read. Nothing in this class relates it to
    /// goods_count.
    /// </summary>
    private Money _goods_cost;
    private Reward_Info_Parameters _goods_reward;
    private global::ProtoBuf.IExtension extensionObject;

	  public Buy_Goods_a_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goods_count
    {
      get { return _goods_count; }
      set { _goods_count = value; }
    }

    /// <summary>
    /// A nested Money message under field 3, written with a length prefix and omitted when null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goods_cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Money goods_cost
    {
      get { return _goods_cost; }
      set { _goods_cost = value; }
    }

    /// <summary>
    /// A nested reward message under field 4, omitted when null. A reader that receives no field 4
    /// leaves goods_reward null rather than creating an empty object.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goods_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Reward_Info_Parameters goods_reward
    {
      get { return _goods_reward; }
      set { _goods_reward = value; }
    }
  }

	/// <summary>
	/// The class gives activity_status no meaning: it stores any uint, and a status of 0 is not
	/// written and reads back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateActivity_Status_r_Parameter")]
  public class UpdateActivity_Status_r_Parameter : global::ProtoBuf.IExtensible
  {
    private uint _activity_id;
    private uint _activity_status;			
    private global::ProtoBuf.IExtension extensionObject;

	  public UpdateActivity_Status_r_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activity_status
    {
      get { return _activity_status; }
      set { _activity_status = value; }
    }

  }

	/// <summary>
	/// Same fields 1 and 2 as UpdateActivity_Status_r_Parameter, plus an optional nested reward
	/// under field 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateActivity_Status_a_Parameter")]
  public class UpdateActivity_Status_a_Parameter : global::ProtoBuf.IExtensible
  {

    private uint _activity_id;
    private uint _activity_status;
    private Reward_Info_Parameters _activity_reward;
    private global::ProtoBuf.IExtension extensionObject;

	  public UpdateActivity_Status_a_Parameter() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activity_status
    {
      get { return _activity_status; }
      set { _activity_status = value; }
    }

    /// <summary>
    /// Left off the wire when null, so a caller must treat a missing activity_reward and a null one
    /// as the same case.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activity_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Reward_Info_Parameters activity_reward
    {
      get { return _activity_reward; }
      set { _activity_reward = value; }
    }
  }

	/// <summary>
	/// This non-generic class does not clash with
	/// System.Collections.Generic.KeyValuePair&lt;TKey,TValue&gt;, because the name without type
	/// arguments can only refer to this type. KnightmareSaveData uses it for six of its seven
	/// lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KeyValuePair")]
  public class KeyValuePair : global::ProtoBuf.IExtensible
  {
    private uint _key;
    private uint _value;
    private global::ProtoBuf.IExtension extensionObject;

	  public KeyValuePair() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    /// <summary>
    /// Both halves default to 0, so the pair (0, 0) encodes to no bytes of its own. Inside an
    /// enclosing list it still appears as one element, because the list writes a record of length
    /// 0; in ownedItems that is the two bytes 0A 00.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint key
    {
      get { return _key; }
      set { _key = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint value
    {
      get { return _value; }
      // Inside this setter, value is the setter's implicit parameter and not the property named
      // value, so this line stores the incoming number in _value.
      set { _value = value; }
    }
  }

	/// <summary>
	/// Has the same key layout as KeyValuePair, but its value is a 32-bit float.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KeyFloatPair")]
  public class KeyFloatPair : global::ProtoBuf.IExtensible
  {
    private uint _key;
    private float _value;
    private global::ProtoBuf.IExtension extensionObject;

	  public KeyFloatPair() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// FixedSize writes the float as four little-endian IEEE 754 bytes with wire type 5, so the
    /// byte count never depends on the value: 1.5f is written as 00 00 C0 3F. A value equal to 0 is
    /// omitted because of the DefaultValue.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
  }

	/// <summary>
	/// Maps one key to an ordered list of uints. KnightmareSaveData.progression holds a list of
	/// these.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KeyArrayPair")]
  public class KeyArrayPair : global::ProtoBuf.IExtensible
  {

    private uint _key;
    /// <summary>
    /// Never null. An empty list writes nothing, so a KeyArrayPair with key 0 and no values encodes
    /// to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _values = new global::System.Collections.Generic.List<uint>();
    private global::ProtoBuf.IExtension extensionObject;

	  public KeyArrayPair() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// Each uint is written as a separate, unpacked field-2 entry. Reading appends the entries in
    /// stream order, so the order in which values were written is kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> values
    {
      get { return _values; }
    }
  
  }

	/// <summary>
	/// Holds a whole save in one message: seven repeated lists under fields 1 to 7 and eleven
	/// scalars under fields 8 to 18. Nothing keeps keys unique within a list, so code that looks up
	/// a key must choose which entry wins when a key appears twice. Merging a stream into an
	/// existing instance appends to every list while any scalars present overwrite, so a fresh
	/// instance is needed to avoid doubled entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KnightmareSaveData")]
  public class KnightmareSaveData : global::ProtoBuf.IExtensible {
  	/// <summary>
  	/// Each list field is readonly and created here, so none of the seven lists is ever null; a
  	/// save with no entries in a list writes nothing for that field number.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<KeyValuePair> _ownedItems = new global::System.Collections.Generic.List<KeyValuePair>();
  	/// <summary>
  	/// The only list whose elements are KeyArrayPair; each element carries a key and its own list
  	/// of values.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<KeyArrayPair> _progression = new global::System.Collections.Generic.List<KeyArrayPair>();
  	private readonly global::System.Collections.Generic.List<KeyValuePair> _grades = new global::System.Collections.Generic.List<KeyValuePair>();
  	private readonly global::System.Collections.Generic.List<KeyValuePair> _events = new global::System.Collections.Generic.List<KeyValuePair>();
  	private readonly global::System.Collections.Generic.List<KeyValuePair> _achievements = new global::System.Collections.Generic.List<KeyValuePair>();
  	private readonly global::System.Collections.Generic.List<KeyValuePair> _otherData = new global::System.Collections.Generic.List<KeyValuePair>();
  	private readonly global::System.Collections.Generic.List<KeyValuePair> _counts = new global::System.Collections.Generic.List<KeyValuePair>();
    /// <summary>
    /// The uint scalars in fields 8 to 14 each start at 0 and are omitted when they are 0, so a new
    /// save writes none of them.
    /// </summary>
    private uint _lastWorld;
    private uint _wallet;
    private uint _walletzuanshi;
    private uint _tournamentjifen;
    private uint _tournamentcompletlevel;
    private uint _tournamentLives;
    /// <summary>
    /// Stored as a uint rather than a bool. The class accepts any value and omits 0.
    /// </summary>
    private uint _unlockedFullGame;
    /// <summary>
    /// These four 64-bit fields are written as unsigned varints: a value below 128 takes one byte,
    /// and a value that needs all 64 bits takes ten.
    /// </summary>
    private ulong _dailyRewardTimeStamp;
    private ulong _tournamentHighScore;
    private ulong _lastTournamentDay;
    private ulong _version;
    private global::ProtoBuf.IExtension extensionObject;

  	public KnightmareSaveData() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	[global::ProtoBuf.ProtoMember(1, Name=@"ownedItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyValuePair> ownedItems {
  	  get { return _ownedItems; }
  	}
  	[global::ProtoBuf.ProtoMember(2, Name=@"progression", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyArrayPair> progression {
  	  get { return _progression; }
  	}
  	[global::ProtoBuf.ProtoMember(3, Name=@"grades", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyValuePair> grades {
  	  get { return _grades; }
  	}
  	[global::ProtoBuf.ProtoMember(4, Name=@"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyValuePair> events {
  	  get { return _events; }
  	}
  	[global::ProtoBuf.ProtoMember(5, Name=@"achievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyValuePair> achievements {
  	  get { return _achievements; }
  	}
  	[global::ProtoBuf.ProtoMember(6, Name=@"otherData", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyValuePair> otherData {
  	  get { return _otherData; }
  	}
  	[global::ProtoBuf.ProtoMember(7, Name=@"counts", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KeyValuePair> counts {
  	  get { return _counts; }
  	}

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lastWorld", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastWorld
    {
      get { return _lastWorld; }
      set { _lastWorld = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wallet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint wallet
    {
      get { return _wallet; }
      set { _wallet = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"walletzuanshi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint walletzuanshi
    {
      get { return _walletzuanshi; }
      set { _walletzuanshi = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"tournamentjifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tournamentjifen
    {
      get { return _tournamentjifen; }
      set { _tournamentjifen = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"tournamentcompletlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tournamentcompletlevel
    {
      get { return _tournamentcompletlevel; }
      set { _tournamentcompletlevel = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"tournamentLives", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tournamentLives
    {
      get { return _tournamentLives; }
      set { _tournamentLives = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"unlockedFullGame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unlockedFullGame
    {
      get { return _unlockedFullGame; }
      set { _unlockedFullGame = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"dailyRewardTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong dailyRewardTimeStamp
    {
      get { return _dailyRewardTimeStamp; }
      set { _dailyRewardTimeStamp = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"tournamentHighScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong tournamentHighScore
    {
      get { return _tournamentHighScore; }
      set { _tournamentHighScore = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"lastTournamentDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong lastTournamentDay
    {
      get { return _lastTournamentDay; }
      set { _lastTournamentDay = value; }
    }

    /// <summary>
    /// Field 18. Nothing in this class sets, checks or compares version; the value passes through
    /// as stored.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong version
    {
      get { return _version; }
      set { _version = value; }
    }
  }

	/// <summary>
	/// One element of UpdateTrans_r_Parameter.translist. field, currency and amount are uints, and
	/// change is the only signed int in this namespace.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KnightmareTrans")]
  public class KnightmareTrans : global::ProtoBuf.IExtensible
  {
    private uint _field;
    private int _change;
    private uint _currency;
    private uint _amount;
    private global::ProtoBuf.IExtension extensionObject;

	  public KnightmareTrans() {}
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint field
    {
      get { return _field; }
      set { _field = value; }
    }

    /// <summary>
    /// TwosComplement on an int sign-extends negative numbers to 64 bits. As a result change = -1
    /// takes ten varint bytes after the tag, while +1 takes one; a change of 0 is omitted.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int change
    {
      get { return _change; }
      set { _change = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currency
    {
      get { return _currency; }
      set { _currency = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
  }

	/// <summary>
	/// A batch of KnightmareTrans under field 1, each written as a length-prefixed sub-message and
	/// read back in list order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateTrans_r_Parameter")]
  public class UpdateTrans_r_Parameter : global::ProtoBuf.IExtensible {
  	/// <summary>
  	/// Created with the object and never null. An empty batch encodes to zero bytes.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<KnightmareTrans> _translist = new global::System.Collections.Generic.List<KnightmareTrans>();

  	private global::ProtoBuf.IExtension extensionObject;

  	public UpdateTrans_r_Parameter() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	[global::ProtoBuf.ProtoMember(1, Name=@"translist", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<KnightmareTrans> translist {
  	  get { return _translist; }
  	}
  }

	/// <summary>
	/// Items go under field 1. SellItem_a_Parameter keeps the same field-1 list and adds
	/// sell_reward at field 2, so bytes from this class read into that one leave sell_reward null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellItem_r_Parameter")]
  public class SellItem_r_Parameter : global::ProtoBuf.IExtensible {
  	private readonly global::System.Collections.Generic.List<Item> _item_list = new global::System.Collections.Generic.List<Item>();

  	private global::ProtoBuf.IExtension extensionObject;

  	public SellItem_r_Parameter() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	[global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<Item> item_list {
  	  get { return _item_list; }
  	}
  }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellItem_a_Parameter")]
  public class SellItem_a_Parameter : global::ProtoBuf.IExtensible {
  	/// <summary>
  	/// Never null. Reading appends each Item in stream order to whatever the list already holds.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<Item> _item_list = new global::System.Collections.Generic.List<Item>();

    private Reward_Info_Parameters _sell_reward;
    private global::ProtoBuf.IExtension extensionObject;

  	public SellItem_a_Parameter() {}
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  	[global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<Item> item_list {
  	  get { return _item_list; }
  	}

    /// <summary>
    /// A nested reward under field 2, omitted when null. When no field 2 arrives, sell_reward stays
    /// null after reading.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sell_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Reward_Info_Parameters sell_reward
    {
      get { return _sell_reward; }
      set { _sell_reward = value; }
    }
  }
}
