/*
 * Holds the game state and meteor score, which the other controllers read and write through the
 * static _instance set in Awake. The title state is 0 by default, playing is 1 and end is 2.
 * Update handles keys: Escape on Android calls EasySDK.CallExit, A freezes scaled time and S
 * restores it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public int GameState = GAMESTATE_TITLE;
	public static int GAMESTATE_TITLE;	
	public static int GAMESTATE_PLAYING = 1;
	public static int GAMESTATE_END = 2;	
	
	public int Score;
	
	public Transform firstBG;
	
	public static GameManager _instance;
	
	void Awake () {
		_instance = this;
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
			if(Input.GetKeyUp(KeyCode.Escape))
				EasySDK.CallExit();

		if(Input.GetKey(KeyCode.A)) {
			Time.timeScale = 0;
		}
		if(Input.GetKey(KeyCode.S)) {
			Time.timeScale = 1;
		}
	}
}
