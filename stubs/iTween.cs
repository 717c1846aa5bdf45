// Stand-in for iTween: ColorTo fades a renderer's material color over game time, Stop ends every running tween.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	static List<iTween> running = new List<iTween>();
	Color from, to;
	float time, done;

	public static void ColorTo (GameObject target, Color color, float time) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.GetComponent<Renderer>().material.color;
		tween.to = color;
		tween.time = time;
		running.Add(tween);
	}

	public static void Stop () {
		foreach (iTween tween in running) tween.gameObject.components.Remove(tween);
		running.Clear();
	}

	void Update () {
		float t = Math.Min(1, (done += Time.deltaTime) / time);
		renderer.material.color = new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		if(t < 1) return;
		running.Remove(this);
		gameObject.components.Remove(this);
	}
}
