using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the game as the README starts it: a fresh launch, a seed, the player's commands.
public class GameTests {
	
	const string Enter = "click startButton\nclick help_enterGame";
	const string Text = "text (0.00, 0.00, 0.00) text ";
	
	static string Play (int seed, params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "Telrinia.dll " + seed) { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
		using (Process game = Process.Start(start)) {
			game.StandardInput.Write(string.Join("\n", commands) + "\n");
			game.StandardInput.Close();
			return game.StandardOutput.ReadToEnd();
		}
	}
	
	[Fact]
	public void TitleScreenOpensAtLaunch () {
		string output = Play(5, "show");
		Assert.Contains("BackgroundMusic plays titleClip", output);
		Assert.Contains("musicSprite (0.00, 0.00, 0.00) sprite title_2", output);
	}
	
	[Fact]
	public void SoundButtonSwitchesMusicAndEffectsOffThenOnAgainAndTheStateOutlivesAReload () {
		string[] part = Play(5, "click soundButton", "click helpButton", "show", "click soundButton", "click help", "show").Split("speak.....");
		Assert.DoesNotContain("plays enterClip", part[1]);
		Assert.Contains("title_4\nBackgroundMusic (0.00, 0.00, 0.00) audio titleClip (muted)", part[1]);
		Assert.Contains("EffectMusic plays enterClip", part[2]);
		Assert.Contains("title_2\nBackgroundMusic (0.00, 0.00, 0.00) audio titleClip\n", part[2]);
		string reloaded = Play(5, "click soundButton", Enter, "click pauseButton", "click returnButton", "wait 0.1", "show").Split("return ......")[1];
		Assert.Contains("BackgroundMusic (0.00, 0.00, 0.00) audio titleClip (muted)", reloaded);
		Assert.Contains("title_4", reloaded);
	}
	
	[Fact]
	public void HelpButtonShowsTheHelpAndAClickHidesIt () {
		string[] part = Play(5, "click helpButton", "show", "click help", "show").Split("help 111111111111");
		Assert.Contains("\nhelp (", part[0]);
		Assert.DoesNotContain("\nhelp (", part[1]);
	}
	
	[Fact]
	public void ShareButtonHandsTheTextToTheSdk () {
		Assert.Contains("share: “万恶”的情侣敢在大白天秀恩爱，搞得天怒人怨，看我不砸死他们！哼。。。。", Play(5, "click shareButton"));
	}
	
	[Fact]
	public void FeedbackButtonOpensTheSdkPage () {
		Assert.Contains("feedback page opens", Play(5, "click feedbackButton"));
	}
	
	[Fact]
	public void StartButtonShowsTheHelpMenu () {
		string output = Play(5, "click startButton", "show");
		Assert.Contains("BackgroundMusic plays inGameClip\nGameManager (0.00, 0.00, 0.00)\nHelpMenu (", output);
	}
	
	[Fact]
	public void EnteringTheGameStartsTheMeteorsAfterThreeSeconds () {
		string[] part = Play(5, Enter, "wait 2.95", "show", "wait 0.1", "show").Split("GameManager (");
		Assert.Contains("text 0顆", part[1]);
		Assert.DoesNotContain("Meteor (", part[1]);
		Assert.Contains("Meteor (-0.97, 5.75, -2.00)", part[2]);
	}
	
	[Fact]
	public void DragMovesThePlayerSidewaysOnlyFromTheLowerHalfAndKeepsItOnScreen () {
		string[] part = Play(5, Enter, "down -2 -4", "move 0 -4", "show", "move 3.1 -4", "move 3 -4", "show").Split("GameManager (");
		Assert.Contains("Player (2.00, -4.00, -2.00)", part[1]);
		Assert.Contains("Player (3.10, -4.00, -2.00)", part[2]);
		Assert.Contains("Player (0.00, -4.00, 0.00)", Play(5, Enter, "down 0 1", "move 2 1", "up", "show"));
	}
	
	[Fact]
	public void LandedMeteorScoresLeavesAFadingCraterAndRubbleThenRecycles () {
		string[] part = Play(5, Enter, "wait 5.1", "show", "wait 1", "show", "wait 1", "show").Split("GameManager (");
		Assert.Contains("boomClip\nMeteor animates Fire", part[0]);
		Assert.Contains("text 1顆", part[1]);
		Assert.Equal(new[] { 3, 2, 1 }, new[] { "Break1 (", "Break2 (", "Break3 (" }.Select(p => part[1].Split(p).Length - 1));
		Assert.Contains("Crater (-5.04, -4.77, -2.00) alpha 0.49", part[2]);
		Assert.DoesNotContain("Crater (", part[3]);
		Assert.DoesNotContain("clip Fire", part[3]);
	}
	
