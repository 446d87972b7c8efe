/*
 * Forwards child iteration, unchanged, to GameObjectUtil.IterateChildren.
 */
using System;
using UnityEngine;

public static class Utils {
	/// <summary>
	/// Same as GameObjectUtil.IterateChildren.
	/// </summary>
	public static void IterateChildren(GameObject root, Action<GameObject> action, bool recursive) {
		GameObjectUtil.IterateChildren(root, action, recursive);
	}
}
