using System;
using System.Linq;
using UnityEngine;

// The host: it loads level 1 and runs its frames, 60 a second of game clock, with the player's commands (README).
public class Program {
	
	static void Main (string[] args) {
		if(args.Length > 0)
			UnityEngine.Random.generator = new System.Random(int.Parse(args[0]));
		Application.levels[1] = Level1.Build;
		Application.LoadLevel(1);
		Frame();
		Frame();
		string line;
		while((line = Console.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(word.Length > 0)
				Run(word);
		}
	}
	
	static void Frame () {
		Engine.Frame(1 / 60f);
		Input.buttonDown = Input.buttonUp = false;
		Input.key = Input.keyUp = KeyCode.None;
	}
	
	static void Run (string[] word) {
		switch(word[0]) {
		case "click":
			Frame();
			tk2dUIItem item = Engine.objects.Where(o => o.name == word[1] && o.activeInHierarchy).Select(o => o.GetComponent<tk2dUIItem>()).FirstOrDefault(i => i != null);
			if(item == null)
				Console.WriteLine("nothing clicked: " + word[1]);
			else
				item.Click();
			Frame();
			break;
		case "down":
		case "move":
			Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
			Input.buttonDown = word[0] == "down";
			Frame();
			break;
		case "up":
			Input.buttonUp = true;
			Frame();
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode>(word[1]);
			Input.key = key;
			Frame();
			Input.keyUp = key;
			Frame();
			break;
		case "wait":
			for (int i = (int)Math.Round(float.Parse(word[1]) * 60); i > 0; i--)
				Frame();
			break;
		case "show":
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
				Console.WriteLine(o.name + " " + o.transform.position + string.Concat(o.components.Select(Describe)));
			break;
		default:
			Console.WriteLine("unknown command: " + word[0]);
			break;
		}
	}
	
	static string Describe (Component c) {
		switch(c) {
		case tk2dBaseSprite sprite: return " sprite " + sprite.spriteName;
		case tk2dSpriteAnimator animator: return animator.clip == null ? "" : " clip " + animator.clip;
		case tk2dTextMesh mesh: return " text " + mesh.text;
		case AudioSource audio: return audio.clip == null ? "" : " audio " + audio.clip.name + (audio.mute ? " (muted)" : "");
		case Renderer r: return (r.enabled ? "" : " (hidden)") + (r.material.color.a < 1 ? " alpha " + r.material.color.a.ToString("F2") : "");
		default: return "";
		}
	}
}
