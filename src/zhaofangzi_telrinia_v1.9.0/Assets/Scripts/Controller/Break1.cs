using UnityEngine;

public class Break1 : MonoBehaviour {
	
	private Vector3 speed;
	
	void OnEnable () {
		speed = new Vector3(Random.Range(-2f, 2f), Random.Range(3f, 6f), 0);
	}
	
	void Update () {
		speed.y -= 9.8f * Time.deltaTime;
		this.transform.Translate((speed + Vector3.left * BgController.bgMoveSpeed) * Time.deltaTime);
		if(transform.position.y < -6.2f)
			this.Recycle();
	}
}
