/*
 * Row classes for the config tables and a reflection-based reader that fills them.
 * AddressToClasses writes each tab-separated cell into the public field named in the same header
 * column and converts it with the invariant culture. The three suffixed methods forward to it
 * unchanged.
 */
using UnityEngine;

public class PlayerStat
{
	public int level;
	/// <summary>
	/// String fields default to string.Empty, so an empty cell gives "" rather than null.
	/// </summary>
	public string name=string.Empty;
	public int Functionvalue;
	public string Currency=string.Empty;
	public int Price;
	public string Unlock=string.Empty;
	public string Grade=string.Empty;
	public int Strengthen;
	public int Gold;
	public int Zuanshi;
    public int Otherdata;
    public int id;
}
public class PlayerStat_ZiKu
{
    public uint Functionvalue;
    public int level;
}
public class PlayerStat_CommLevelSetting
{
	public string level_recover_max=string.Empty;
	public string strlength_accept_max=string.Empty;
	public string strlength_max=string.Empty;
    public string strlength_recover_count_max = string.Empty;
	public string strlength_recover_max=string.Empty;
	public string strlength_recover_speed=string.Empty;
	public string strlength_reward=string.Empty;
	public string arena_reward_mail_expired_time=string.Empty;
	public string arena_rank_reset_time=string.Empty;
}
public class PlayerStat_Goods
{
    public string goods_id = string.Empty;
	public string goods_price=string.Empty;
	public string goods_special=string.Empty;
	public string item_list=string.Empty;
	public string goods_sale=string.Empty;
}

/// <summary>
/// Reads a table from Resources: tab-separated text whose first line names the row class fields.
/// An empty cell leaves the field at its default.
/// </summary>
public class ReadFileTool
{
	public static T[] AddressToClasses<T>(string address) where T : new()
	{
		TextAsset table = Resources.Load(address) as TextAsset;
		// Splitting on both CR and LF with empty entries removed handles CRLF files and skips
		// blank lines; an asset that is missing or isn't text leaves table null and throws here.
		string[] lines = table.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		string[] names = lines[0].Split('\t');
		// One element per data line, so a file with only a header gives an empty array.
		T[] rows = new T[lines.Length - 1];
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split('\t');
			T row = new T();
			// A line with fewer cells leaves the remaining fields at their defaults, while one
			// with more cells than headers throws IndexOutOfRangeException.
			for (int j = 0; j < cells.Length; j++)
			{
				if (cells[j] != string.Empty)
				{
					// GetField is case-sensitive and finds only public fields; a header with no
					// matching field gives null, and the SetValue call then throws.
					System.Reflection.FieldInfo field = typeof(T).GetField(names[j]);
					// For example, "12" into an int field gives 12, and text that doesn't convert
					// throws FormatException.
					field.SetValue(row, System.Convert.ChangeType(cells[j], field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			rows[i - 1] = row;
		}
		return rows;
	}
	public static T[] AddressToClasses_ZiKu<T>(string address) where T : new()
	{
		return AddressToClasses<T>(address);
	}
	public static T[] AddressToClasses_CommSetting<T>(string address) where T : new()
	{
		return AddressToClasses<T>(address);
	}
	public static T[] AddressToClasses_Goods<T>(string address) where T : new()
	{
		return AddressToClasses<T>(address);
	}
}
