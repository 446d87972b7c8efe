/// <summary>
/// Physics layers that the scenes put colliders on.
/// </summary>
public static class Constants {
	public enum Layers {
		SolidToPlayer = 8,
		SolidToPlayerOnly = 9,
		SolidToPlayerTriggerTouch = 10
	}

	public static int MakeLayerMask(params Layers[] layers) {
		int mask = 0;
		foreach (Layers layer in layers) {
			mask |= 1 << (int)layer;
		}
		return mask;
	}
}
