using UnityEngine;

public class EffectMusicController : MonoBehaviour {
	
	private static EffectMusicController instance;
	public static EffectMusicController Instance {
		get {
			if(instance == null)
				instance = new GameObject("EffectMusic").AddComponent<EffectMusicController>();
			return instance;
		}
	}
	
	private AudioSource source;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
		source = gameObject.AddComponent<AudioSource>();
	}
	
	public void Play (AudioClip clip) {
		if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
			source.PlayOneShot(clip);
	}
}
