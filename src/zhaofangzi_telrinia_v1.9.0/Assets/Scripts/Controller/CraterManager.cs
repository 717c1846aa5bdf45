/*
 * Fades a spawned crater from opaque white to transparent over two seconds, scrolls it left at the
 * background speed every frame, then calls Recycle on it.
 */
using UnityEngine;
using System.Collections;

public class CraterManager : MonoBehaviour {
	
	void OnEnable () {
		this.transform.renderer.material.color = new Color(1,1,1,1);
		StartCoroutine(Change());
	}
	
	IEnumerator Change () {
		iTween.ColorTo(gameObject, new Color(1, 1, 1, 0), 2);
		yield return new WaitForSeconds(2f);
		this.Recycle();
	}
	
	void OnDisable () {
		iTween.Stop();
	}

	void Update () {
		this.transform.Translate(Vector3.left * BgController.bgMoveSpeed * Time.deltaTime);
	}
}
