/*
 * Drives the game through the same typed lines a player would use, then checks the loaded scene,
 * the saved preferences and the printed output. xUnit builds a new GameTests for each test, so the
 * constructor runs before every test: it points PlayerPrefs at a new temporary file, captures
 * Console output, and then opens the menu. Play passes lines to Program.Do and returns everything
 * printed since the last call, then clears it, so one step's link openings or ad messages can be
 * counted. Find and Text search the live Engine.objects list, so they only see the scene that is
 * loaded now.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game from the host on empty saved settings and reads what it printed.
public class GameTests {
	StringWriter printed = new StringWriter();

	public GameTests () {
		// GetTempFileName creates an empty file, so every key starts missing and GetInt returns 0.
		PlayerPrefs.file = Path.GetTempFileName();
		System.Console.SetOut(printed);
		Program.Start();
	}

	string Play (params string[] lines) {
		foreach (string line in lines) Program.Do(line);
		string text = printed.ToString();
		// Clearing the buffer makes the next Play return only what was printed after this call.
		printed.GetStringBuilder().Clear();
		return text;
	}

	static GameObject Find (string name) { return Engine.objects.Find(o => o.name == name); }

	static string Text (string name) { return Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Splitting on a part gives one more piece than the number of times it occurs, e.g. "open a
	/// open b" splits into three pieces, giving 2.
	/// </summary>
	static int Count (string text, string part) { return text.Split(part).Length - 1; }

	[Fact]
	public void StartOpensTheMenuWithMusicAndBanner () {
		// Play with no lines runs no frame and only collects what has been printed, here the
		// menu's start-up output.
		Assert.Matches("AdMob: create(.|\\n)*plays", Play());
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void MenuOpensScreensAndLinksAndQuits () {
		Assert.Equal(3, Count(Play("tap facebook", "tap google", "tap twitter"), "open "));
		Play("tap Options");
		Assert.Equal("options", Engine.scene);
		Play("escape", "tap Credits");
		Assert.Equal("credits", Engine.scene);
		Play("escape", "escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OptionsTogglesMusicAndItsColour () {
		Play("tap Options", "tap music");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(Color.red, Find("music").renderer.material.color);
		Play("tap music");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(Color.green, Find("music").renderer.material.color);
		Play("tap back");
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void CreditsOpensLinksAndGoesBack () {
		Play("tap Credits");
		Assert.Equal(4, Count(Play("tap music", "tap facebook", "tap google", "tap twitter"), "open "));
		Play("tap back");
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void RaceCountsMovesTrafficSteersAndEndsInACrash () {
		// "wait 3.5" is about 210 frames after the race is built.
		Play("tap play", "wait 3.5");
		Assert.Equal(7, Engine.objects.Count(o => o.name == "line(Clone)"));
		Assert.Matches("^Score: [6-8][0-9] meters$", Text("score"));
		Assert.True(Time.timeScale > 1);
		GameObject car = Find("car(Clone)");
		float y = car.transform.position.y;
		// The hold is at the car's x and at the fixed y of -4 that Do uses.
		Play("hold " + car.transform.position.x, "wait 0.2");
		Assert.True(car.transform.position.y < y);
		Play("wait 5");
		Assert.Equal("gameover", Engine.scene);
		Assert.True(PlayerPrefs.GetInt("CurrentScore") > 60);
		Assert.Equal(PlayerPrefs.GetInt("CurrentScore"), PlayerPrefs.GetInt("TopScore"));
	}

	[Fact]
	public void GameOverShowsScoresSharesAndGoesBack () {
		PlayerPrefs.SetInt("CurrentScore", 7);
		PlayerPrefs.SetInt("TopScore", 9);
		Engine.Start("gameover");
		Assert.Equal(3, Count(Play("tap facebook", "tap google", "tap twitter"), "open "));
		Assert.Equal("Score: 7", Text("Score"));
		Assert.Equal("High score: 9", Text("HighScore"));
		Play("escape");
		Assert.Equal("menu", Engine.scene);
		// Out of 60 rounds, the rate screen must appear sometimes but not always.
		Assert.InRange(RateScreens(), 1, 30);
	}

	/// <summary>
	/// Each round reloads gameover and taps menu, then counts rounds that end on rate, and every
	/// other round must end on the menu.
	/// </summary>
	int RateScreens () {
		int shown = 0;
		for (int i = 0; i < 60; i++) {
			Engine.Start("gameover");
			Play("tap menu");
			if (Engine.scene == "rate") shown++;
			else Assert.Equal("menu", Engine.scene);
		}
		return shown;
	}

	[Fact]
	public void RatingOpensTheStoreAndTheRateScreenNeverShowsAgain () {
		Engine.Start("rate");
		Assert.Contains("open https://play.google.com", Play("tap rate"));
		Assert.Equal("menu", Engine.scene);
		Engine.Start("rate");
		Play("tap menu");
		Assert.Equal("menu", Engine.scene);
		// Once the store has been opened, none of the 60 rounds reaches the rate screen.
		Assert.Equal(0, RateScreens());
	}

	[Fact]
	public void BannerOnEveryScreenButTheRaceAndInterstitialsOnCrashes () {
		// No scene is reloaded between the two waits, so together they check that exactly one
		// refresh falls in each stretch of time.
		Assert.Equal(1, Count(Play("wait 28.1"), "refresh banner"));
		Assert.Equal(1, Count(Play("wait 30"), "refresh banner"));
		Assert.Contains("AdMob: destroy banner", Play("tap Options"));
		foreach (string scene in new[] { "credits", "gameover", "rate" }) {
			Engine.Start(scene);
			Assert.Contains("AdMob: create", Play());
		}
		Engine.Start("gameScene");
		string race = Play();
		Assert.DoesNotContain("AdMob: create", race);
		Assert.Contains("Chartboost: init", race);
		// Calling the handler directly skips physics and frames, so any "show interstitial" lines
		// are printed during these 40 calls, and the next Play only collects them.
		for (int i = 0; i < 40; i++) Find("kart").GetComponent<moving>().OnCollisionEnter(new Collision());
		Assert.InRange(Count(Play(), "show interstitial"), 5, 35);
	}

	[Fact]
	public void TopScoreRisesWithABetterRunOnly () {
		Engine.Start("gameScene");
		foreach (int run in new[] { 50, 20, 80 }) {
			PlayerPrefs.SetInt("TempScore", run);
			// No frame runs between the calls, so the same kart handles all three runs: 50 sets
			// the top score, 20 leaves it, and 80 raises it.
			Find("kart").GetComponent<moving>().OnCollisionEnter(new Collision());
			Assert.Equal(run, PlayerPrefs.GetInt("CurrentScore"));
		}
		Assert.Equal(80, PlayerPrefs.GetInt("TopScore"));
	}

	[Fact]
	public void MutedMusicStaysSilentOnMenuRaceAndGameOver () {
		foreach (int music in new[] { 0, 1 }) {
			PlayerPrefs.SetInt("Music", music);
			foreach (string scene in new[] { "menu", "gameScene", "gameover" }) {
				Engine.Start(scene);
				// A saved Music of 0 must print "plays", and 1 must stay silent, which matches the
				// options test where the first tap stores 1.
				Assert.Equal(music == 0, Play().Contains("plays"));
			}
		}
	}

	[Fact]
	public void SteeringKeepsTheKartWithinTheRoad () {
		// Holding far to either side for over a second must leave the kart stopped near x = ±2,
		// not past it.
		Play("tap play", "hold 5", "wait 1.2");
		Assert.InRange(Find("kart").transform.position.x, 2, 2.1f);
		Play("hold -5", "wait 2.2");
		Assert.InRange(Find("kart").transform.position.x, -2.1f, -2);
	}

	[Fact]
	public void BothRaceNamesOpenTheSameRace () {
		Play("tap play");
		Assert.Equal("gameScene", Engine.scene);
		Engine.Start("gameover");
		Play("tap playagain");
		Assert.Equal("gameScene", Engine.scene);
	}

	[Fact]
	public void TapOnEmptySpaceChangesNothing () {
		foreach (string scene in new[] { "menu", "options", "credits", "gameover", "rate" }) {
			Engine.Start(scene);
			// No object is named nowhere, so Do presses at (99, 99).
			string tapped = Play("tap nowhere");
			Assert.Equal(scene, Engine.scene);
			Assert.DoesNotContain("open", tapped);
			Assert.DoesNotContain("destroy", tapped);
		}
		// None of the taps may have saved a setting, so the temporary file is still empty.
		Assert.Empty(File.ReadAllText(PlayerPrefs.file));
	}
}
