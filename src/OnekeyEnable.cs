/*
 * Pauses time and music while this object is enabled; on disable it plays m_321Anime, resumes the
 * music and schedules ResumeGame for 3 seconds later.
 */
using UnityEngine;

public class OnekeyEnable : MonoBehaviour {

	public GameObject m_321Anime;
	void OnEnable()
	{
		Time.timeScale = 0f;
		Singleton<MusicController>.Instance.PauseMusic();
	}
	void OnDisable()
	{
		EventManager.RaiseOnDestroy321();
		TutorialGameObject.Instance.CreatPrefab (m_321Anime);
		// Cancelling first stops repeated disables from stacking several ResumeGame calls.
		MyInvoke.Instance.CancelInvoke(ResumeGame);
		MyInvoke.Instance.Invoke(ResumeGame, 3f, true);
		Singleton<MusicController>.Instance.ResumeMusic();
		test.canshowshopT=false;
	}
	public void ResumeGame()
	{
		Singleton<GameFlowController>.Instance.Unpause();
	}
}
