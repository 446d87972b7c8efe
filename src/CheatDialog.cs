using UnityEngine;

// this little guy tells the player they cheated, and that's it.
public class CheatDialog : UIDialogBox {
	public GameObject[] strikethroughs;
	
	public UILabel payoutAmount;
	
	public AudioSet payoutAudio;
	
	public AudioSet unlockAudio;
	
	public AudioSet strikethroughAudio;
	
	private int payout;
	
	void Start() {
		// turn off all the strik lines
		for(int i = 0; i < strikethroughs.Length; i++) {
			strikethroughs[i].SetActive(false);	
		}
		
		// start off at 0
		payoutAmount.text = "0";
	}
	
	/// <summary>
	/// 0 closes through the base class. 1 pays out. Any other value does nothing.
	/// </summary>
	public override void Accept(int value) {
		if(value == 0) {
			// just accept, don't do anything
			base.Accept(value);
		} else if(value == 1) {
			// As the giant "0" pixel chipmunk stated so plainly, "FIRST we do something else"
			if(payout == 0) {
				// give them the entire game, we're in TROUBLE now
				// Unlock the entire game.
				Singleton<GameUnlockManager>.Instance.UnlockFullGame();
				
				// play the unlock sound
				unlockAudio.Play();
				
				// also give cash!
				payout = 1000;
				payoutAmount.text = payout.ToString();
			} else {
				// give more money forrealsies
				payout += 100;
				payoutAmount.text = payout.ToString();
				// play an enticing *ching* sound
				payoutAudio.Play();
						
				// crossout setting
				if(payout > 10000 && !strikethroughs[2].activeInHierarchy) {
					strikethroughAudio.Play();
					strikethroughs[2].SetActive(true);
				} else if(payout > 5000 && !strikethroughs[1].activeInHierarchy) {
					strikethroughAudio.Play();
					strikethroughs[1].SetActive(true);	
				} else if(payout > 1000 && !strikethroughs[0].activeInHierarchy) {
					strikethroughAudio.Play();
					strikethroughs[0].SetActive(true);				
				}
			}
		}
	}
}
