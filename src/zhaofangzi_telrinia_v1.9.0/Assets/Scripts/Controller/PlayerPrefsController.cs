using UnityEngine;

public class PlayerPrefsController {
	
	public static PlayerPrefsController Instance = new PlayerPrefsController();
	
	public AudioState soundEffectState = (AudioState)PlayerPrefs.GetInt("soundEffectState");
	public AudioState bgMusicState = (AudioState)PlayerPrefs.GetInt("bgMusicState");
	
	public void ChangeSoundEffectState () {
		soundEffectState = Flip(soundEffectState);
		PlayerPrefs.SetInt("soundEffectState", (int)soundEffectState);
	}
	
	public void ChangeBgMusicState () {
		bgMusicState = Flip(bgMusicState);
		PlayerPrefs.SetInt("bgMusicState", (int)bgMusicState);
	}
	
	AudioState Flip (AudioState state) {
		return state == AudioState.turnOn ? AudioState.turnOff : AudioState.turnOn;
	}
}
