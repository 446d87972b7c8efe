using UnityEngine;

/// <summary>
/// Base of the game's managers. Instance finds the object of T in the scene, or makes one named
/// after T; AddComponent runs its Awake at once. A made one belongs to no scene, so it is kept
/// across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					instance = go.AddComponent<T>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Never creates one.
	/// </summary>
	public static bool Exists {
		get { return instance != null || FindObjectOfType(typeof(T)) != null; }
	}
}
