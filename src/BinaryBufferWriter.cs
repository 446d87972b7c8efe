/*
 * Accumulates records in one MemoryStream through one BinaryWriter. Each AddField writes the name
 * and tag through WriteHeader, then the value in BinaryWriter's little-endian form, or
 * length-prefixed UTF-8 for strings. Serialize flushes and copies out everything written so far.
 */
using System.IO;

/// <summary>
/// Named, typed fields written one after another with BinaryWriter: the name, a type tag, the
/// value. BinaryBufferReader reads them back.
/// </summary>
public class BinaryBufferWriter {
	/// <summary>
	/// Tag bytes follow declaration order, Int as 0 through Double as 6, and BinaryBufferReader
	/// casts the stored byte back, so reordering members breaks existing buffers.
	/// </summary>
	public enum FieldType : byte { Int, UInt, Long, ULong, Bool, String, Double }

	private MemoryStream stream = new MemoryStream();
	private BinaryWriter writer;

	public BinaryBufferWriter() {
		writer = new BinaryWriter(stream);
	}

	public void AddField(string name, int value) {
		WriteHeader(name, FieldType.Int);
		writer.Write(value);
	}

	public void AddField(string name, uint value) {
		WriteHeader(name, FieldType.UInt);
		writer.Write(value);
	}

	public void AddField(string name, long value) {
		WriteHeader(name, FieldType.Long);
		writer.Write(value);
	}

	public void AddField(string name, ulong value) {
		WriteHeader(name, FieldType.ULong);
		writer.Write(value);
	}

	public void AddField(string name, bool value) {
		WriteHeader(name, FieldType.Bool);
		writer.Write(value);
	}

	public void AddField(string name, string value) {
		WriteHeader(name, FieldType.String);
		// BinaryWriter.Write(string) throws ArgumentNullException on null, so a null string cannot
		// be stored.
		writer.Write(value);
	}

	public void AddField(string name, double value) {
		WriteHeader(name, FieldType.Double);
		writer.Write(value);
	}

	/// <summary>
	/// ToArray copies the whole stream, so calling this again after more AddField calls returns
	/// every field from the start.
	/// </summary>
	public virtual byte[] Serialize() {
		writer.Flush();
		return stream.ToArray();
	}

	private void WriteHeader(string name, FieldType type) {
		writer.Write(name);
		writer.Write((byte)type);
	}
}