	[Fact]
	public void MeteorHittingThePlayerPlaysYanAndScoresNothing () {
		string output = Play(7, Enter, "wait 8");
		Assert.Contains("Meteor animates Yan", output);
		Assert.DoesNotContain("boomClip", output);
	}
	
	[Fact]
	public void StreetScrollsAndChangesAtTenAndAgainAtTwenty () {
		string output = Play(19, Enter, "down 0 -4", "move 3.1 -4", "up", "wait 40", "show", "wait 24.5", "show");
		string[] part = output.Split("GameManager (");
		Assert.Equal(10, output.Remove(output.IndexOf("Smoke1")).Split("boomClip").Length - 1);
		Assert.Equal(20, output.Remove(output.IndexOf("Smoke2")).Split("boomClip").Length - 1);
		Assert.Contains("main_bg (6.13, 0.00, 1.00) sprite main_back_2_1", part[1]);
		Assert.Contains("main_q2", part[1]);
		Assert.Contains("main_ground_3", part[2]);
		Assert.Contains("main_cloud_3", part[2]);
		Assert.Contains("Meteor (-2.61, -2.42", part[2]);
	}
	
	[Fact]
	public void HitStopsTheStreetAndEndsTheRoundWithTheBestScores () {
		string output = Play(1, Enter, "wait 9", "show", "wait 0.5", "show", "wait 3", "show");
		string[] part = output.Split("GameManager (");
		Assert.Contains("manDieClip\nEffectMusic plays womenDieClip\nPlayer animates playerDie", part[0]);
		Assert.Contains(part[1].Split('\n').First(l => l.StartsWith("main_bg")), part[2]);
		Assert.Contains(Text + "2顆\n" + Text + "0顆\n" + Text + "0顆\n" + Text + "2顆\nnewRecod", part[3]);
		Assert.Contains("new record...........\nparticles emitter1\nparticles emitter2", output);
	}
	
	[Fact]
	public void PauseFreezesTheRoundWhichContinuesWithItsScoreOrReturnsToTheTitle () {
		string[] part = Play(5, Enter, "wait 4", "click pauseButton", "show", "wait 1", "show", "click continueButton", "wait 7.5", "show", "click pauseButton", "click returnButton", "show").Split("GameManager (");
		Assert.Contains("Meteor (", part[1]);
		Assert.StartsWith(part[1], part[2]);
		Assert.Contains("text 3顆", part[3]);
		Assert.Contains("TitleMenu (", part[4]);
	}
	
	[Fact]
	public void AfterARoundResumeStartsANewOneKeepingTheBestAndReturnTitleShowsTheTitle () {
		string output = Play(1, Enter, "wait 12", "click recommendButton", "click resumeButton", "click help_enterGame", "show", "wait 15", "show", "click returnTitleButton", "show");
		string[] part = output.Split("GameManager (");
		Assert.Contains("我小手一点2颗陨石砸死他们", output);
		Assert.Contains("text 0顆", part[1]);
		Assert.Contains(Text + "3顆\n" + Text + "2顆\n" + Text + "0顆", part[2]);
		Assert.Contains("TitleMenu (", part[3]);
	}
	
	[Fact]
	public void BackKeyCallsTheSdkExit () {
		Assert.EndsWith("exit\n", Play(5, "key Escape", "show"));
	}
	
	[Fact]
	public void KeyAFreezesGameTimeAndKeySLetsItRun () {
		string[] part = Play(5, Enter, "key A", "show", "wait 1", "show", "key S", "wait 1", "show").Split("GameManager (");
		Assert.StartsWith(part[1], part[2]);
		Assert.DoesNotContain(part[1], part[3]);
	}
	
	[Theory]
	[InlineData(7, 7, 5, 3, true)]
	[InlineData(4, 5, 4, 3, false)]
	[InlineData(2, 5, 3, 2, false)]
	[InlineData(0, 5, 3, 1, false)]
	public void ShowTopScoreRanksTheRoundIntoTheThreeBest (int round, int first, int second, int third, bool record) {
		Application.levels[1] = Level1.Build;
		Application.LoadLevel(1);
		Engine.Frame(1);
		PlayerPrefs.SetInt("Best Score1", 5);
		PlayerPrefs.SetInt("Best Score2", 3);
		PlayerPrefs.SetInt("Best Score3", 1);
		GameObject menu = Engine.objects.Find(o => o.name == "EndingMenu");
		menu.SetActive(true);
		menu.GetComponent<EndingMenuController>().ShowTopScore(round);
		for (int i = 0; i < 70; i++)
			Engine.Frame(1 / 60f);
		Assert.Equal(new[] { first, second, third }, new[] { "Best Score1", "Best Score2", "Best Score3" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(record, menu.GetComponent<EndingMenuController>().newRecod.gameObject.activeSelf);
	}
}
