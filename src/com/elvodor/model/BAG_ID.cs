/*
 * Declares protobuf-serializable container identifiers whose wire names and numbers match the C#
 * member names and values.
 */
using ProtoBuf;

namespace com.elvodor.model
{
    //物品收集类型
    [ProtoContract(Name = "BAG_ID")]
    public enum BAG_ID
    {
        /// <summary>
        /// No member has the value zero, so default(BAG_ID) is not a named member.
        /// </summary>
        [ProtoEnum(Name = "BG_Equip", Value = 1)]
        BG_Equip = 1,
        [ProtoEnum(Name = "BG_Pack", Value = 2)]
        BG_Pack = 2,
        [ProtoEnum(Name = "BG_Quick", Value = 3)]
        BG_Quick = 3,
        [ProtoEnum(Name = "BG_Equip_Back", Value = 4)]
        BG_Equip_Back = 4,
    }
}
