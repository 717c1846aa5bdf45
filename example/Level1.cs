using System.Linq;
using System.Reflection;
using UnityEngine;

// Level 1 as Unity would load it from the scene: every object, named after the field that points to it, wired before any Awake.
public class Level1 {
	
	static GameObject Make (string name, GameObject parent, bool active) {
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.AddComponent<Renderer>();
		if(parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}
	
	static T Add<T> (string name, GameObject parent) where T : Component, new() {
		return Make(name, parent, true).AddComponent<T>();
	}
	
	static void Box (GameObject go, string tag, float width, float height) {
		go.tag = tag;
		go.AddComponent<BoxCollider2D>().size = new Vector3(width, height, 0);
	}
	
	static tk2dSprite[] Tiles (string name, GameObject parent, float y) {
		tk2dSprite[] tiles = { Add<tk2dSprite>(name, parent), Add<tk2dSprite>(name, parent) };
		for (int i = 0; i < 2; i++) {
			tiles[i].transform.position = new Vector3(6.4f * i, y, 1);
			tiles[i].gameObject.AddComponent<BgController>();
		}
		return tiles;
	}
	
	static T Piece<T> (string name) where T : Component, new() {
		GameObject piece = Make(name, null, false);
		piece.AddComponent<tk2dSprite>().SetSprite(name);
		Box(piece, name, 0.2f, 0.2f);
		return piece.AddComponent<T>();
	}
	
	public static void Build () {
		new GameObject("GameManager").AddComponent<GameManager>();
		GameObject titleMenu = Make("TitleMenu", null, true);
		GameObject helpMenu = Make("HelpMenu", null, false);
		GameObject mainMenu = Make("MainMenu", null, false);
		GameObject pauseMenu = Make("PauseMenu", null, false);
		GameObject endingMenu = Make("EndingMenu", null, false);
		
		TitleMenuController title = titleMenu.AddComponent<TitleMenuController>();
		title.HelpMenu = helpMenu;
		title.mainMenu = mainMenu;
		title.feedbackButton = Add<tk2dUIItem>("feedbackButton", titleMenu);
		title.helpButton = Add<tk2dUIItem>("helpButton", titleMenu);
		title.help = Make("help", titleMenu, false).AddComponent<tk2dUIItem>();
		title.shareButton = Add<tk2dUIItem>("shareButton", titleMenu);
		title.soundButton = Add<tk2dUIItem>("soundButton", titleMenu);
		title.startButton = Add<tk2dUIItem>("startButton", titleMenu);
		title.musicSprite = Add<tk2dSlicedSprite>("musicSprite", title.soundButton.gameObject);
		
		HelpMenuController help = helpMenu.AddComponent<HelpMenuController>();
		help.help_enterGame = Add<tk2dUIItem>("help_enterGame", helpMenu);
		help.mainMenu = mainMenu;
		
		PlayerController player = Add<PlayerController>("Player", mainMenu);
		player.transform.position = new Vector3(0, -4, 0);
		player.gameObject.AddComponent<tk2dSprite>().SetSprite("main_player");
		player.gameObject.AddComponent<tk2dSpriteAnimator>();
		Box(player.gameObject, "Player", 1, 1.2f);
		player.mainMenu = mainMenu;
		player.pauseMenu = pauseMenu;
		player.endingMenu = endingMenu;
		player.main_bg = Tiles("main_bg", mainMenu, 0);
		player.main_house = Tiles("main_house", mainMenu, -2);
		player.main_ground = Tiles("main_ground", mainMenu, -5);
		player.clound = Tiles("clound", mainMenu, 4);
		player.smoke1Animation = Enumerable.Range(0, 2).Select(i => Make("smoke", mainMenu, false).AddComponent<tk2dSpriteAnimator>()).ToArray();
		player.pauseButton = Add<tk2dUIItem>("pauseButton", mainMenu);
		player.scoreText = Add<tk2dTextMesh>("scoreText", mainMenu);
		GameObject ground = Make("ground", mainMenu, true);
		ground.transform.position = new Vector3(0, -5, 0);
		Box(ground, "Back", 12.8f, 0.8f);
		
		PauseMenuController pause = pauseMenu.AddComponent<PauseMenuController>();
		pause.continueButton = Add<tk2dUIItem>("continueButton", pauseMenu);
		pause.returnButton = Add<tk2dUIItem>("returnButton", pauseMenu);
		
		EndingMenuController ending = endingMenu.AddComponent<EndingMenuController>();
		ending.resumeButton = Add<tk2dUIItem>("resumeButton", endingMenu);
		ending.returnTitleButton = Add<tk2dUIItem>("returnTitleButton", endingMenu);
		ending.recommendButton = Add<tk2dUIItem>("recommendButton", endingMenu);
		ending.text = Enumerable.Range(0, 4).Select(i => Add<tk2dTextMesh>("text", endingMenu)).ToArray();
		ending.newRecod = Make("newRecod", endingMenu, false).AddComponent<tk2dSprite>();
		ending.newRecod.SetSprite("newRecord");
		ending.emitter1 = Make("emitter1", endingMenu, false).AddComponent<ParticleSystem>().gameObject;
		ending.emitter2 = Make("emitter2", endingMenu, false).AddComponent<ParticleSystem>().gameObject;
		
		MeteorController meteor = Make("Meteor", null, false).AddComponent<MeteorController>();
		meteor.gameObject.AddComponent<tk2dSprite>();
		meteor.gameObject.AddComponent<tk2dSpriteAnimator>();
		Box(meteor.gameObject, "Meteor", 0.5f, 0.5f);
		Add<tk2dSpriteAnimator>("tail", meteor.gameObject);
		meteor.main_crater = Make("Crater", null, false).AddComponent<CraterManager>();
		meteor.break_1 = Piece<Break1>("Break1");
		meteor.break_2 = Piece<Break2>("Break2");
		meteor.break_3 = Piece<Break3>("Break3");
		player.meteorObject = meteor;
		
		foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()))
			foreach (FieldInfo field in script.GetType().GetFields())
				if(field.FieldType == typeof(AudioClip))
					field.SetValue(script, new AudioClip { name = field.Name });
	}
}
