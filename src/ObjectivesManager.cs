/*
 * Counts and describes level objectives. It reads each level's objective names from
 * MasterOfUnlocking and parses them into ObjectiveType, then asks InventoryManager whether each
 * one is complete. UpdateStatistics caches the totals across all levels, and they are only
 * refreshed when it is called again. Other methods map an objective to a sprite name, a localized
 * description, or a number that identifies the selected objective.
 */
using UnityEngine;

public class ObjectivesManager : Singleton<ObjectivesManager> {
	/// <summary>
	/// Objective names from MasterOfUnlocking are parsed against these member names without regard
	/// to case.
	/// </summary>
	public enum 	ObjectiveType
	{
		Coins = 0,
		RedCoins = 1,
		Bowling = 2,
		DeathCoins = 3,
		Fairy = 4,
		Rain = 5,
		Pacifist = 6,
		Roll = 7,
		CompleteLevel = 8,
		GotSecret = 9,
		Boss = 10,
		Tournament = 11
	}

	int 			totalNumberCompleted;
	int				totalNumber;
	
	ObjectiveType	selectedObjective = ObjectiveType.CompleteLevel;
	private int m_SelectedObjectiveNum = 1;
	
	public ObjectiveType SelectedObjective {
		get { 
			return selectedObjective;
		}
		set {
			Logger.Log( "setting objective to " + value );
			// The value's enum name is copied to test.intance.Teshuguanqia before it is stored
			// here.
			test.intance.Teshuguanqia = value.ToString();
			selectedObjective = value;
		}
	}

	public int SelectedObjectiveNum{
		get{
			// This numbering differs from the enum values. For example, RedCoins (enum 1) gives 2
			// and Coins (enum 0) gives 11. Roll has no branch and gives 99.
			if (selectedObjective == ObjectiveType.CompleteLevel) {
				return 1;
			}
			else if(selectedObjective == ObjectiveType.RedCoins){
				return 2;
			}
			else if(selectedObjective == ObjectiveType.Bowling){
				return 3;
			}
			else if(selectedObjective == ObjectiveType.Rain){
				return 4;
			}
			else if(selectedObjective == ObjectiveType.Fairy){
				return 5;
			}
			else if(selectedObjective == ObjectiveType.Pacifist){
				return 6;
			}
			else if(selectedObjective == ObjectiveType.DeathCoins){
				return 7;
			}
			else if(selectedObjective == ObjectiveType.Tournament){
				return 8;
			}
			else if(selectedObjective == ObjectiveType.Boss){
				return 9;
			}
			else if(selectedObjective == ObjectiveType.GotSecret){
				return 10;
			}
			else if(selectedObjective == ObjectiveType.Coins){
				return 11;
			}
			else{
				return 99;
			}
		}
	}

	void Start() {
		UpdateStatistics();
	}
	
	public int ObjectivesCount { get { return totalNumber; } }
	public int ObjectivesComplete { get { return totalNumberCompleted; } }

	public void UpdateStatistics() {
		// Both totals are rebuilt from zero on each call, so repeated calls do not double count.
		totalNumberCompleted = 0;
		totalNumber = 0;
		
		string[] levelNames = Singleton<MasterOfUnlocking>.Instance.GetAllLevelNames();
		
		for( int i = 0 ; i < levelNames.Length ; i++ ) {
			// A level with no listed objectives returns null and adds nothing. For example, two
			// levels with three objectives each, four of them done, give totalNumber 6 and
			// totalNumberCompleted 4.
			ObjectiveType[] objectives = GetObjectivesForLevel( levelNames[i] );
			if( objectives != null ) {
				for( int j = 0 ; j < objectives.Length ; j++ ) {
					if( Singleton<ObjectivesManager>.Instance.IsObjectiveCompleted(levelNames[i], objectives[j]) ) {
						totalNumberCompleted++;
					}
					totalNumber++;
				}
			}
		}
	}
	
