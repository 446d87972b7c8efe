/// <summary>
/// Reads what EncryptedBinaryBufferWriter wrote. A null buffer reads as no fields.
/// </summary>
public class EncryptedBinaryBufferReader : BinaryBufferReader {
	public EncryptedBinaryBufferReader(byte[] buffer) : base(EncryptedBinaryBufferWriter.Crypt(buffer)) {
	}
}
