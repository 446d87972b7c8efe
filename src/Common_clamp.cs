using System.Collections.Generic;

public static class Common_clamp {
	/// <summary>
	/// FNV-1a over the string's chars, started from the seed. s.get_liner_hash() is the seed 0 form,
	/// so it equals get_liner_hash(s, 0).
	/// </summary>
	public static uint get_liner_hash(this string s, uint seed = 0u) {
		uint hash = 2166136261u ^ seed;
		for (int i = 0; i < s.Length; i++) {
			hash = unchecked((hash ^ s[i]) * 16777619u);
		}
		return hash;
	}

	/// <summary>
	/// Index of value in the ascending list, or -1.
	/// </summary>
	public static int binary(List<uint> list, uint value) {
		int index = list.BinarySearch(value);
		return index >= 0 ? index : -1;
	}
}
