/*
 * Parses a buffer of name, type-tag and value records in one pass in the constructor, storing
 * values by name and keeping the names in write order. The typed getters then look values up by
 * name. The tag byte chooses which BinaryReader call reads the value, so the layout must match
 * BinaryBufferWriter's exactly.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads what BinaryBufferWriter wrote. A null buffer reads as no fields. A getter answers its
/// default when the field is missing or holds another type.
/// </summary>
public class BinaryBufferReader {
	/// <summary>
	/// Values are boxed as the exact type their tag named: int, uint, long, ulong, bool, string or
	/// double.
	/// </summary>
	private Dictionary<string, object> fields = new Dictionary<string, object>();
	/// <summary>
	/// Kept separately because the dictionary does not preserve write order.
	/// </summary>
	private List<string> names = new List<string>();

	public BinaryBufferReader(byte[] buffer) {
		if (buffer == null) {
			return;
		}
		BinaryReader reader = new BinaryReader(new MemoryStream(buffer));
		// Reads records until the stream ends; a record cut short raises EndOfStreamException from
		// BinaryReader.
		while (reader.BaseStream.Position < reader.BaseStream.Length) {
			string name = reader.ReadString();
			object value;
			switch ((BinaryBufferWriter.FieldType)reader.ReadByte()) {
			case BinaryBufferWriter.FieldType.Int: value = reader.ReadInt32(); break;
			case BinaryBufferWriter.FieldType.UInt: value = reader.ReadUInt32(); break;
			case BinaryBufferWriter.FieldType.Long: value = reader.ReadInt64(); break;
			case BinaryBufferWriter.FieldType.ULong: value = reader.ReadUInt64(); break;
			case BinaryBufferWriter.FieldType.Bool: value = reader.ReadBoolean(); break;
			case BinaryBufferWriter.FieldType.String: value = reader.ReadString(); break;
			case BinaryBufferWriter.FieldType.Double: value = reader.ReadDouble(); break;
			// A tag byte outside the seven known values stops parsing with an IOException naming
			// the field.
			default: throw new IOException("Unknown field type in '" + name + "'");
			}
			// Dictionary.Add throws ArgumentException on a repeated name, so a buffer holding the
			// same field twice cannot be read.
			fields.Add(name, value);
			names.Add(name);
		}
	}

	/// <summary>
	/// In the order the fields were written.
	/// </summary>
	public string[] GetFieldNames() {
		return names.ToArray();
	}

	public int GetInt(string name) { return Get(name, 0); }
	public int GetInt(string name, int defaultValue) { return Get(name, defaultValue); }
	public uint GetUInt(string name) { return Get(name, 0u); }
	public uint GetUInt(string name, uint defaultValue) { return Get(name, defaultValue); }
	public long GetLong(string name, long defaultValue) { return Get(name, defaultValue); }
	public ulong GetULong(string name, ulong defaultValue) { return Get(name, defaultValue); }
	public bool GetBool(string name) { return Get(name, false); }
	public bool GetBool(string name, bool defaultValue) { return Get(name, defaultValue); }
	public double GetDouble(string name, double defaultValue) { return Get(name, defaultValue); }
	public string GetString(string name) { return Get<string>(name, null); }
	public string GetString(string name, string defaultValue) { return Get(name, defaultValue); }

	private T Get<T>(string name, T defaultValue) {
		object value;
		// The boxed value must be exactly T, so an Int field written as 5 and read with GetUInt
		// gives the default, 0; a GetLong on it does the same.
		return fields.TryGetValue(name, out value) && value is T ? (T)value : defaultValue;
	}
}
