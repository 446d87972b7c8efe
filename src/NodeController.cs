/*
 * Moves this object along a spline to a chosen TransformNode, with an optional vertical bob while
 * it walks. SelectNode asks the current node for the waypoints to the destination, builds the
 * spline with SetupMovementSpline, and starts it. Update then samples the spline each frame. When
 * the spline ends, Update either selects the node that was queued during the move or clears
 * m_currentNode. A null m_currentNode is the idle state that the loop and keep-walking options
 * react to.
 */
using UnityEngine;

public class NodeController : MonoBehaviour {

	public TransformNode			m_defaultNode;
	public TransformNode			m_startingPos;
	public float					m_movementSpeed;
	public float					m_walkBounceFrequency;
	public float					m_walkBounceMagnitude;
	public bool						m_loop;
	public bool						m_continueAfterLastNode;
	public bool						m_snapToStart;
	public bool						m_useRotationOfWaypoints = false;
	
	/// <summary>
	/// Holds the node the object is at or heading to. It becomes the destination as soon as a path
	/// starts, and is cleared once a finished move has nothing queued.
	/// </summary>
	TransformNode					m_currentNode;
	bool							m_movementInProgress;
	bool							m_movementAllowed = true;
	Spline							m_spline = new Spline();
	/// <summary>
	/// Holds only the latest request made while moving, because each new request overwrites it.
	/// </summary>
	TransformNode					m_queuedNode;

	bool							m_reachedFirstHalf = false;

	bool							m_collided = false;
	float							m_hitTimer;

	
	public void Start() {
		if( m_snapToStart && m_startingPos ) {
			transform.position = m_startingPos.transform.position;
			if( m_useRotationOfWaypoints ) {
				transform.rotation = m_startingPos.transform.rotation;
			}
		}
		if( m_defaultNode ) {
			SelectNode( m_defaultNode );
		}
	}
	
	// call this to define where the node controller is headed. the method calculates the path to the destination node
	public void SelectNode( TransformNode node ) {
		Logger.Log( "Selected mode " + gameObject.name + " / " + node.name );
		// if we're in the midst of movement, add this one to the queue for later selection
		if( !m_movementInProgress && m_currentNode != node ) {
			// deselect the other node
			if( m_currentNode ) { 
				m_currentNode.Deselect();
			}
			
			// The path is looked up from the node the object sits at; with none, it is the
			// destination's own way in.
			if( !m_currentNode ) {
				m_currentNode = node;
			}
			
			Transform[] nodes = null;
			TransformNode dest = node;
			bool hasMovementPath = m_currentNode.TryGetSplineNodes( dest, out nodes, 1 );
			if( hasMovementPath ) {
				Logger.Log( "set up movement spline " + node.name );
				// The spline starts from this object's live transform rather than from the current
				// node's position, so a move begun away from a node still starts where the object
				// stands.
				SetupMovementSpline( m_spline, transform, dest.transform, nodes, m_movementSpeed );

				Spline.RotationMode rotationMode;
				if( m_useRotationOfWaypoints ) {
					rotationMode = Spline.RotationMode.InterpolateToTarget;
				} else {
					rotationMode = Spline.RotationMode.LookAtTarget;
				}
				
				// The destination is stored before interpolation starts, so a repeat request for
				// the same node during the move fails both inequality checks and is ignored.
				m_currentNode = dest;
				
				m_movementInProgress = true;
				m_spline.StartInterpolation( rotationMode, Spline.WrapMode.Once );
			} else {
				Logger.Error( "The node '" + m_currentNode.gameObject.name + "' is not linked to node '" + node.gameObject.name + "'" );
			}
			
			// After a failed lookup this reselects the unchanged current node.
			m_currentNode.Select();
		} else if( m_movementInProgress && m_currentNode != node ) {
			m_queuedNode = node;
		}
	}
	
	// set up a spline using point-nodes
	public static void SetupSpline( Spline spline, Transform source, Transform dest, Transform[] nodes ) {
		spline.Reset();
		float totalDuration = 1f;
		// Key times are evenly spaced over a duration of 1. For example, with 3 waypoints the step
		// is 1 / ((3 - 1) + 2) = 0.25, giving source 0, waypoints 0.25, 0.5 and 0.75, and
		// destination 1.
		float durationStep = totalDuration / ((nodes != null ? nodes.Length - 1 : 0) + 2);
		spline.AddPoint( source.position, source.localRotation, 0.0f, new Vector2( 0.0f, 1.0f ), Spline.NodeOptions.None );
		for( int i = 0 ; i < nodes.Length ; i++ ) {
			spline.AddPoint( nodes[i].position, nodes[i].localRotation, durationStep * (i+1), new Vector2( 0.0f, 1.0f ), Spline.NodeOptions.None );
		}
		spline.AddPoint( dest.position, dest.localRotation, totalDuration, new Vector2( 0.0f, 1.0f ), Spline.NodeOptions.None );
	}
	
