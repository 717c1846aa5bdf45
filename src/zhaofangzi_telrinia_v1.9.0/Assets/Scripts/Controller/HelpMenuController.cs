/*
 * Runs the help screen and starts the in-game music. Its enter button plays a click, hides this
 * screen, shows the main menu and sets the game state to playing, which lets player input and
 * meteor spawning run.
 */
using UnityEngine;

public class HelpMenuController : MonoBehaviour {
	
	public tk2dUIItem help_enterGame;
	
	public GameObject mainMenu;
	
	public AudioClip enterClip;
	public AudioClip inGameClip;
	
	void Start () {
		BackgroundMusicController.Instance.Play(inGameClip);
	}
	
	void OnEnable () {
		help_enterGame.OnClick += Help_enterGameClick;
	}
	
	void OnDisable () {
		help_enterGame.OnClick -= Help_enterGameClick;
	}
	
	void Help_enterGameClick () {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("help enter Game  111111111111.........");
		this.gameObject.SetActive(false);
		mainMenu.gameObject.SetActive(true);
		GameManager._instance.GameState = GameManager.GAMESTATE_PLAYING;
	}
}
