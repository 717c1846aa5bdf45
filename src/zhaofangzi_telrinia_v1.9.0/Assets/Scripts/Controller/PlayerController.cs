/*
 * Controls the player during a round. Each frame while playing and not paused, it shows the score,
 * moves the player sideways by mouse drags and swaps the scenery at scores 10 and 20. CreatMeteor
 * spawns pooled meteors at intervals that shrink as the score rises. Touching a meteor or debris
 * runs PlayerDie, which stops spawning and the background, sets the end state and hands the score
 * to EndingMenuController. The static isStop and isPause flags are shared with the spawner and
 * with the other menus.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	
	private bool isMouseDown;
	/// <summary>
	/// Vector3.zero here means no earlier drag point has been recorded.
	/// </summary>
	private Vector3 LastMousePostion = Vector3.zero;
	
	public GameObject mainMenu;
	public GameObject pauseMenu;
	public GameObject endingMenu;
	
	public tk2dSprite[] main_bg;
	public tk2dSprite[] main_house;
	public tk2dSprite[] main_ground;
	public tk2dSprite[] clound;
	public tk2dSpriteAnimator[] smoke1Animation;
	
	public tk2dUIItem pauseButton;
	public tk2dTextMesh scoreText;
	
	public MeteorController meteorObject;
	
	public static bool isStop = false;
	
	public static bool isPause;
	
	public AudioClip manDieClip;
	public AudioClip womenDieClip;
	
	void Start () {
		
		// Creates the meteor pool before any Spawn call in CreatMeteor. The spawner only starts if
		// the state is already playing when Start runs.
		meteorObject.CreatePool();
		
		if(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING) {
			isStop = false;
			StartCoroutine(CreatMeteor());
		}
	}
	
	void OnEnable () {
		isPause = false;
		pauseButton.OnClick += PauseButtonClick;
		
		// Indices 0 and 1 of each scenery array are reset to the first stage, so each array needs
		// at least two entries.
		for (int i = 0;i<2;i++) {
			main_bg[i].GetComponent<tk2dSprite>().SetSprite("main_back_1_1");
			main_house[i].GetComponent<tk2dSprite>().SetSprite("main_q");
			main_ground[i].GetComponent<tk2dSprite>().SetSprite("main_ground_1");
			clound[i].GetComponent<tk2dSprite>().SetSprite("main_cloud_1");
		}
	}
	
	void OnDisable () {
		pauseButton.OnClick -= PauseButtonClick;
	}
	
	void PauseButtonClick () {
		Debug.Log("Pause ..............");
		isPause = true;
		Time.timeScale = 0;
		pauseMenu.gameObject.SetActive(true);
		// Moving out of the playing state stops Update's input, and isPause stops meteors from
		// recycling themselves.
		GameManager._instance.GameState = GameManager.GAMESTATE_TITLE;
	}
	
	void Update () {
		if(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING && !isPause) {
			scoreText.text = GameManager._instance.Score + "顆";
			InputController();
			ChangeBG();
		}
	}
	
	void InputController () {
		Vector3 dragPostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Input counts only inside the world box x in (-3.2, 3.2), y in (-6, 0). Pressing there
		// also resets time scale to 1.
		if(dragPostion.y > -6 && dragPostion.y < 0 && dragPostion.x < 3.2f && dragPostion.x > -3.2f) {
			if(Input.GetMouseButtonDown(0)) {
				Time.timeScale = 1;
				isMouseDown = true;
			}
				
			if(Input.GetMouseButtonUp(0)) {
				isMouseDown = false;
				LastMousePostion = Vector3.zero;
			}
			
			if(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING && isMouseDown) {
				// The first frame of a drag only records the pointer; later frames add the
				// pointer's world movement to the player's x. For example, a player at 3.25
				// dragged by +0.1 is placed at 3.1, because the edge check looks at the current
				// position.
				if(LastMousePostion != Vector3.zero) {
					Vector3 nowPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) - LastMousePostion;
					Vector3 playerNowPos = nowPos + transform.position;
					if(transform.position.x >= 3.2f) {
						playerNowPos.x = 3.1f;
					}
					if(transform.position.x <= -3.2f) {
						playerNowPos.x = -3.1f;
					}
					// Keeps y fixed and z at -2, so only horizontal movement applies.
					playerNowPos.y = transform.position.y;
					playerNowPos.z = -2f;
					transform.position = playerNowPos;
				}
				LastMousePostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
		}
	}
	
	void ChangeBG () {
		// Stage two starts at exactly 10 points and stage three at exactly 20. The score only
		// rises by one per hit, so each value is reached. While the score stays there, the sprites
		// and smoke animation are set again every frame.
		if(GameManager._instance.Score == 10) {
			for (int i = 0;i<2;i++) {
				main_bg[i].GetComponent<tk2dSprite>().SetSprite("main_back_2_1");
				main_house[i].GetComponent<tk2dSprite>().SetSprite("main_q2");
				main_ground[i].GetComponent<tk2dSprite>().SetSprite("main_ground_2");
				clound[i].GetComponent<tk2dSprite>().SetSprite("main_cloud_2");
					
				smoke1Animation[i].gameObject.SetActive(true);
				smoke1Animation[i].Play("Smoke1");
			}
		}
		
		if(GameManager._instance.Score == 20) {
			for (int j = 0;j<2;j++) {
				main_bg[j].GetComponent<tk2dSprite>().SetSprite("main_back_3_1");
				main_house[j].GetComponent<tk2dSprite>().SetSprite("main_q3");
				main_ground[j].GetComponent<tk2dSprite>().SetSprite("main_ground_3");
				clound[j].GetComponent<tk2dSprite>().SetSprite("main_cloud_3");
				
				smoke1Animation[j].gameObject.SetActive(true);
				smoke1Animation[j].Play("Smoke2");
			}
		}
		
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		// Disabling the collider afterwards keeps PlayerDie from starting twice.
		if(other.tag == "Meteor" || other.tag == "Break1" || other.tag == "Break2" || other.tag == "Break3") {
			StartCoroutine(PlayerDie());
//			切换二级界面 得分统计
			this.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	
	IEnumerator CreatMeteor () {
		// The loop condition is checked after each spawn. The three score tests run one after
		// another after each wait, so if the score crosses 10 or 20 during a wait, a second,
		// shorter wait follows before the spawn.
		while(GameManager._instance.GameState == GameManager.GAMESTATE_PLAYING && !isStop) {
			
			if(GameManager._instance.Score < 10)
				yield return new WaitForSeconds(3);
			
			if(GameManager._instance.Score >= 10 && GameManager._instance.Score < 20)
				yield return new WaitForSeconds(2.5f);
			
			if(GameManager._instance.Score >= 20)
				yield return new WaitForSeconds(2f);
			
			// Meteors appear at a random x in [-3, 3], at y 6 and z -2.
			Vector3 Meteor_pos = new Vector3(Random.Range(-3f, 3f), 6, -2);
			meteorObject.Spawn(Meteor_pos);
		}
	}
	
	IEnumerator PlayerDie () {
		// isStop ends CreatMeteor's loop, and the end state makes meteors that are not paused
		// recycle themselves. After 2 s the main menu gives way to the ending menu, which receives
		// the final score.
		isStop = true;
		BgController.bgMoveSpeed = 0;
		EffectMusicController.Instance.Play(manDieClip);
		EffectMusicController.Instance.Play(womenDieClip);
		this.gameObject.GetComponent<tk2dSpriteAnimator>().Play("playerDie");
		GameManager._instance.GameState = GameManager.GAMESTATE_END;
		yield return new WaitForSeconds(2);
		mainMenu.gameObject.SetActive(false);
		endingMenu.gameObject.SetActive(true);
		EndingMenuController._instance.ShowTopScore(GameManager._instance.Score);
	}
}
