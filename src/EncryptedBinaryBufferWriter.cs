/// <summary>
/// Writes the plain format, then XORs it with a fixed key, so save files are not plain text.
/// EncryptedBinaryBufferReader undoes it.
/// </summary>
public class EncryptedBinaryBufferWriter : BinaryBufferWriter {
	private static readonly byte[] key = System.Text.Encoding.ASCII.GetBytes("local save key");

	public override byte[] Serialize() {
		return Crypt(base.Serialize());
	}

	/// <summary>
	/// XOR works both ways. Null stays null.
	/// </summary>
	public static byte[] Crypt(byte[] data) {
		if (data == null) {
			return null;
		}
		byte[] result = new byte[data.Length];
		for (int i = 0; i < data.Length; i++) {
			result[i] = (byte)(data[i] ^ key[i % key.Length]);
		}
		return result;
	}
}
