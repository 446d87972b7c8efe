using System;

/// <summary>
/// Tuning values that a remote config may override. Nothing here loads or sets one, so every
/// lookup answers its default and ConfigChangedEvent is not raised.
/// </summary>
public class ConfigManager : Singleton<ConfigManager> {
	public event Action ConfigChangedEvent;

	public int GetValue(string key, int defaultValue) {
		return defaultValue;
	}

	public float GetValue(string key, float defaultValue) {
		return defaultValue;
	}

	public string GetValue(string key, string defaultValue) {
		return defaultValue;
	}
}
