using UnityEngine;

public class BgController : MonoBehaviour {
	
	public static float bgMoveSpeed = 4f;
	
	void Update () {
		this.transform.Translate(Vector3.left * bgMoveSpeed * Time.deltaTime);
		if(transform.position.x <= -6.4f)
			this.transform.Translate(new Vector3(12.8f, 0, 0));
	}
}
