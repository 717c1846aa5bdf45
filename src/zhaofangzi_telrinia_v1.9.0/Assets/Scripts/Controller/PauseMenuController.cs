/*
 * Handles the pause menu that PlayerController's pause button opens. Continue clears isPause,
 * restores time scale 1 and sets the state back to playing. Return reloads scene 1 on the title
 * screen.
 */
using UnityEngine;

public class PauseMenuController : MonoBehaviour {
	
	public tk2dUIItem continueButton;
	public tk2dUIItem returnButton;
	
	public AudioClip enterClip;

	void OnEnable () {
		continueButton.OnClick += ContinueButtonClick;
		returnButton.OnClick += returnButtonClick;
	}
	
	void OnDisable () {
		continueButton.OnClick -=ContinueButtonClick;
		returnButton.OnClick -=returnButtonClick;
	}
	
	void ContinueButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		PlayerController.isPause = false;
		Time.timeScale = 1;
		this.gameObject.SetActive(false);
		GameManager._instance.GameState =GameManager.GAMESTATE_PLAYING;
		PlayerController.isPause = false;
	}
	
	void returnButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		PlayerController.isPause = false;
		Debug.Log("return ......");
		this.gameObject.SetActive(false);
		Application.LoadLevel(1);
		// Setting number to 1 makes TitleMenuController show the title screen instead of the help
		// screen.
		TitleMenuController.number = 1;
		BgController.bgMoveSpeed = 4f;
		// Time.timeScale is global, so this undoes the pause's zero for the reloaded scene.
		Time.timeScale = 1;
		GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
	}
}
