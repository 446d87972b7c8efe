using UnityEngine;

/// <summary>
/// Common base of the game's scene behaviours (CameraDrag, NodeController, CheckpointAware). They
/// use nothing beyond MonoBehaviour from it.
/// </summary>
public class SelriRixBehavior : MonoBehaviour
{
}