	public float SetupMovementSpline( Spline spline, Transform source, Transform dest, Transform[] nodes, float movementSpeed ) {
		Logger.Log("set up movement spline " + gameObject.name);

		spline.Reset();
		Vector2 tangent = new Vector2(0.0f, 1.0f);
		// start at the source
		spline.AddPoint( source.position, source.localRotation, 0.0f, tangent, Spline.NodeOptions.None );
		// set up control point based on speed
		Vector3 lastPosition = source.position;
		// Each key time is the running total of travel times, so points are spaced by distance and
		// speed rather than evenly.
		float currentDuration = 0.0f;
		for( int i = 0 ; i < nodes.Length ; i++ ) {
			float speedMultiplier = 1.0f;
			Spline.NodeOptions options = Spline.NodeOptions.None;
			ApplyOptins( nodes[i], out speedMultiplier, out options );
			// The multiplier comes from the point being reached, so it sets the speed of the
			// segment leading into that point. For example, at speed 2, a waypoint 4 units away
			// with multiplier 2 takes 4 / 4 = 1.
			float duration = DurationFromDistance( lastPosition, nodes[i].position, movementSpeed * speedMultiplier );
			spline.AddPoint( nodes[i].position, nodes[i].localRotation, currentDuration + duration, tangent, options );
			currentDuration += duration;
			lastPosition = nodes[i].position;
		}
		Spline.NodeOptions destOptions = Spline.NodeOptions.None;
		float destSpeedMultiplier = 1.0f;
		// The destination's own SplineNodeInfo sets the speed of the last segment. Continuing the
		// example, 6 more units at multiplier 1 takes 3, so the total is 4.
		ApplyOptins( dest, out destSpeedMultiplier, out destOptions );
		float totalDuration = currentDuration + DurationFromDistance( lastPosition, dest.position, movementSpeed * destSpeedMultiplier );
		spline.AddPoint( dest.position, dest.localRotation, totalDuration, tangent, destOptions );
		return totalDuration;
	}

	private void ApplyOptins( Transform node, out float speedMultiplier, out Spline.NodeOptions options ) {
		// Without a SplineNodeInfo the defaults stay: multiplier 1 and no options.
		SplineNodeInfo nodeInfo = node.gameObject.GetComponent<SplineNodeInfo>();
		speedMultiplier = 1.0f;
		options = Spline.NodeOptions.None;
		if( nodeInfo != null ) {
			speedMultiplier = nodeInfo.SpeedMultiplier;
			if( nodeInfo.InheritRotation ) {
				options |= Spline.NodeOptions.InheritRotation;
			}
		}
	}

	private float DurationFromDistance( Vector3 lastPosition, Vector3 currentPosition, float movementSpeed ) {
		Vector3 distanceVector = currentPosition - lastPosition;
		float distance = distanceVector.magnitude;
		// The result is in the same time units the spline is advanced by, which is Time.deltaTime
		// in Update.
		float duration = distance / movementSpeed;
		return duration;
	}

	public void AdbandonCurrentSpline() {
		// After this, Update finds no movement and a null node, so it takes the idle branch on the
		// next frame. The queued node is kept.
		m_currentNode = null;
		m_movementInProgress = false;
	}

	public bool MovementAllowed {
		get { return m_movementAllowed; }
		set { m_movementAllowed = value; }
	}
	
	void Update() {
		// This overwrites any value set through MovementAllowed on every frame.
		MovementAllowed = !m_collided;
		
		// motion/movement
		if( m_movementInProgress ) {
			if( m_movementAllowed ) {
				// Sample reports whether the spline is still running. While movement is disallowed
				// it is not advanced at all, so the move pauses in place.
				m_movementInProgress = m_spline.Sample( transform, Time.deltaTime );

				Vector3 pos = transform.localPosition;
				// The bob is added after Sample has placed the transform.
				pos.y += Mathf.Sin( Time.time * m_walkBounceFrequency ) * m_walkBounceMagnitude;
				transform.localPosition = pos;

				if( !m_movementInProgress ) {
					if( m_queuedNode != null ) {
						// m_movementInProgress is already false here, so SelectNode accepts the
						// queued node instead of queuing it again.
						SelectNode( m_queuedNode );
						m_queuedNode = null;
					} else {
						// Clearing the node makes the next frame take the idle branch below.
						m_currentNode = null;
					}
				}
			}
		} else if( m_currentNode == null ) {
			if( m_loop ) {
				// With looping on, the idle branch reselects the default node, which restarts the
				// path.
				SelectNode( m_defaultNode );
			}
			if( m_continueAfterLastNode ) {
				// move straight along along looking direction
				transform.position += transform.forward * m_movementSpeed * Time.deltaTime;
			}
		}
				
		// line of sight
		Debug.DrawLine( transform.position, transform.position + transform.forward * 2, Color.green );
	}

	void OnTriggerEnter( Collider other ) {

	}
	
	void ObjDestroyed() {
		// Clearing the flag lets the next Update allow movement again.
		m_collided = false;
	}
}
