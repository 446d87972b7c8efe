using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameObjectUtil {
	/// <summary>
	/// Calls action on root, then on its children; on all descendants when recursive.
	/// </summary>
	public static void IterateChildren(GameObject root, Action<GameObject> action, bool recursive) {
		action(root);
		foreach (Transform child in root.transform) {
			if (recursive) {
				IterateChildren(child.gameObject, action, true);
			} else {
				action(child.gameObject);
			}
		}
	}

	/// <summary>
	/// Depth first, root included; null when no transform has the name.
	/// </summary>
	public static Transform FindChildByNameRecursive(Transform root, string name) {
		if (root.name == name) {
			return root;
		}
		foreach (Transform child in root) {
			Transform found = FindChildByNameRecursive(child, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// The objects marked static that carry a renderer, for static batching.
	/// </summary>
	public static GameObject[] CollectStaticMeshes() {
		List<GameObject> meshes = new List<GameObject>();
		foreach (Renderer renderer in UnityEngine.Object.FindObjectsOfType(typeof(Renderer))) {
			if (renderer.gameObject.isStatic) {
				meshes.Add(renderer.gameObject);
			}
		}
		return meshes.ToArray();
	}

	/// <summary>
	/// GUI objects are laid out for an orthographic size of 1. Their camera is then set to half the
	/// screen height, one unit a pixel, so each child's place and size on x and y grow by that much.
	/// </summary>
	public static void ResizeGUIObjects(GameObject root) {
		float scale = Screen.height / 2.0f;
		foreach (Transform child in root.transform) {
			Vector3 position = child.localPosition;
			Vector3 size = child.localScale;
			child.localPosition = new Vector3(position.x * scale, position.y * scale, position.z);
			child.localScale = new Vector3(size.x * scale, size.y * scale, size.z);
		}
	}
}
