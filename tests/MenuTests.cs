/*
 * Checks the title menu, the intro and the screen overlays. Each test boots or starts a scene
 * through World and Host, drives it with GUI presses, keys and timed runs, and then checks the
 * loaded level name, the GameObjects it can find, PlayerPrefs keys and the drawn items in
 * Host.screen. Saves are tested by quitting inside World.Saved and booting again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The intro's first line, expected before any time has passed.
	/// </summary>
	const string Welcome = "> (GODDESS MORONIA) SAYS: \"WELCOME... TO MY REALM!\"";

	[Fact]
	public void NewGameLoadsTheIntroAndDropsTheMenuCamera()
	{
		World.Boot();
		Host.PressGui("New Game");
		Host.Frame();
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Menu Camera"));
	}

	[Fact]
	public void IntroSpeaksItsLinesThenStartsTheGame()
	{
		World.Boot("Intro");
		// Gold is set to 50 during the intro, so the later check for 0 shows that starting the
		// game resets it.
		PlayerPrefs.SetInt("Gold", 50);
		Assert.Equal(Welcome, TextBox.dialogue);
		Assert.Null(GameObject.Find("Dendygar"));
		// The Run spans add up: 3.1 s for the second line, 8.1 s for the Dendygar line, 48.1 s for
		// the 50-day line and 53.1 s for the switch to House.
		Host.Run(3.1f);
		Assert.Contains("IMPORTANT BUSINESS", TextBox.dialogue);
		Host.Run(5f);
		Assert.Contains("THE LEGIONS OF [DENDYGAR]", TextBox.dialogue);
		Assert.NotNull(GameObject.Find("Dendygar"));
		Host.Run(40f);
		Assert.Contains("50 DAYS", TextBox.dialogue);
		Assert.NotNull(GameObject.Find("Chaos God"));
		Assert.NotNull(GameObject.Find("Goddess Relics"));
		Assert.Equal("Intro", Application.loadedLevelName);
		Host.Run(5f);
		Assert.Equal("House", Application.loadedLevelName);
		Assert.NotNull(World.Player);
		Assert.NotNull(GameObject.Find("Crosshair(Clone)"));
		Assert.NotNull(GameObject.Find("Manager(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
	}

	[Fact]
	public void ZSkipsTheIntroAtOnce()
	{
		World.Boot("Intro");
		World.Key("z");
		Assert.Equal("House", Application.loadedLevelName);
		Assert.NotNull(World.Player);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
	}

	[Fact]
	public void ContinueRestoresTheSavedLevelSpotAndStatsInTheNextRun()
	{
		World.Saved(() =>
		{
			World.Start("Crypt");
			Levels.Menu();
			Host.Frame();
			World.Player.transform.position = new Vector3(5, 1, 5);
			PlayerPrefs.SetInt("GamePlayed", 1);
			PlayerPrefs.SetInt("Gold", 42);
			PlayerPrefs.SetInt("savedDay", 7);
			PlayerPrefs.SetString("HasTape", "True");
			Host.Frame();
			Assert.Equal("Crypt", PlayerPrefs.GetString("LastLevel"));
			// Quitting ends the first run. The boot below must restore the level, position, gold,
			// tape flag and day from the stored prefs, while hunger comes back at 100.
			Application.Quit();

			World.Boot();
			Host.Level("Crypt", null);
			Host.PressGui("Continue");
			Host.Frame();
			Assert.Equal("Crypt", Application.loadedLevelName);
			Assert.Equal(new Vector3(5, 1, 5), World.Player.transform.position);
			Assert.Equal(42, PlayerStates.gold);
			Assert.Equal("True", PlayerStates.hasTape);
			Assert.Equal(7, Schedule.day);
			Assert.Equal(100, PlayerStates.hunger);
		});
	}

	[Fact]
	public void WithoutASavedGameContinueDoesNothing()
	{
		World.Boot();
		// With no GamePlayed key the Continue button is drawn, but pressing it stays on Menu and
		// spawns no player. Setting GamePlayed to 2 hides the button from the next frame.
		Assert.True(World.Shows("Continue"));
		Host.PressGui("Continue");
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Null(World.Player);
		PlayerPrefs.SetInt("GamePlayed", 2);
		Host.Frame();
		Assert.False(World.Shows("Continue"));
	}

	[Fact]
	public void QuitButtonEscAndTheCursor()
	{
		World.Boot();
		Host.PressGui("Quit");
		Host.Frame();
		Assert.True(Host.quit);

		World.Boot();
		World.Key("Esc");
		Assert.True(Host.quit);

		// In Crypt the cursor starts locked and hidden, and Esc frees it and quits. In The Final
		// Showdown, an unlock set by hand is expected to hold through a frame.
		World.Start("Crypt");
		Assert.True(Screen.lockCursor);
		Assert.False(Cursor.visible);
		World.Key("Esc");
		Assert.False(Screen.lockCursor);
		Assert.True(Cursor.visible);
		Assert.True(Host.quit);
		Host.Load("The Final Showdown");
		Screen.lockCursor = false;
		Host.Frame();
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void TextBoxAndActionBoxShowWhatScriptsSet()
	{
		World.Start("Crypt");
		var mewl = World.Thing<Mewl>();
		mewl.dialogue = "> (MEWL) SAYS: \"MEW\"";
		var gold = World.Thing<GoldBars>("Gold Bars", 0, 1, 1);
		Host.Frame();
		Assert.True(World.Shows("> WELCOME TO THE 'SEIKLUS CRYPT' - AN UNFORGETTABLE EXPERIENCE IN ACTIVE LEARNING"));
		Host.Click(mewl.gameObject);
		Host.Click(gold.gameObject);
		Host.Frame();
		// The two boxes are told apart by their rect: the text box has a positive y and the action
		// box has y 0. After The Final Showdown loads, only the text box is drawn.
		Assert.Contains(Host.screen, d => d.kind == "box" && d.rect.y > 0 && d.text == "> (MEWL) SAYS: \"MEW\"");
		Assert.Contains(Host.screen, d => d.kind == "box" && d.rect.y == 0 && d.text == "> You got 6 [[GOLD BARS]]!");
		Host.Load("The Final Showdown");
		Host.Frame();
		Assert.Equal(new[] { "> (MEWL) SAYS: \"MEW\"" }, Host.screen.Where(d => d.kind == "box").Select(d => d.text));
	}

	[Fact]
	public void PissBarShowsThePissAgainstItsMaximum()
	{
		World.Start("House");
		PlayerStates.piss = 50.7f;
		Host.Frame();
		// The label truncates 50.7 to 50. The bar width is a fifth of the screen scaled by 50.7 /
		// 100 = 0.507. Two upgrades raise the maximum to 200, and at zero piss neither the group
		// nor the label is drawn.
		Assert.True(World.Shows("50 / 100"));
		Assert.Equal(Screen.width / 5 * 0.507f, Host.screen.Single(d => d.kind == "group").rect.width, 2);
		PlayerStates.pissUpgrades = 2;
		Host.Frame();
		Assert.True(World.Shows("50 / 200"));
		PlayerStates.piss = 0;
		Host.Frame();
		Assert.DoesNotContain(Host.screen, d => d.kind == "group" || d.kind == "label");
	}

	[Fact]
	public void FadeAndObjectsKeptAcrossLoads()
	{
		World.Start("House");
		var fade = Camera.main.GetComponent<Fade>();
		var kept = new GameObject("Kept");
		kept.AddComponent<DoNotDestroy>();
		var dropped = new GameObject("Dropped");
		// Reads the alpha of the one fade-out texture drawn in the current frame.
		float Alpha() { return Host.screen.Single(d => d.texture == fade.fadeOutTexture).alpha; }
		Host.Run(1f);
		float opened = Alpha();
		// After one second the fade-in sits between 0.6 and 0.75. fadeOut raises it, and the first
		// frame after a level load starts high and then falls. Only the DoNotDestroy object
		// survives the load, and redFade swaps in the explosion texture.
		Assert.InRange(opened, 0.6f, 0.75f);
		Camera.main.SendMessage("fadeOut");
		Host.Run(0.5f);
		Assert.True(Alpha() > opened);
		Application.LoadLevel("Crypt");
		Host.Frame();
		float loaded = Alpha();
		Host.Frame();
		Assert.True(Alpha() < loaded);
		Assert.True(kept);
		Assert.False(dropped);
		Fade.redFade = true;
		Host.Frame();
		Assert.Contains(Host.screen, d => d.texture == fade.explosionTexture);
		Assert.DoesNotContain(Host.screen, d => d.texture == fade.fadeOutTexture);
	}
}
