using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path through timed points, Catmull-Rom between them. GetHermiteAtTime reads the position at a
/// time; Sample moves a transform along the path as time passes.
/// </summary>
public class Spline
{
	[System.Flags]
	public enum NodeOptions
	{
		None = 0,
		InheritRotation = 1
	}

	public enum RotationMode
	{
		NoRotation,
		LookAtTarget,
		InterpolateToTarget
	}

	/// <summary>
	/// Once: the path ends at its last point.
	/// </summary>
	public enum WrapMode
	{
		Once
	}

	private class Node
	{
		public Vector3 position;
		public Quaternion rotation;
		public float time;
		public Vector2 easeInOut;
		public NodeOptions options;
	}

	private List<Node> nodes = new List<Node>();
	private RotationMode rotationMode;
	private float currentTime;

	public void Reset()
	{
		nodes.Clear();
		currentTime = 0.0f;
	}

	/// <summary>
	/// Points come in time order. easeInOut maps the leg that starts here: (0, 1) runs it evenly.
	/// </summary>
	public void AddPoint( Vector3 position, Quaternion rotation, float time, Vector2 easeInOut, NodeOptions options )
	{
		Node node = new Node();
		node.position = position;
		node.rotation = rotation;
		node.time = time;
		node.easeInOut = easeInOut;
		node.options = options;
		nodes.Add( node );
	}

	public void StartInterpolation( RotationMode rotationMode, WrapMode wrapMode )
	{
		this.rotationMode = rotationMode;
		currentTime = 0.0f;
	}

	/// <summary>
	/// Advances by deltaTime and puts target there. A leg into an InheritRotation point turns the
	/// target towards that point's rotation whatever the mode. Returns false once the end is reached.
	/// </summary>
	public bool Sample( Transform target, float deltaTime )
	{
		currentTime += deltaTime;
		float endTime = nodes[nodes.Count - 1].time;
		float time = Mathf.Min( currentTime, endTime );
		Vector3 position = GetHermiteAtTime( time );
		int i = SegmentAt( time );
		Node next = nodes[Mathf.Min( i + 1, nodes.Count - 1 )];
		if( rotationMode == RotationMode.InterpolateToTarget || (next.options & NodeOptions.InheritRotation) != 0 ) {
			target.rotation = Quaternion.Slerp( nodes[i].rotation, next.rotation, SegmentParam( i, time ) );
		} else if( rotationMode == RotationMode.LookAtTarget && position != target.position ) {
			target.rotation = Quaternion.LookRotation( position - target.position );
		}
		target.position = position;
		return currentTime < endTime;
	}

	public Vector3 GetHermiteAtTime( float time )
	{
		int i = SegmentAt( time );
		if( i + 1 >= nodes.Count ) {
			return nodes[i].position;
		}
		// The points either side shape the leg; at the ends the end point stands in for them.
		Vector3 p0 = nodes[Mathf.Max( i - 1, 0 )].position;
		Vector3 p1 = nodes[i].position;
		Vector3 p2 = nodes[i + 1].position;
		Vector3 p3 = nodes[Mathf.Min( i + 2, nodes.Count - 1 )].position;
		float t = SegmentParam( i, time );
		float t2 = t * t;
		float t3 = t2 * t;
		return 0.5f * (2.0f * p1 + (p2 - p0) * t + (2.0f * p0 - 5.0f * p1 + 4.0f * p2 - p3) * t2 + (3.0f * p1 - p0 - 3.0f * p2 + p3) * t3);
	}

	// The last point whose time has come, or the first before any has.
	private int SegmentAt( float time )
	{
		int i = 0;
		while( i + 1 < nodes.Count && nodes[i + 1].time <= time ) {
			i++;
		}
		return i;
	}

	private float SegmentParam( int i, float time )
	{
		if( i + 1 >= nodes.Count ) {
			return 1.0f;
		}
		float span = nodes[i + 1].time - nodes[i].time;
		float t = span > 0.0f ? Mathf.Clamp01( (time - nodes[i].time) / span ) : 1.0f;
		return Mathf.Lerp( nodes[i].easeInOut.x, nodes[i].easeInOut.y, t );
	}
}
