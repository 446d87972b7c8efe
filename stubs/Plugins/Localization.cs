// Stands in for NGUI's Localization: texts from the Resources file "Localization", one KEY=value a line.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	private static Dictionary<string, string> texts;

	/// <summary>
	/// Answers the key itself when the file has no text for it.
	/// </summary>
	public static string Localize(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			TextAsset asset = Resources.Load("Localization") as TextAsset;
			foreach (string line in asset.text.Split('\n'))
			{
				int split = line.IndexOf('=');
				if (split > 0)
				{
					texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
