using UnityEngine;

/// <summary>
/// A waypoint that NodeController walks to. splineNodes are the points its path passes on the way
/// in; links are the nodes it leads on to.
/// </summary>
public class TransformNode : MonoBehaviour {
	public Transform[] splineNodes;
	public TransformNode[] links;
	// Shown while this node is the selected destination.
	public GameObject selectedObject;

	public void Select() {
		if( selectedObject ) {
			selectedObject.SetActive( true );
		}
	}

	public void Deselect() {
		if( selectedObject ) {
			selectedObject.SetActive( false );
		}
	}

	/// <summary>
	/// Finds a way from here to dest through at most maxLinks links. For dest itself nodes are its
	/// splineNodes; through a link they are this node, then the way on from the link.
	/// </summary>
	public bool TryGetSplineNodes( TransformNode dest, out Transform[] nodes, int maxLinks ) {
		nodes = null;
		if( dest == this ) {
			nodes = splineNodes;
			return true;
		}
		if( maxLinks > 0 ) {
			foreach( TransformNode link in links ) {
				Transform[] rest;
				if( link != null && link.TryGetSplineNodes( dest, out rest, maxLinks - 1 ) ) {
					nodes = new Transform[rest.Length + 1];
					nodes[0] = transform;
					rest.CopyTo( nodes, 1 );
					return true;
				}
			}
		}
		return false;
	}
}
