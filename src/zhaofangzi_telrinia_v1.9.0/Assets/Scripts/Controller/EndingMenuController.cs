/*
 * Runs the end-of-round screen. PlayerController calls ShowTopScore through the static _instance
 * after the player dies. ShowTopScore merges the round's score into the three best scores in
 * PlayerPrefs, shows them, and starts the new-record effects when the top score is matched or
 * beaten. The buttons either reload scene 1 or share the score through EasySDK.
 */
using UnityEngine;
using System.Collections;

public class EndingMenuController : MonoBehaviour {
	
	public tk2dUIItem resumeButton;
	public tk2dUIItem returnTitleButton;
	public tk2dUIItem recommendButton;
	
	public tk2dTextMesh[] text;
	public tk2dSprite newRecod;
	
	public GameObject emitterObject;
	public GameObject emitter1;
	public GameObject emitter2;
	
	private int currentScore;
	
	private int[] score = new int[4];
	public static int Top1Score;
	private int Top2Score;
	private int Top3Score;

	public AudioClip enterClip;
	public AudioClip resultClip;

	public static EndingMenuController _instance;
	/// <summary>
	/// Sets the static handle that PlayerController uses to reach this menu once it has been
	/// activated.
	/// </summary>
	void Awake () {
		_instance = this;
	}
	
	// Use this for initialization
	void Start () {
		BackgroundMusicController.Instance.Play(resultClip);
		for (int i = 0;i < score.Length; i++) {
			score[i] = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable () {
		resumeButton.OnClick += ResumeButtonClick;
		returnTitleButton.OnClick += ReturnTitleButtonClick;
		recommendButton.OnClick += RecommendButtonClick;
	}
	
	void OnDisable () {
		resumeButton.OnClick -= ResumeButtonClick;
		returnTitleButton.OnClick -= ReturnTitleButtonClick;
		recommendButton.OnClick -= RecommendButtonClick;
	}
	
	/// <summary>
	/// Unlike the title button, this leaves TitleMenuController.number as it is, so after the
	/// reload the title screen can go straight to the help screen.
	/// </summary>
	void ResumeButtonClick () {

		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("resume.........");
		Application.LoadLevel(1);
		GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
		BgController.bgMoveSpeed = 4f;
	}
	
	void ReturnTitleButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("return title.........");
		Application.LoadLevel(1);
		GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
		BgController.bgMoveSpeed = 4f;
		// Resetting number to 1 makes TitleMenuController show the title screen rather than the
		// help screen after the reload.
		TitleMenuController.number = 1;
	}
	
	void RecommendButtonClick () {
		EffectMusicController.Instance.Play(enterClip);
		Debug.Log("recommend.............");
		EasySDK.CallShare("“万恶”的情侣敢在大白天秀恩爱，哼！我小手一点" + GameManager._instance.Score + "颗陨石砸死他们，陨石数越多，越有快感哦，来吧，单身汉们！砸。。。。");
	}
	
	/// <summary>
	/// Slot 3 holds this round's score and slots 0 to 2 hold the stored best three, highest first.
	/// For example, stored 30, 20, 10 and nowScore 25 take the second branch and become 30, 25, 20.
	/// A score below the third best leaves the list unchanged, and ties move the new score up. The
	/// three values are written back every time.
	/// </summary>
	public void ShowTopScore (int nowScore) {
		score[3] = nowScore;
		score[0] = PlayerPrefs.GetInt("Best Score1");
		score[1] = PlayerPrefs.GetInt("Best Score2");
		score[2] = PlayerPrefs.GetInt("Best Score3");
		if(score[3] >= score[2] && score[3] < score[1]) {
			score[2] = score[3];
		}
		else if(score[3] >= score[1] && score[3] < score[0]) {
			score[2] = score[1];
			score[1] = score[3];
		}
		else if(score[3] >= score[0]) {
			score[2] = score[1];
			score[1] = score[0];
			score[0] = score[3];
			StartCoroutine(NewRecord());
		}
		
		text[0].text = score[0].ToString() + "顆";
		text[1].text = score[1].ToString() + "顆";
		text[2].text = score[2].ToString() + "顆";
		text[3].text = nowScore.ToString() + "顆";
		
		
		PlayerPrefs.SetInt("Best Score1", score[0]);
		PlayerPrefs.SetInt("Best Score2", score[1]);
		PlayerPrefs.SetInt("Best Score3", score[2]);
		
	}
	
	/// <summary>
	/// After one second, shows the new-record sprite and starts both particle emitters.
	/// </summary>
	IEnumerator NewRecord () {
		yield return new WaitForSeconds(1);
		Debug.Log("new record...........");
		newRecod.gameObject.SetActive(true);
		newRecod.renderer.enabled = true;
		emitter1.gameObject.SetActive(true);
		emitter2.gameObject.SetActive(true);
		emitter1.gameObject.GetComponent<ParticleSystem>().Play();
		emitter2.gameObject.GetComponent<ParticleSystem>().Play();
	}
}
