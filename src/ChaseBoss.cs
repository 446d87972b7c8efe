using UnityEngine;

public class ChaseBoss : MonoBehaviour 
{
	public enum State
	{
		Chase,
		TelegraphAttack,
		Attack,
		Stunned,
	}
	
	public float chaseDistance; 	// how far the boss should chase you
	public float maxAcceleration;	// maximum speed the boss can close the gap to your x-location
	public float maxShutter;		// maximum distance the boss can shutter from chaseDistance
	public float shutterMultiplier;	// speed of shutter frequency
	public float attackSpeed;		// speed of attack
	public float attackEaseInTime;	// amount of time to take to ease into this attack
	public float attackWarningTime; // amount of time to telegraph the attack
	
	public Renderer mainRenderer;	// object to flash color during different states
	
	private GameObject player;		// reference to player object
	
	private float targetDistance;
	private float currentAttackSpeed;
	
	// State machine
	private State state;
	private float stateStartTime;
	
	// Used to change the state from an external script
	public void SetState(State targetState)
	{
		// Setting the current state again does not restart its timer.
		if ( state != targetState )
		{
			state = targetState;
			stateStartTime = Time.time;;
		}
	}
	
	void Start()
	{
		player = GameObject.FindWithTag("Player");
		
		targetDistance = chaseDistance;
		state = State.Chase;
		stateStartTime = Time.time;
	}
	
	// Chaser looks for player's x-location, then does one of three things: chase, telegraph attack, or attack
	void Update()
	{
		if (state == State.Chase)
		{
			StateChase();
			return;
		}
		else if ( state == State.TelegraphAttack )
		{
			StateTelegraphAttack();
			return;
		}
		else if ( state == State.Attack )
		{
			StateAttack();
			return;
		}
		else if ( state == State.Stunned )
		{
			StateStunned();
		}
	}
	
	void StateChase()
	{
		// Where player is relative to you
		float distanceToPlayer = transform.position.x - player.transform.position.x;
		
		// Accelerate to desired distance
		float posXRel = Mathf.MoveTowards(Mathf.Abs(distanceToPlayer), targetDistance, maxAcceleration * Time.deltaTime);
		
		// Move boss
		Vector3 currentPos = transform.position;
		// The boss is always placed to the left of the player, whichever side it was on.
		currentPos.x = player.transform.position.x - posXRel;
		transform.position = currentPos;
		
		// sine wave shuttering in and out
		float shutter = Mathf.Sin(Mathf.Sin(Time.time * shutterMultiplier));
		
		// Takes effect on the next frame's MoveTowards.
		targetDistance = chaseDistance + shutter * maxShutter;
	}
	
	void StateTelegraphAttack()
	{
		StateChase();
		// time since state was initialized
		float deltaTime = Time.time - stateStartTime;
		
		float colorCurveTime = deltaTime / attackWarningTime;
		
		// The flash speeds up with the square of progress. Example: halfway gives 12.5, the end
		// gives 50.
		float rand = (colorCurveTime * colorCurveTime) * 50.0f;
		// flash between red and white based on progression of state
		float flashPingPong = Mathf.Sin(rand);// ping-pong between -1 and 1, faster as the state progresses
		// Red stays at 1 while green and blue follow the sine, so the tint swings between red and
		// white.
		Color flashColor = new Color(1, flashPingPong, flashPingPong);
		
		mainRenderer.material.SetColor("_Color", flashColor);
		
		// attack if warning time is over
		if ( deltaTime > attackWarningTime )
		{
			// Reset to white first so no flash tint carries into the attack.
			mainRenderer.material.SetColor("_Color", Color.white);
			SetState(State.Attack);
		}
	}
	
	/// <summary>
	/// The attack no longer tracks the player and only moves toward +x. No state change happens
	/// here.
	/// </summary>
	void StateAttack()
	{
		Vector3 curPos = transform.position;
		
		// time since state was initialized
		float deltaTime = Time.time - stateStartTime;
		
		// ease in speed if beginning attack
		if ( deltaTime < attackEaseInTime )
		{	
			// Ramps from 0 up to attackSpeed over attackEaseInTime.
			currentAttackSpeed = Mathfx.Coserp(0.0f, 1.0f, deltaTime / attackEaseInTime) * attackSpeed;
		}
		else
		{
			currentAttackSpeed = attackSpeed;
		}	
		
		curPos.x += currentAttackSpeed * Time.deltaTime;
		transform.position = curPos;	
	}
	
	// Unused. Wanted the boss to come to a halt and be vulnerable for a period of time after receiving damage.
	void StateStunned()
	{
		
	}
}
