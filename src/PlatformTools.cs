/*
 * Holds platform services behind one lazily created instance. Its virtual methods mostly do
 * nothing or return fixed defaults, such as locale "en", not signed in, and zero points. Only a
 * few members do real work: OpenURL, lighting setup, static batching after load, and the
 * screen-size check. The Instance getter always constructs a PlatformTools itself.
 */
using UnityEngine;

public class PlatformTools {

	/// <summary>
	/// These are category and action names for tracking events.
	/// </summary>
	public const string		TRACKING_CATEGORY_LEVELS		= "Levels";
	public const string		TRACKING_ACTION_COMPLETED		= "Completed";
	public const string		TRACKING_ACTION_DIED			= "Death";
	public const string		TRACKING_ACTION_HITTYPE			= "HitType";
	public const string		TRACKING_CATEGORY_DEVICES		= "Devices";
	public const string		TRACKING_ACTION_CHECKIN			= "Checkin";
	public const string		TRACKING_CATEGORY_ACHIEVEMENTS	= "Achievements";

	public enum LightingQuality {
		Simple = 0,
		Normal = 1
	}

	private static volatile PlatformTools	_instance;
	private static object					_lock = new object();

	public static PlatformTools Instance {
		get {
			if( _instance == null ) {
				// The second null check inside the lock stops two threads that both passed the
				// first check from each creating an instance.
				lock( _lock ) {
					if( _instance == null ) {
						Logger.Log( "Created PlatformTools." );
						_instance = new PlatformTools();
					}
				}
			}
			return _instance;
		}
	}

	public virtual bool ShowOnScreenButtons() {
		return true;
	}

	public virtual void QuitGame() {
	}

	public virtual void StartupComplete() {
	}

	public virtual string GetLocale() {
		return "en";
	}

	public virtual string GetUserID() {
		return "1000000000000000001";
	}

	public virtual void SaveUserID( string id ) {
	}

	public virtual string GetPlayerID() {
		return null;
	}

	public virtual void SignIn( bool forceUI ) {
	}

	public virtual void SignOut() {
	}

	public virtual bool GetSignedIn() {
		return false;
	}

	public virtual void SubmitLeaderboardScore( int score, string leaderboardID ) {
	}

	public virtual void ShowLeaderboard( string leaderboardID ) {
	}

	public virtual void SetAchievementProgress( string name, float progress, bool silent ) {
	}

	public virtual void ShowAchievements() {
	}

	public virtual void OpenExternalAppLink( string app ) {
	}

	public virtual void OpenURL( string url ) {
		Application.OpenURL( url );
	}

	public virtual void GoToAppStore() {
	}

	public virtual void TwitterSendTweet( string tweet, string imagePath ) {
	}

	public virtual void FacebookSendMessage( string message, string imagePath ) {
	}

	public virtual void TwitterFollow() {
	}

	public virtual void GooglePlus1() {
	}

	public virtual void FacebookLike() {
	}

	public virtual void RefreshEarnedPoints() {
	}

	public virtual int GetEarnedPoints() {
		return 0;
	}

	public virtual void ClearEarnedPoints() {
	}

	public virtual void ShowFreeOffers() {
	}

	public virtual void TestGoalReached( string goalName ) {
	}

	public virtual void ShowPlatform() {
	}

	public virtual void SetLightingQuality( LightingQuality quality ) {
		// Only Normal changes anything, setting every light to Auto render mode. Simple leaves
		// lights as they are.
		if( quality == LightingQuality.Normal ) {
			Light[] lights = Object.FindObjectsOfType( typeof(Light) ) as Light[];
			for( int i = 0 ; i < lights.Length ; i++ ) {
				lights[i].renderMode = LightRenderMode.Auto;
			}
		}
	}

	public virtual void PostLoadOptimize() {
		// This goes through Instance rather than this, so Instance's lighting method is the one
		// used.
		Instance.SetLightingQuality( LightingQuality.Normal );
		GameObject[] staticMeshes = GameObjectUtil.CollectStaticMeshes();
		// With no static meshes, nothing is created or combined.
		if( staticMeshes.Length > 0 ) {
			GameObject staticRoot = new GameObject( "staticRoot" );
			GameObject levelRoot = GameObject.FindWithTag( "LevelRoot" );
			if( levelRoot ) {
				staticRoot.transform.parent = levelRoot.transform;
				// The root's local transform is reset under LevelRoot, then its world position is
				// set to zero before the meshes are reparented and batched.
				staticRoot.transform.localPosition = Vector3.zero;
				staticRoot.transform.localRotation = Quaternion.identity;
				staticRoot.transform.localScale = Vector3.one;
			}
			staticRoot.transform.position = Vector3.zero;
			for( int i = 0 ; i < staticMeshes.Length ; i++ ) {
				staticMeshes[i].transform.parent = staticRoot.transform;
			}
			StaticBatchingUtility.Combine( staticRoot );
		}
	}

	public virtual bool IsLargeScreen() {
		float dpi = Screen.dpi;
		bool isLarge = false;
		// An unknown dpi of 0 reports a small screen.
		if( dpi > 0.0f ) {
			float diagonalPixels = Mathf.Sqrt( (float)(Screen.width * Screen.width + Screen.height * Screen.height) );
			float diagonalInches = diagonalPixels / dpi;
			// For example, 1920x1080 at 320 dpi has a diagonal of about 2203 px, which is about
			// 6.9 in, so it counts as large.
			isLarge = diagonalInches > 6.0f;
		}
		return isLarge;
	}

	public virtual bool IsTV() {
		return false;
	}
}