	public string ObjectiveSpriteName( ObjectiveType objective, bool unlocked, bool completed ) {
		// Types that reach the default case log an error and return "crestGrade" with no suffix.
		string spriteName = "crestGrade";
		bool useState = false;
		
		switch( objective )
		{
			case ObjectiveType.CompleteLevel:
			case ObjectiveType.Coins:
			case ObjectiveType.Tournament:
				spriteName = "crestGrade";
				useState = false;
				break;
			
			case ObjectiveType.RedCoins:
				spriteName = "crest_diamond";
				useState = true;
				break;
			
			case ObjectiveType.Bowling:
				spriteName = "crest_bowling";
				useState = true;
				break;
			
			case ObjectiveType.DeathCoins:
				spriteName = "crest_deathCoin";
				useState = true;
				break;
			
			case ObjectiveType.Fairy:
				spriteName = "crest_net";
				useState = true;
				break;
			
			case ObjectiveType.Rain:
				spriteName = "crest_umbrella";
				useState = true;
				break;
			
			case ObjectiveType.Pacifist:
				spriteName = "crest_peace";
				useState = true;
				break;
			
			default:
				Logger.Error( "Invalid objective type (" + objective + ") passed to ObjectiveSpriteName()!" );
				break;
		}
		
		string theReturn = spriteName;
		
		// Only the unlocked flag chooses the suffix. For example, Rain unlocked gives
		// "crest_umbrella_on" and Rain locked gives "crest_umbrella_off".
		if( useState ) {
			if( unlocked ) {
				theReturn = spriteName + "_on";
			} else {
				theReturn = spriteName + "_off";
			}
		}
		
		return theReturn;
	}
	
	public bool IsObjectiveCompleted( string levelName, ObjectiveType objective ) {
		return Singleton<InventoryManager>.Instance.GetLevelObjectiveComplete( levelName, objective );
	}
	
	public int GetNumberObjectivesCompleteForLevel( string levelName ) {
		int objectivesCompleted = 0;
		ObjectiveType[] objectives = GetObjectivesForLevel( levelName );
		// The null check in the loop condition makes a level without objectives return 0.
		for( int j = 0 ; objectives != null && j < objectives.Length ; j++ ) {
			if( IsObjectiveCompleted( levelName, objectives[j] ) ) {
				objectivesCompleted++;
			}
		}
		return objectivesCompleted;
	}
	
	public int GetNumberObjectivesForLevel( string levelName ) {
		int numberObjectives = 0;
		ObjectiveType[] objectives = GetObjectivesForLevel( levelName );
		if( objectives != null ) {
			numberObjectives = objectives.Length;
		}
		return numberObjectives;
	}
	
	public ObjectiveType[] GetObjectivesForLevel( string levelName ) {
		string[] objectiveNames = Singleton<MasterOfUnlocking>.Instance.GetObjectives( levelName );
		ObjectiveType[] objectives = null;
		// Returns null, not an empty array, when the level lists no objectives, so callers must
		// test for null.
		if( objectiveNames != null && objectiveNames.Length > 0 ) {
			objectives = new ObjectiveType[objectiveNames.Length];
			for( int j = 0 ; j < objectiveNames.Length ; j++ ) {
				// Enum.Parse throws if a listed name matches no ObjectiveType member.
				objectives[j] = (ObjectiveType)System.Enum.Parse( typeof(ObjectiveType), objectiveNames[j], true );
			}
		}
		return objectives;
	}
	
	public string GetObjectiveText( ObjectiveType type ) {
		string theReturn = string.Empty;
		switch( type ) {
			case ObjectiveType.CompleteLevel:
				theReturn = Localization.Localize( "ObjectiveCompleteLevel" );
				break;
			
			case ObjectiveType.Bowling:
				theReturn = Localization.Localize( "ObjectiveBowling" );
				break;
			
			case ObjectiveType.Coins:
				theReturn = Localization.Localize( "ObjectiveCoins" );
				break;
			
			case ObjectiveType.DeathCoins:
				theReturn = Localization.Localize( "ObjectiveDeathCoins" );
				break;
			
			case ObjectiveType.Fairy:
				theReturn = Localization.Localize( "ObjectiveFairy" );
				break;
			
			case ObjectiveType.Pacifist:
				theReturn = Localization.Localize( "ObjectivePacifist" );
				break;
			
			case ObjectiveType.Rain:
				theReturn = Localization.Localize( "ObjectiveRain" );
				break;
			
			case ObjectiveType.RedCoins:
				theReturn = Localization.Localize( "ObjectiveRedCoins" );
				break;
			
			case ObjectiveType.Roll:
				theReturn = Localization.Localize( "ObjectiveRoll" );
				break;
			
			case ObjectiveType.Boss:
				theReturn = Localization.Localize( "ObjectiveBoss" );
				break;
			
			case ObjectiveType.Tournament:
				theReturn = Localization.Localize( "ObjectiveTournament" );
				break;
			// A type without a case, such as GotSecret, yields an empty string.
			default:
				break;
		}	
		return theReturn;
	}

	public int CountTotalCompletedObjectivesByType( ObjectiveType type )
	{
		string[] levelNames = Singleton<MasterOfUnlocking>.Instance.GetAllLevelNames();
		int total = 0;
		// Every level is checked, including levels whose objective list does not contain this
		// type.
		for( int i = 0 ; i < levelNames.Length ; i++ ) {
			if( IsObjectiveCompleted( levelNames[i], type ) ) {
				total++;
			}
		}
		return total;
	}
}
