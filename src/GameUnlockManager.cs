using UnityEngine;

/// <summary>
/// Unlocks the full game in the player's inventory.
/// </summary>
public class GameUnlockManager : Singleton<GameUnlockManager> {
	public void UnlockFullGame() {
		Singleton<InventoryManager>.Instance.UnlockFullGame();
	}
}
