using UnityEngine;

// this class will command a boss when they get close enough to this thing.  pretty handy
public class ChaseBossCommand : MonoBehaviour {
	// the boss to control
	public ChaseBoss boss;
	
	// what state to change the boss's state to
	public ChaseBoss.State changeStateTo;
	
	// only execute once, perchance?
	private bool activated = false;
	
	void Update() {
		// if we haven't already done the command...
		if(!activated) {
			// check to see if we're at the proper location
			if(boss.transform.position.x > transform.position.x) {
				// yes?  then do the deed!
				activated = true;
				boss.SetState(changeStateTo);
			}
		}
	}
}
