/*
 * Picks and plays the looping track for a level through an AudioMixer that Awake adds to this
 * object. LoadMusic stores the clip for a level name and StartMusic plays it. EndMusic fades out
 * only when the next level's clip differs, so a shared track keeps playing across levels. Victory
 * and failure sets first fade the loop out at the slower level-end speed. The musicEnabled flag
 * mirrors the inventory's music setting and gates both StartMusic and ResumeMusic.
 */
using UnityEngine;

public class MusicController : Singleton<MusicController> {
	public AudioClip menuMusic;
	public AudioClip storeMusic;
	public AudioClip bowlingMusic;
	public AudioClip world1Music;
    public AudioClip world2Music;
    public AudioClip world2Music2;
    public AudioClip world3Music;
    public AudioClip world3Music2;
    public AudioClip world4Music;
    public AudioClip world4Music2;
    public AudioClip bossMusic;
    public AudioClip warpMusic;
	
	public AudioSet victoryMusicSet;
	public AudioSet failureMusicSet;
    public AudioSet bowlingVictorySet;
	public AudioSet sRankVictorySet;
	public AudioSet knightmareVictorySet;

	public bool musicEnabled;
    
    public float normalFadeSpeed = 0.5f;
    public float levelEndFadeSpeed = 0.2f;
	
	private AudioMixer mixer;
	
	private AudioClip currentlyPlaying;
	
	public enum VictoryType {
		Normal,
		SRank,
        Bowling,
		Knightmare,
		Failure,
	}
	
	public enum MusicType {
		Menu,
		Store,
		World1,
		World2,
        World2Alt,
		World3,
		World3Alt,
        World4,
        World4Alt,
		Knightmare,
		Bowling,
		Warp,
	}
		
	public void EndMusic(string upcomingLevelName) {
		AudioClip upcomingMusic = GetMusicForLevel(upcomingLevelName);
		// Clips are compared, not level names, so two levels that map to the same clip do not
		// cause a fade.
		if(upcomingMusic != currentlyPlaying) {
            mixer.FadeSpeed = normalFadeSpeed;
			mixer.Stop(AudioMixer.PlayMode.Fade);
		}
	}
	
	public void LoadMusic(string level) {		
		AudioClip music = GetMusicForLevel(level);
		
		if(currentlyPlaying != music) {
			currentlyPlaying = music;
		}
	}
	
	public void StartMusic() {
		if(musicEnabled) {
            mixer.FadeSpeed = normalFadeSpeed;
			mixer.Resume();
			// This plays whichever clip LoadMusic stored last, so LoadMusic must run first to get
			// the right track.
			mixer.PlayLooping(currentlyPlaying, AudioMixer.PlayMode.Immediate);
		}
	}
	
	public void StopMusic() {
		mixer.Stop(AudioMixer.PlayMode.Fade);
	}
	
	public void PauseMusic() {
		mixer.Pause();
	}
	
	public void ResumeMusic() {
	if(musicEnabled) {
		mixer.Resume();
	}
	}
	
	public void PlayVictory(VictoryType victoryType) {
        // The fade speed is set before Stop so the loop fades at levelEndFadeSpeed. EndMusic and
        // StartMusic later set it back to normalFadeSpeed.
        mixer.FadeSpeed = levelEndFadeSpeed;
		mixer.Stop(AudioMixer.PlayMode.Fade);
		
		switch(victoryType) {
		case VictoryType.Normal:
			victoryMusicSet.Play();
			break;
		case VictoryType.SRank:
			sRankVictorySet.Play();
			break;
		case VictoryType.Bowling:
			bowlingVictorySet.Play();
			break;
		case VictoryType.Knightmare:
			knightmareVictorySet.Play();
			break;
		case VictoryType.Failure:
			failureMusicSet.Play();
			break;
		}
	}
	
	public void ToggleMusic() {
		InventoryManager inventoryManager = Singleton<InventoryManager>.Instance;
		bool oldMusicEnabled = musicEnabled;
		// This acts only on a change: off to on starts the music, on to off fades it out, and no
		// change does nothing.
		musicEnabled = inventoryManager.GetMusicOn();
		
		if(musicEnabled && !oldMusicEnabled) {
			StartMusic ();
		} else if(!musicEnabled && oldMusicEnabled) {
			StopMusic();
		}
	}
	
	void Awake() {
		mixer = gameObject.AddComponent<AudioMixer>();	
		InventoryManager inventoryManager = Singleton<InventoryManager>.Instance;
		musicEnabled = inventoryManager.GetMusicOn();
        mixer.FadeSpeed = normalFadeSpeed;
	}
	
	private AudioClip GetMusicForLevel(string level) {
		// The menu clip is the default. Gameplay and cutscene levels are resolved first, and the
		// store is checked only when a level is neither.
		AudioClip music = menuMusic;
		
		bool isGameplay = Singleton<GameProgression>.Instance.IsGameplayLevel(level);
		bool isCutscene = Singleton<GameProgression>.Instance.IsCutsceneLevel(level);
		
		if(isGameplay || isCutscene) {
			bool isBowling = Singleton<ObjectivesManager>.Instance.SelectedObjective == ObjectivesManager.ObjectiveType.Bowling;
			// Bowling music applies only to gameplay levels with the bowling objective selected. A
			// cutscene under that objective still gets its mapped track.
			if(isGameplay && isBowling) {
				music = bowlingMusic;
			} else {
				MusicType musicType = Singleton<MasterOfUnlocking>.Instance.GetMusic(level);
				// A MusicType with no case here (Menu, Store or Bowling) leaves the menu clip in
				// place.
				switch(musicType) {
				case MusicType.World1:
					music = world1Music;
					break;
				case MusicType.World2:
					music = world2Music;
					break;
                case MusicType.World2Alt:
                    music = world2Music2;
                    break;
				case MusicType.World3:
					music = world3Music;
					break;
				case MusicType.World3Alt:
                    music = world3Music2;
					break;
                case MusicType.World4:
                    music = world4Music;
                    break;
                case MusicType.World4Alt:
                    music = world4Music2;
                    break;
				case MusicType.Knightmare:
					music = bossMusic;
					break;
				case MusicType.Warp:
					music = warpMusic;
					break;
				}
			}
		} else if(Singleton<GameProgression>.Instance.IsStore(level)) {
			music = storeMusic;
		}
		
		return music;
	}
}
