using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {
	
	private static BackgroundMusicController instance;
	public static BackgroundMusicController Instance {
		get {
			if(instance == null)
				instance = new GameObject("BackgroundMusic").AddComponent<BackgroundMusicController>();
			return instance;
		}
	}
	
	private AudioSource source;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
		source = gameObject.AddComponent<AudioSource>();
		source.loop = true;
	}
	
	void Update () {
		source.mute = PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff;
	}
	
	public void Play (AudioClip clip) {
		Update();
		source.clip = clip;
		source.Play();
	}
}
