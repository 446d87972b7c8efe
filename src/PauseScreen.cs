/*
 * Runs the pause dialog. Setup fills in the objective, title and icon and hides restart during
 * tournaments. Accept turns button values into actions, in some cases closing through the base
 * class. CloseWithValue then resumes after a countdown, leaves the level, or restarts. Restart
 * answers are offset by 100 so CloseWithValue can tell them apart from the plain button values.
 */
using UnityEngine;

public class PauseScreen : UIDialogBox {

	public 	UILabel		objectiveLabel;
	public 	UILabel		titleLabel;
	public 	UISprite	objectiveIcon;

	public 	GameObject	restartButton;
	public	GameObject	m_321Anime;


	private bool tournamentActive;

	public void Setup( ObjectivesManager.ObjectiveType objective, string levelName, bool tournamentMode, bool foundHat ) {
		objectiveLabel.text = Singleton<ObjectivesManager>.Instance.GetObjectiveText( objective );
		titleLabel.text = Localization.Localize( levelName );
		// Passing unlocked as true makes objectives with state sprites show their "_on" variant.
		objectiveIcon.spriteName = Singleton<ObjectivesManager>.Instance.ObjectiveSpriteName( objective, true, true );
		tournamentActive = tournamentMode;
		if( tournamentActive ) {
			restartButton.SetActive(false);
		} else {
			restartButton.SetActive(true);      
		}
		Singleton<UISoundPlayer>.Instance.PlayPause();
	}

	public override void Accept( int value ) {
		GameFlowController gfc = Singleton<GameFlowController>.Instance;

		if( value == 0 ) {
				Singleton<UISoundPlayer>.Instance.PlayUnpause ();
				base.Accept ( value );
		} else if( value == 1 ) {
						if (Singleton<InventoryManager>.Instance.GetCheckpointsOn ()) {
								// With a zero count the dialog stays open and
								// test.intance.discustringFuhuocishu is called instead.
								if(TimeManager.intance.Fuhuocishu == 0){
										test.intance.discustringFuhuocishu();
										return;
								}
				Singleton<UIManager>.Instance.ShowDialog( "PauseRestartDialog", "PauseRestartChapter", "PauseRestartCheckpoint", null,
				                                         delegate(int passedValue) {
						// Adding 100 sends the restart choice to the value >= 100 branch of
						// CloseWithValue. For example, answer 0 becomes 100, a restart from the
						// start.
						base.Accept( passedValue + 100 );
				});
						} else {
								Singleton<GameProgression>.Instance.ResetLevel( false );
								base.Accept(value);
						}
		} else if( value == 2 ) {
				base.Accept( value );
		} else if( value == 3 ) {
						// Values 3 to 5 each start a purchase with fixed arguments and leave the
						// dialog open.
						AndroidAPP.intance.BuyThings_new(11,1,2,true);
		} else if( value == 4 ){
			AndroidAPP.intance.BuyThings_new(12,1,4,true);
		} else if( value == 5 ){
			AndroidAPP.intance.BuyThings_new(13,1,6,true);
		}
	}
	public void ResumeGame() {
		Singleton<GameFlowController>.Instance.Unpause ();
	}
	
	// overrides
	protected override void CloseWithValue( int value ) {
		if( value == 0 ) {
			EventManager.RaiseOnDestroy321();
			TutorialGameObject.Instance.CreatPrefab(m_321Anime);
			// Cancelling first ensures only one delayed ResumeGame is pending, three seconds after
			// the countdown starts.
			MyInvoke.Instance.CancelInvoke(new CallBack(ResumeGame));
			MyInvoke.Instance.Invoke(new CallBack(ResumeGame), 3f, true);
		} else if( value == 2 ) {
			if( tournamentActive ) {
				Singleton<TournamentManager>.Instance.QuitTournament();
			} else {
				Singleton<GameProgression>.Instance.GoToLevelSelect();
			}
		} else if( value >= 100 ) {
			// Decrements Fuhuocishu normally, or Xiezhucishu while haoyouxiezhuT is set, and
			// clears haoyouxiezhuT once Xiezhucishu reaches zero.
			if (!test.intance.haoyouxiezhuT) {
				TimeManager.intance.Fuhuocishu--;
				BarStation.instance.FHtipsobj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "X"+TimeManager.intance.Fuhuocishu;
			} else {
				TimeManager.intance.Xiezhucishu--;      
				BarStation.instance.FHtipsobj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "X"+TimeManager.intance.Xiezhucishu;      
				if (TimeManager.intance.Xiezhucishu == 0) {      
					test.intance.haoyouxiezhuT = false;      
				}      
			}
			Debug.Log("+++++++++++++++++++++++++++++++++++++++++++++++++reset2 重新开始恢复");      
			GameFlowController gfc = Singleton<GameFlowController>.Instance;
			// 100 restarts from the start, and any other value, such as 101, restarts through
			// TriggerRestart.
			if (value == 100) {
				gfc.TriggerRestartFromStart();
				test.intance.haoyouxiezhuT = false;
			}
			else 
				gfc.TriggerRestart();
		}
	}
}
