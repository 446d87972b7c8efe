using System.IO;
using UnityEngine;

/// <summary>
/// Whole files under Application.persistentDataPath.
/// </summary>
public static class LocalStorage {
	/// <summary>
	/// Null when the file does not exist yet.
	/// </summary>
	public static byte[] Load(string file) {
		string path = Path.Combine(Application.persistentDataPath, file);
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}

	public static void Save(string file, byte[] data) {
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, file), data);
	}
}
