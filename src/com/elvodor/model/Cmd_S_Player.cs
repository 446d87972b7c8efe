/*
 * Declares protobuf-net message contracts for pieces of player state: daily tasks, assist records,
 * items and bags, strlength counters, recharge history, activities, buffs, settings, level
 * records, achievements and timed tasks. Each class only holds data and has no logic. protobuf-net
 * reads the ProtoContract and ProtoMember attributes to map each property to a numbered field on
 * the wire. Four containers nest other contracts through lists: Player_Assist_Info holds
 * Assisted_Unit, Bag_Info holds Bag_Unit, RechargeInfo holds RechargeUnit and Unlock_Info holds
 * Level_Rec_Info. Every class implements IExtensible, so fields it does not declare are kept
 * through a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;
namespace com.elvodor.model{
  /// <summary>
  /// The Name here is the message name used for schema output only. The bytes on the wire carry
  /// field numbers, never names. Renaming a class, property or Name leaves the encoding unchanged,
  /// but renumbering any ProtoMember breaks every reader that already uses the old number.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Daily_Task_Info")]
  public class Daily_Task_Info : IExtensible
  {
    /// <summary>
    /// The public parameterless constructor lets the serializer create an instance before it fills
    /// the members. Every contract in this file keeps one for the same reason.
    /// </summary>
    public Daily_Task_Info() {}
    
    /// <summary>
    /// This readonly list has only a getter, so protobuf-net adds decoded elements to this existing
    /// instance instead of assigning a new list. The property is never null. Merging data into an
    /// object that already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> _daily_task_finished = new System.Collections.Generic.List<uint>();
    /// <summary>
    /// This repeated uint has no IsPacked setting, so each element is written as its own varint
    /// with its own key. For example, values 3 and 5 encode as 08 03 08 05. An empty list writes
    /// nothing and reads back as an empty list.
    /// </summary>
    [ProtoMember(1, Name=@"daily_task_finished", DataFormat = DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> daily_task_finished
    {
      get { return _daily_task_finished; }
    }
  
    /// <summary>
    /// IsRequired=false with a DefaultValue of zero means a 0 is not written at all. A reader
    /// cannot tell an explicit zero from an absent field, because both come back as 0. When the
    /// value is set, field 2 as a varint uses the key (2&lt;&lt;3)|0 = 0x10.
    /// </summary>
    private ulong _last_update_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_update_time
    {
      get { return _last_update_time; }
      set { _last_update_time = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare. It stays null
    /// until protobuf-net meets such a field or requests the store with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit IExtensible member delegates to Extensible.GetExtensionObject. Through the ref
    /// field, that call creates the store lazily when createIfMissing is true and may return null
    /// otherwise. The same field-and-method pair ends every contract below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each Assisted_Unit is one entry of Player_Assist_Info.assist_list. It travels as a nested,
  /// length-prefixed message, so its field numbers 1 and 2 are independent of the parent's numbers.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Assisted_Unit")]
  public class Assisted_Unit : IExtensible
  {
    public Assisted_Unit() {}
    
    /// <summary>
    /// A uint with TwosComplement is a plain varint. Values 1 to 127 take one byte, 300 takes two
    /// (AC 02), and the largest uint takes five.
    /// </summary>
    private uint _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// ulong fields use the same varint form and can take up to ten bytes. This class fixes no unit
    /// or epoch, so writer and reader must agree on what the number counts.
    /// </summary>
    private ulong _assist_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"assist_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong assist_time
    {
      get { return _assist_time; }
      set { _assist_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups an assist counter, a time value and the list of Assisted_Unit records into one message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Player_Assist_Info")]
  public class Player_Assist_Info : IExtensible
  {
    public Player_Assist_Info() {}
    
    /// <summary>
    /// This is a plain unsigned counter. Nothing here bounds it or ties it to assist_list.Count, so
    /// callers must keep the two consistent themselves.
    /// </summary>
    private uint _left_assist_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_assist_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint left_assist_count
    {
      get { return _left_assist_count; }
      set { _left_assist_count = value; }
    }
    private ulong _last_assist_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_assist_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_assist_time
    {
      get { return _last_assist_time; }
      set { _last_assist_time = value; }
    }
    /// <summary>
    /// Each Assisted_Unit is written under key 0x1A (field 3, length-delimited), followed by its
    /// byte length and body. This repeats once per element, in list order, and the order is kept on
    /// read.
    /// </summary>
    private readonly System.Collections.Generic.List<com.elvodor.model.Assisted_Unit> _assist_list = new System.Collections.Generic.List<com.elvodor.model.Assisted_Unit>();
    [ProtoMember(3, Name=@"assist_list", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<com.elvodor.model.Assisted_Unit> assist_list
    {
      get { return _assist_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six independent scalar fields describe one item. bag_id and cell_idx are plain numbers with no
  /// link to Bag_Info enforced here, so the code that fills them decides which bag and cell an item
  /// occupies.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Item")]
  public class Item : IExtensible
  {
    public Item() {}
    
    private uint _item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// An item_count of 0 is omitted on the wire like every default. A received Item therefore
    /// shows 0 whether the sender set 0 or left the field out.
    /// </summary>
    private uint _item_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_count
    {
      get { return _item_count; }
      set { _item_count = value; }
    }
    /// <summary>
    /// This is a ulong, so its range exceeds the uint item_id. Nothing in the class checks that it
    /// is unique across items.
    /// </summary>
    private ulong _item_unique_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong item_unique_id
    {
      get { return _item_unique_id; }
      set { _item_unique_id = value; }
    }
    private uint _bag_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bag_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bag_id
    {
      get { return _bag_id; }
      set { _bag_id = value; }
    }
    /// <summary>
    /// Index 0 is a legal value, yet it is skipped on write like any default. It reads back the
    /// same as an index that was never set.
    /// </summary>
    private uint _cell_idx;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cell_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cell_idx
    {
      get { return _cell_idx; }
      set { _cell_idx = value; }
    }
    /// <summary>
    /// This value is copied as given. Nothing here compares it with other time fields or with the
    /// current time.
    /// </summary>
    private ulong _level_up_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level_up_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong level_up_time
    {
      get { return _level_up_time; }
      set { _level_up_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Describes a single bag by id and size. It is nested inside Bag_Info.bag_list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Bag_Unit")]
  public class Bag_Unit : IExtensible
  {
    public Bag_Unit() {}
    
    private uint _bag_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bag_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bag_id
    {
      get { return _bag_id; }
      set { _bag_id = value; }
    }
    /// <summary>
    /// Nothing here compares bag_size with the number of Item entries whose bag_id matches. A size
    /// of 0 is simply omitted on the wire.
    /// </summary>
    private uint _bag_size;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bag_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bag_size
    {
      get { return _bag_size; }
      set { _bag_size = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds the list of bags together with one extra uint counter.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Bag_Info")]
  public class Bag_Info : IExtensible
  {
    public Bag_Info() {}
    
    /// <summary>
    /// Duplicate bag_id values are not rejected, and both entries survive a round trip. A lookup by
    /// id has to scan the list.
    /// </summary>
    private readonly System.Collections.Generic.List<com.elvodor.model.Bag_Unit> _bag_list = new System.Collections.Generic.List<com.elvodor.model.Bag_Unit>();
    [ProtoMember(1, Name=@"bag_list", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<com.elvodor.model.Bag_Unit> bag_list
    {
      get { return _bag_list; }
    }
  
    /// <summary>
    /// This is stored as a plain value. The class never increments it, so any counting done from it
    /// is up to the caller that sets it.
    /// </summary>
    private uint _item_id_alloc;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id_alloc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_id_alloc
    {
      get { return _item_id_alloc; }
      set { _item_id_alloc = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups a current strlength amount with purchase counts, three independent time values and a
  /// list of ids.
  /// </summary>
  [Serializable, ProtoContract(Name=@"StrlengthInfo")]
  public class StrlengthInfo : IExtensible
  {
    public StrlengthInfo() {}
    
    /// <summary>
    /// This is a uint, so it cannot hold a negative amount. Unchecked subtraction below zero in
    /// calling code wraps to a large value instead of failing.
    /// </summary>
    private uint _cur_strlength;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cur_strlength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cur_strlength
    {
      get { return _cur_strlength; }
      set { _cur_strlength = value; }
    }
    private uint _strlength_buy_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strlength_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint strlength_buy_count
    {
      get { return _strlength_buy_count; }
      set { _strlength_buy_count = value; }
    }
    /// <summary>
    /// This and the next two ulong fields are separate members. No ordering between them is checked
    /// or kept here.
    /// </summary>
    private ulong _strlength_buy_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strlength_buy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong strlength_buy_time
    {
      get { return _strlength_buy_time; }
      set { _strlength_buy_time = value; }
    }
    private ulong _last_update_strlength_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_update_strlength_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_update_strlength_time
    {
      get { return _last_update_strlength_time; }
      set { _last_update_strlength_time = value; }
    }
    private ulong _last_given_strlength_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_given_strlength_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_given_strlength_time
    {
      get { return _last_given_strlength_time; }
      set { _last_given_strlength_time = value; }
    }
    /// <summary>
    /// This is a repeated uint, written one key per element like daily_task_finished. Duplicate ids
    /// are neither merged nor rejected.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> _given_strlength_ids = new System.Collections.Generic.List<uint>();
    [ProtoMember(6, Name=@"given_strlength_ids", DataFormat = DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> given_strlength_ids
    {
      get { return _given_strlength_ids; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One recharge record, nested inside RechargeInfo.recharge_list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RechargeUnit")]
  public class RechargeUnit : IExtensible
  {
    public RechargeUnit() {}
    
    private uint _goods_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }
    private uint _goods_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goods_count
    {
      get { return _goods_count; }
      set { _goods_count = value; }
    }
    private ulong _recharge_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"recharge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong recharge_time
    {
      get { return _recharge_time; }
      set { _recharge_time = value; }
    }
    /// <summary>
    /// The field starts as an empty string, matching its DefaultValue. An empty value is skipped on
    /// write, and a message without field 4 still yields a non-null string. Non-empty strings are
    /// written as UTF-8 with a length prefix.
    /// </summary>
    private string _recharge_no = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recharge_no", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string recharge_no
    {
      get { return _recharge_no; }
      set { _recharge_no = value; }
    }
    /// <summary>
    /// Only true is written, as the bytes 28 01 (field 5, varint). False matches the default and is
    /// omitted.
    /// </summary>
    private bool _client_req;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"client_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool client_req
    {
      get { return _client_req; }
      set { _client_req = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds running totals next to the list of RechargeUnit records.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RechargeInfo")]
  public class RechargeInfo : IExtensible
  {
    public RechargeInfo() {}
    
    /// <summary>
    /// The totals are stored, not derived. Nothing sums recharge_list into total_recharged or
    /// total_crystals, so code that appends a RechargeUnit must update the totals as well.
    /// </summary>
    private uint _total_recharged;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_recharged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total_recharged
    {
      get { return _total_recharged; }
      set { _total_recharged = value; }
    }
    /// <summary>
    /// Each element is a nested RechargeUnit under key 0x12 (field 2, length-delimited). List order
    /// is kept, and duplicate records are not detected.
    /// </summary>
    private readonly System.Collections.Generic.List<com.elvodor.model.RechargeUnit> _recharge_list = new System.Collections.Generic.List<com.elvodor.model.RechargeUnit>();
    [ProtoMember(2, Name=@"recharge_list", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<com.elvodor.model.RechargeUnit> recharge_list
    {
      get { return _recharge_list; }
    }
  
    private uint _total_crystals;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_crystals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total_crystals
    {
      get { return _total_crystals; }
      set { _total_crystals = value; }
    }
    /// <summary>
    /// This counter is kept separately from total_recharged. The two are never added together or
    /// compared here.
    /// </summary>
    private uint _total_recharged_virtual;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_recharged_virtual", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total_recharged_virtual
    {
      get { return _total_recharged_virtual; }
      set { _total_recharged_virtual = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds the state of one activity as a day list, three ulong time values and a remaining-day
  /// counter.
  /// </summary>
  [Serializable, ProtoContract(Name=@"InvestmentActivity")]
  public class InvestmentActivity : IExtensible
  {
    public InvestmentActivity() {}
    
    /// <summary>
    /// Each element is written as a separate varint under key 0x08. Nothing keeps the list sorted
    /// or free of repeats.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> _signed_days = new System.Collections.Generic.List<uint>();
    [ProtoMember(1, Name=@"signed_days", DataFormat = DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> signed_days
    {
      get { return _signed_days; }
    }
  
    private ulong _recharge_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recharge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong recharge_time
    {
      get { return _recharge_time; }
      set { _recharge_time = value; }
    }
    private ulong _last_draw_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_draw_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_draw_time
    {
      get { return _last_draw_time; }
      set { _last_draw_time = value; }
    }
    private ulong _last_update_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_update_time
    {
      get { return _last_update_time; }
      set { _last_update_time = value; }
    }
    /// <summary>
    /// This is a uint, so it cannot go below zero. Unchecked subtraction past zero in calling code
    /// wraps to a very large number rather than stopping at 0.
    /// </summary>
    private uint _left_days;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint left_days
    {
      get { return _left_days; }
      set { _left_days = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single ulong. When last_draw_time is 0, the whole message encodes to zero bytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"AdvertActivity")]
  public class AdvertActivity : IExtensible
  {
    public AdvertActivity() {}
    
    private ulong _last_draw_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_draw_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_draw_time
    {
      get { return _last_draw_time; }
      set { _last_draw_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an id and a status with an opaque byte payload.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ActivityInfo")]
  public class ActivityInfo : IExtensible
  {
    public ActivityInfo() {}
    
    private uint _activity_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    private uint _activity_status;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint activity_status
    {
      get { return _activity_status; }
      set { _activity_status = value; }
    }
    /// <summary>
    /// The byte blob is written length-prefixed, exactly as held. Its layout is not interpreted in
    /// this class. The default is null, so null is skipped on write, and an absent field reads back
    /// as null.
    /// </summary>
    private byte[] _activity_parameters;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activity_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] activity_parameters
    {
      get { return _activity_parameters; }
      set { _activity_parameters = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Records a buff id and a start time only. No duration or end time is carried.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Buff_Unit")]
  public class Buff_Unit : IExtensible
  {
    public Buff_Unit() {}
    
    private uint _buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buff_id
    {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    private ulong _buff_start_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong buff_start_time
    {
      get { return _buff_start_time; }
      set { _buff_start_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both flags are uint rather than bool, so any value can be carried. 0 is the default and is
  /// omitted on write.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Player_Setting")]
  public class Player_Setting : IExtensible
  {
    public Player_Setting() {}
    
    private uint _search_hide;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"search_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint search_hide
    {
      get { return _search_hide; }
      set { _search_hide = value; }
    }
    private uint _friend_gift_hide;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friend_gift_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint friend_gift_hide
    {
      get { return _friend_gift_hide; }
      set { _friend_gift_hide = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One per-level record, nested inside Unlock_Info.level_rec_infos.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Level_Rec_Info")]
  public class Level_Rec_Info : IExtensible
  {
    public Level_Rec_Info() {}
    
    private uint _level_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }
    /// <summary>
    /// The value is stored as given. This class does not enforce that it stays a maximum, so
    /// comparing a new score against it falls to the caller.
    /// </summary>
    private uint _level_max_score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_max_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_max_score
    {
      get { return _level_max_score; }
      set { _level_max_score = value; }
    }
    private uint _level_reward_mark;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level_reward_mark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_reward_mark
    {
      get { return _level_reward_mark; }
      set { _level_reward_mark = value; }
    }
    /// <summary>
    /// Kept independently of Unlock_Info.user_stars. Changing this value does not update that
    /// total.
    /// </summary>
    private uint _level_stars;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level_stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level_stars
    {
      get { return _level_stars; }
      set { _level_stars = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a list of level ids, the per-level records and a star total.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Unlock_Info")]
  public class Unlock_Info : IExtensible
  {
    public Unlock_Info() {}
    
    private readonly System.Collections.Generic.List<uint> _unlock_level_list = new System.Collections.Generic.List<uint>();
    [ProtoMember(1, Name=@"unlock_level_list", DataFormat = DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> unlock_level_list
    {
      get { return _unlock_level_list; }
    }
  
    /// <summary>
    /// Entries are not keyed, so two records with the same level_id both survive a round trip.
    /// Lookups must scan the list.
    /// </summary>
    private readonly System.Collections.Generic.List<com.elvodor.model.Level_Rec_Info> _level_rec_infos = new System.Collections.Generic.List<com.elvodor.model.Level_Rec_Info>();
    [ProtoMember(2, Name=@"level_rec_infos", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<com.elvodor.model.Level_Rec_Info> level_rec_infos
    {
      get { return _level_rec_infos; }
    }
  
    /// <summary>
    /// This total is not computed from the level_stars of level_rec_infos. It is stored and sent as
    /// an independent number.
    /// </summary>
    private uint _user_stars;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_stars
    {
      get { return _user_stars; }
      set { _user_stars = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The status is a raw uint with no enum attached, so the wire accepts any value.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Achievement_Unit")]
  public class Achievement_Unit : IExtensible
  {
    public Achievement_Unit() {}
    
    private uint _achievement_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achievement_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint achievement_id
    {
      get { return _achievement_id; }
      set { _achievement_id = value; }
    }
    private uint _achievement_status;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"achievement_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint achievement_status
    {
      get { return _achievement_status; }
      set { _achievement_status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one ulong. A value of 0 makes the message encode to zero bytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Basic_Change_Info")]
  public class Basic_Change_Info : IExtensible
  {
    public Basic_Change_Info() {}
    
    private ulong _last_change_nickname_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_change_nickname_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_change_nickname_time
    {
      get { return _last_change_nickname_time; }
      set { _last_change_nickname_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a task id with one ulong time value. A list of these would need a containing message to
  /// travel together.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Time_Task_Unit")]
  public class Time_Task_Unit : IExtensible
  {
    public Time_Task_Unit() {}
    
    private uint _task_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
    private ulong _last_finish_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_finish_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong last_finish_time
    {
      get { return _last_finish_time; }
      set { _last_finish_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
