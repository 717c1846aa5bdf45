/*
 * Runs the title screen. The static number decides, on each enable, whether the title shows
 * (number is 1) or hands straight over to the help screen; the counter then goes up. Menus that
 * return to the title set it back to 1. The buttons start the game through the help screen, open
 * and close a help overlay, share or send feedback through EasySDK, and toggle sound.
 */
using UnityEngine;

public class TitleMenuController : MonoBehaviour {
	
	public GameObject HelpMenu;
	public GameObject mainMenu;
	
	public tk2dUIItem feedbackButton;
	public tk2dUIItem helpButton;
	public tk2dUIItem help;
	public tk2dUIItem shareButton;
	public tk2dUIItem soundButton;
	public tk2dUIItem startButton;
	
	public tk2dSlicedSprite musicSprite;
	
	public AudioClip enterClip;
	public AudioClip titleClip;
	
	public static int number = 1;
	
	void Awake () {
		// Makes the sound icon match the stored sound-effect state before the screen is shown.
		ShowSoundEffectButton();
	}
	
	void Start () {
		BackgroundMusicController.Instance.Play(titleClip);
	}
	
	void OnEnable() {
		if(number == 1) {
			this.gameObject.SetActive(true);
		}
		else {
			this.gameObject.SetActive(false);
			HelpMenu.gameObject.SetActive(true);
		}
		number++;
		
		feedbackButton.OnClick += FeedBackButtonClick;
		helpButton.OnClick += HelpButtonClick;
		help.OnClick += HelpClick;
		shareButton.OnClick += ShareButtonClick;
		soundButton.OnClick += SoundButtionClick;
		startButton.OnClick += StartButtonClick;
	}
	
	void OnDisable () {
		feedbackButton.OnClick -= FeedBackButtonClick;
		helpButton.OnClick -= HelpButtonClick;
		help.OnClick -= HelpClick;
		shareButton.OnClick -= ShareButtonClick;
		soundButton.OnClick -= SoundButtionClick;
		startButton.OnClick -= StartButtonClick;
	}
	
	void FeedBackButtonClick() {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("feedback.........");
		EasySDK.CallFeedBack();
	}
	
	void HelpButtonClick() {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("help.........");
		this.help.gameObject.SetActive(true);
	}
	
	void HelpClick() {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("help 111111111111.........");
		this.help.gameObject.SetActive(false);
	}
	
	void ShareButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("share.........");
		EasySDK.CallShare("“万恶”的情侣敢在大白天秀恩爱，搞得天怒人怨，看我不砸死他们！哼。。。。");
	}
	
	/// <summary>
	/// Toggles both the sound-effect and background-music states together, then refreshes the icon,
	/// which follows the sound-effect state only.
	/// </summary>
	void SoundButtionClick() {
		Debug.Log("speak.....");
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		PlayerPrefsController.Instance.ChangeBgMusicState();
		ShowSoundEffectButton();
	}
	
	void StartButtonClick() {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("start.........");
		this.gameObject.SetActive(false);
		HelpMenu.gameObject.SetActive(true);
	}
	
	void SuishenwanButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("suishenwan.........");
	}
	
	void WorldRankingButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("world ranking.........");
	}
	
	/// <summary>
	/// title_2 is shown when sound effects are on and title_4 otherwise.
	/// </summary>
	void ShowSoundEffectButton () {
		if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn) {
			musicSprite.spriteId = musicSprite.GetSpriteIdByName("title_2");
		}
		else {
			musicSprite.spriteId = musicSprite.GetSpriteIdByName("title_4");
		}
	}
}
