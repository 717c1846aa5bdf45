/*
 * Drives one pooled meteor. It falls at meteorMoveSpeed until its trigger meets an object tagged
 * Back or Player. A Back hit adds a point, plays the fire animation and spawns a crater and six
 * debris pieces. A Player hit plays the Yan animation and sets the shared isHitPlayer flag. Both
 * paths stop the fall, hide the sprite, then Recycle the meteor, and OnEnable restores its sprite,
 * collider, colour and speed for the next use.
 */
using UnityEngine;
using System.Collections;


public class MeteorController : MonoBehaviour {
	
	private tk2dSprite meteorSprite;
	private tk2dSpriteAnimator meteorAnimation;
	
	public float meteorMoveSpeed;
	
	/// <summary>
	/// Set on any hit; while true the meteor drifts left with the background.
	/// </summary>
	public bool ishit;
	
	/// <summary>
	/// Static, so it is shared by every meteor.
	/// </summary>
	public static bool isHitPlayer = false;
	
	//	粒子
	public CraterManager main_crater;
	public Break1 	break_1;
	public Break2 	break_2;
	public Break3 	break_3;

	public AudioClip jiangluoClip;
	public AudioClip boomClip;
	
	void Awake () {
		meteorSprite = GetComponent<tk2dSprite>();
		meteorAnimation = GetComponent<tk2dSpriteAnimator>();
	}
	
	void OnEnable () {
		this.transform.rotation = Quaternion.identity;
		this.gameObject.GetComponent<tk2dSprite>().SetSprite("main_meteor");
		this.GetComponent<BoxCollider2D>().enabled = true;
		this.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = true;
		meteorSprite.color = new Color(1, 1, 1, 1);
		meteorMoveSpeed = 5;
		ishit = false;

		// The falling sound plays only when the meteor is enabled below y = 2.
		if(transform.position.y < 2)
			EffectMusicController.Instance.Play(jiangluoClip);
	}
	
	/// <summary>
	/// Creates the crater and debris pools that MeteorFire spawns from.
	/// </summary>
	void Start () {
		meteorMoveSpeed = 5;
		
//		粒子
		ObjectPoolExtensions.CreatePool<CraterManager>(main_crater);
		ObjectPoolExtensions.CreatePool<Break1>(break_1);
		ObjectPoolExtensions.CreatePool<Break2>(break_2);
		ObjectPoolExtensions.CreatePool<Break3>(break_3);
	}
	
	void Update () {
		this.transform.Translate(Vector3.down * meteorMoveSpeed * Time.deltaTime);
		// A meteor is never recycled here during play; its hit coroutines do that. Outside play it
		// is recycled when not paused, or when paused below y = -6.2.
		if(transform.position.y < -6.2 && GameManager._instance.GameState != GameManager.GAMESTATE_PLAYING)	
			this.Recycle();
		
		if(GameManager._instance.GameState != GameManager.GAMESTATE_PLAYING && !PlayerController.isPause)	
			this.Recycle();

		if(ishit)
			this.transform.Translate(Vector3.left * BgController.bgMoveSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// The Back branch clears isHitPlayer just before starting MeteorFire, so the debris check in
	/// that coroutine runs with the flag false.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "Back") {
			
			isHitPlayer = false;
			ishit = true;
			GameManager._instance.Score++;
			EffectMusicController.Instance.Play(boomClip);
			StartCoroutine(MeteorFire());
			// Only the Back branch disables the collider, so that meteor cannot score twice.
			this.GetComponent<BoxCollider2D>().enabled = false;
		}
			
		if(other.tag == "Player") {
			
			isHitPlayer = true;
			ishit = true;
			StartCoroutine(MeteorYan());
		}
	}
	
	IEnumerator MeteorFire () {
		meteorAnimation.Play("Fire");
		meteorMoveSpeed = 0;
		this.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = false;
		
		// The crater appears 0.35 below the meteor and the debris 0.2 above it; three Break1, two
		// Break2 and one Break3 are spawned.
		Vector3 meteor_Pos = new Vector3(this.transform.position.x, this.transform.position.y - 0.35f, this.transform.position.z);
		main_crater.Spawn(meteor_Pos);
		
		Vector3 break_Pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.2f, this.transform.position.z);
		if(!isHitPlayer) {
			break_1.Spawn(break_Pos);
			break_1.Spawn(break_Pos);
			break_1.Spawn(break_Pos);
			break_2.Spawn(break_Pos);
			break_2.Spawn(break_Pos);
			break_3.Spawn(break_Pos);
		}
			
		// The meteor stays visible 0.8 s, turns transparent, then is recycled after another 0.5 s,
		// for 1.3 s in all.
		yield return new WaitForSeconds(0.8f);
		meteorSprite.color = new Color(0, 0, 0, 0);
		
		yield return new WaitForSeconds(0.5f);
		
		ishit = false;
		this.Recycle();
	}
	
	/// <summary>
	/// This is the shorter player-hit path: 0.4 s visible plus 0.5 s hidden before Recycle, with no
	/// crater or debris.
	/// </summary>
	IEnumerator MeteorYan () {
		meteorAnimation.Play("Yan");
		meteorMoveSpeed = 0;
		this.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().renderer.enabled = false;
		yield return new WaitForSeconds(0.4f);
		meteorSprite.color = new Color(0, 0, 0, 0);
		
		yield return new WaitForSeconds(0.5f);
		ishit = false;
		this.Recycle();
	}
}
