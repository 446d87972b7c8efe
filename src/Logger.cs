using UnityEngine;

public static class Logger {
	public static void Log(object message) {
		Debug.Log(message);
	}

	public static void Error(string message) {
		Debug.LogError(message);
	}

	/// <summary>
	/// Logs the message as an error when the condition is false, and goes on.
	/// </summary>
	public static void Assert(bool condition, string message) {
		if (!condition) {
			Debug.LogError(message);
		}
	}
}
