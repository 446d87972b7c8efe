// Stands in for AlphanumComparator, the Unity wiki's natural-order string comparer: the member
// the game calls.
namespace AlphanumComparator {
	/// <summary>
	/// Orders strings with digit runs compared as numbers, so "Level2" comes before "Level10".
	/// </summary>
	public class AlphanumComparator {
		public int Compare(string x, string y) {
			int i = 0, j = 0;
			while (i < x.Length && j < y.Length) {
				string a = NextChunk(x, ref i);
				string b = NextChunk(y, ref j);
				int result;
				if (char.IsDigit(a[0]) && char.IsDigit(b[0])) {
					a = a.TrimStart('0');
					b = b.TrimStart('0');
					result = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
				} else {
					result = string.CompareOrdinal(a, b);
				}
				if (result != 0) {
					return result;
				}
			}
			return (x.Length - i).CompareTo(y.Length - j);
		}

		/// <summary>
		/// The run of digits or of other chars that starts at index; index moves past it.
		/// </summary>
		private static string NextChunk(string s, ref int index) {
			int start = index;
			bool digits = char.IsDigit(s[index]);
			while (index < s.Length && char.IsDigit(s[index]) == digits) {
				index++;
			}
			return s.Substring(start, index - start);
		}
	}
}
