/*
 * Checks talking characters. Each test places a speaker near the player, fixes the random roll
 * with World.Roll, clicks the speaker and checks TextBox or ActionBox text, player control,
 * spawned or destroyed objects and saved PlayerPrefs keys. Timed conversations are checked at
 * cumulative Host.Run marks, and several tests set state fields such as relics, day or world flags
 * by hand to reach each branch.
 */
using UnityEngine;
using Xunit;

public class PeopleTests
{
	const string Line = "> (PILGRIME) SAYS: \"HELLO\"";

	/// <summary>
	/// Builds a Pilgrime Village scene with one Pilgrime that holds a known line and a glitch
	/// prefab to spawn, then runs one frame before returning it.
	/// </summary>
	static Dialogue Pilgrime()
	{
		World.Start("Pilgrime Village");
		var d = World.Thing<Dialogue>("Pilgrime");
		d.dialogue = Line;
		d.glitch = Host.Prefab("Glitch Pilgrime");
		Host.Frame();
		return d;
	}

	[Fact]
	public void DialogueShowsItsLineWhenNear()
	{
		var d = Pilgrime();
		// Rolls below 96 take the plain branch. Moving the player to (20, 0, 0) puts the speaker
		// out of reach, so a click leaves the text box null.
		World.Roll(r => r < 96);
		Host.Click(d.gameObject);
		Assert.Equal(Line, TextBox.dialogue);
		TextBox.dialogue = null;
		World.Player.transform.position = new Vector3(20, 0, 0);
		Host.Click(d.gameObject);
		Assert.Null(TextBox.dialogue);
	}

	[Fact]
	public void DialogueInDebuggedAndGlitchedWorldsAndTheRareGlitch()
	{
		var d = Pilgrime();
		PlayerStates.worldDebugged = "True";
		// Roll and world flags combine. A debugged world with a roll of 96 or more appends the hat
		// tip, and a glitched world with a low roll gives a string matching the 0x0000 pattern. A
		// plain world with a high roll shows the load error, destroys the speaker on the next
		// frame, spawns the glitch clone and stores GlitchCount 1.
		World.Roll(r => r >= 96);
		Host.Click(d.gameObject);
		Assert.Equal(Line + " and tips their hat.", TextBox.dialogue);
		PlayerStates.worldDebugged = "False";
		PlayerStates.worldGlitched = "True";
		World.Roll(r => r < 96);
		Host.Click(d.gameObject);
		Assert.Matches("^0x0000[0-9a-z]{4}$", TextBox.dialogue);
		PlayerStates.worldGlitched = "False";
		World.Roll(r => r >= 96);
		Host.Click(d.gameObject);
		Assert.Contains("TEXT NO LOAD", TextBox.dialogue);
		Host.Frame();
		Assert.False(d);
		Assert.NotNull(GameObject.Find("Glitch Pilgrime(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("GlitchCount"));
		d = Pilgrime();
		// With glitchCount at 6, the rare branch shows the save-file line instead and the stored
		// count becomes 7.
		PlayerStates.glitchCount = 6;
		World.Roll(r => r >= 96);
		Host.Click(d.gameObject);
		Assert.Contains("SAVE FILE CORRUPT", TextBox.dialogue);
		Assert.Equal(7, PlayerPrefs.GetInt("GlitchCount"));
	}

	[Fact]
	public void PissNeighborTalksOfThePissManiac()
	{
		World.Start("Pilgrime Village");
		var neighbor = World.Thing<PissNeighborDialogue>();
		// The neighbor's line depends on whether an object named Piss Maniac exists. After it is
		// destroyed and a frame runs, the line changes.
		var maniac = new GameObject("Piss Maniac");
		Host.Frame();
		World.Roll(r => r < 96);
		Host.Click(neighbor.gameObject);
		Assert.Contains("ALWAYS FREAKING ME OUT", TextBox.dialogue);
		Object.Destroy(maniac);
		Host.Frame();
		World.Roll(r => r < 96);
		Host.Click(neighbor.gameObject);
		Assert.Contains("BEGINNING TO MISS", TextBox.dialogue);
	}

	[Fact]
	public void SimpleTalkersShowTheirLines()
	{
		World.Start("Tunnels");
		// As the Detective Joe test below shows, Mummy X in Tunnels is only kept when MummySpawned
		// is set.
		PlayerPrefs.SetInt("MummySpawned", 1);
		var glitch = World.Thing<GlitchDialogue>();
		glitch.dialogue = "> (GLITCH) SAYS: \"0101\"";
		var mewl = World.Thing<Mewl>();
		mewl.dialogue = "> (MEWL) SAYS: \"MEW\"";
		var mummy = World.Thing<MummyX>();
		var big = World.Thing<BigGlitch>();
		Host.Frame();
		Host.Click(glitch.gameObject);
		Assert.Equal("> (GLITCH) SAYS: \"0101\"", TextBox.dialogue);
		Host.Click(mewl.gameObject);
		Assert.Equal("> (MEWL) SAYS: \"MEW\"", TextBox.dialogue);
		Host.Click(mummy.gameObject);
		Assert.Contains("(MUMMY X) SAYS", TextBox.dialogue);
		// Big Glitch answers to being hit with piss rather than to a click.
		World.Piss(big.gameObject, 1);
		Assert.Contains("(BIG GLITCH) SAYS", TextBox.dialogue);
	}

	[Fact]
	public void DetectiveJoeGivesARandomHintAndPoints()
	{
		World.Start("Crypt");
		var joe = World.Thing<DetectiveJoe>();
		var animation = joe.gameObject.AddComponent<Animation>();
		Host.Frame();
		// Rolls up to 25 give the grave-robbers hint and 26 to 50 the knights hint. A talk plays
		// Point and then DetectiveStance.
		World.Roll(r => r <= 25);
		Host.Click(joe.gameObject);
		Assert.Contains("GRAVE ROBBERS", TextBox.dialogue);
		Assert.Equal(new[] { "Point", "DetectiveStance" }, animation.played);
		World.Roll(r => r > 25 && r <= 50);
		Host.Click(joe.gameObject);
		Assert.Contains("BUMBLING KNIGHTS", TextBox.dialogue);
	}

	[Fact]
	public void DetectiveJoeInHellSpawnsMummyX()
	{
		World.Start("Hellzone");
		// Joe stays silent until DendygarHellQuest.dendyMissionTalkedTo is 1. He then sets
		// MummySpawned and DetectiveTalkedTo, and Mummy X survives the Tunnels load. The second
		// run skips the talk and expects Mummy X gone.
		Host.Level("Tunnels", () => World.Thing<MummyX>("Mummy X"));
		var joe = World.Thing<DetectiveJoeHell>();
		Host.Frame();
		Host.Click(joe.gameObject);
		Assert.Null(TextBox.dialogue);
		DendygarHellQuest.dendyMissionTalkedTo = 1;
		Host.Click(joe.gameObject);
		Assert.Contains("'MUMMY X' GUARDING A [BERRY]", TextBox.dialogue);
		Assert.Equal(1, PlayerPrefs.GetInt("MummySpawned"));
		Assert.Equal(1, PlayerPrefs.GetInt("DetectiveTalkedTo"));
		Host.Load("Tunnels");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Mummy X"));

		World.Start("Hellzone");
		Host.Level("Tunnels", () => World.Thing<MummyX>("Mummy X"));
		Host.Load("Tunnels");
		Host.Frame();
		Assert.Null(GameObject.Find("Mummy X"));
	}

	[Fact]
	public void DendygarGivesTheMissionThenReminds()
	{
		World.Start("Hellzone");
		var dendy = World.Thing<DendygarHellQuest>();
		Host.Frame();
		Host.Click(dendy.gameObject);
		// Control is taken for the speech. The mission line is due by 8.1 s and the farewell by
		// 29.1 s, when control returns and DendyMissionTalkedTo is saved as 1; later clicks give
		// the reminder.
		Assert.False(CharacterMotor.canControl);
		Assert.Contains("ROUGH IN THE PAST", TextBox.dialogue);
		Host.Run(8.1f);
		Assert.Contains("DESTROY THE CHAOS GOD", TextBox.dialogue);
		Host.Run(21f);
		Assert.Contains("GOOD LUCK, MY FRIEND", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);
		Assert.Equal(1, PlayerPrefs.GetInt("DendyMissionTalkedTo"));
		Host.Click(dendy.gameObject);
		Assert.Contains("HEAD TO THE CRYPTS", TextBox.dialogue);
	}

	[Fact]
	public void DendygarDatingCountsTheBerries()
	{
		World.Start("Chaos");
		var dendy = World.Thing<DendygarDating>();
		Host.Frame();
		PlayerStates.berries = 3;
		// The first talk ignores the berries held. Only the second mentions the three berries, and
		// DendyTalkedToBefore is stored as lowercase true.
		Host.Click(dendy.gameObject);
		Assert.Contains("IF ONLY I HAD SOME [BERRY]", TextBox.dialogue);
		Host.Click(dendy.gameObject);
		Assert.Contains("THOSE THREE [BERRY]", TextBox.dialogue);
		Assert.Equal("true", PlayerPrefs.GetString("DendyTalkedToBefore"));
	}

	[Fact]
	public void TheMurdererSignsTheTape()
	{
		World.Start("House");
		// On day 3, without the tape the HSM guesses at a fan. With the tape he signs it, sets
		// TapeSigned and reports in the action box, and a third talk only dismisses the player.
		Schedule.day = 3;
		var hsm = World.Thing<HSM>();
		hsm.gameObject.AddComponent<Animation>();
		Host.Frame();
		Host.Click(hsm.gameObject);
		Assert.Contains("A FAN MAYBE?", TextBox.dialogue);
		PlayerStates.hasTape = "True";
		Host.Click(hsm.gameObject);
		Assert.Contains("LET ME SIGN IT!", TextBox.dialogue);
		Assert.Equal("> YOU GOT THE TAPE SIGNED! NOW IT'S WORTH EVEN MORE! SOMEBODY WILL DEFINITELY WANT THIS!", ActionBox.dialogue);
		Assert.Equal("True", PlayerPrefs.GetString("TapeSigned"));
		Host.Click(hsm.gameObject);
		Assert.Contains("LEAVE ME BE", TextBox.dialogue);
	}

	[Fact]
	public void TheYellowDrinkDateEndsOnceAndForAll()
	{
		World.Start("House");
		Schedule.day = 2;
		var hsm = World.Thing<HSMDating>();
		hsm.gameObject.AddComponent<Animation>();
		Host.Frame();
		Host.Click(hsm.gameObject);
		Assert.Contains("I REALLY WISH I HAD A [YELLOW DRINK]", TextBox.dialogue);
		// Holding the yellow drink starts a scene with control off. By 20.1 s the drink is Used
		// both in memory and in prefs, DatingProgress is 1, and the DendyMissionTalkedTo key is
		// absent, so the -1 default is read.
		Dendybar.hasYellowDrink = "True";
		Host.Click(hsm.gameObject);
		Assert.False(CharacterMotor.canControl);
		Host.Run(20.1f);
		Assert.Contains("SO LONELY BACK THERE", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);
		Assert.Equal("Used", Dendybar.hasYellowDrink);
		Assert.Equal("Used", PlayerPrefs.GetString("hasYellowDrink"));
		Assert.Equal(1, PlayerPrefs.GetInt("DatingProgress"));
		Assert.Equal(-1, PlayerPrefs.GetInt("DendyMissionTalkedTo", -1));
		// After the date has ended, a further click leaves hand-set text unchanged for 5.1 s.
		TextBox.dialogue = "> THE END";
		Host.Click(hsm.gameObject);
		Host.Run(5.1f);
		Assert.Equal("> THE END", TextBox.dialogue);
	}

	[Fact]
	public void TheGoddessTakesFiveRelicsToTheFinalShowdown()
	{
		World.Start("Crypt");
		var goddess = World.Thing<GoddessMoronia>();
		Host.Frame();
		// Five relics start the scene. After 17.1 s the player must arrive in The Final Showdown
		// at (0, 10.25, -32) with rotation 0.
		PlayerStates.relics = 5;
		Host.Click(goddess.gameObject);
		Assert.False(CharacterMotor.canControl);
		Assert.Contains("YOU'VE GOT THE RELICS!", TextBox.dialogue);
		Host.Run(17.1f);
		World.Arrived("The Final Showdown", new Vector3(0, 10.25f, -32), 0);
	}

	[Fact]
	public void WithFewerRelicsTheGoddessHurriesByDay()
	{
		World.Start("Crypt");
		var goddess = World.Thing<GoddessMoronia>();
		Host.Frame();
		PlayerStates.relics = 4;
		Host.Click(goddess.gameObject);
		Assert.Contains("SCRAM, NERD!", TextBox.dialogue);
		// With 4 relics the refusal depends on the day: the starting day gives the scram line, day
		// 30 the embarrassed one and day 45 the hurry. None of them leaves Crypt within 20 s.
		Schedule.day = 30;
		Host.Click(goddess.gameObject);
		Assert.Contains("HOW EMBARRASSING", TextBox.dialogue);
		Schedule.day = 45;
		Host.Click(goddess.gameObject);
		Assert.Contains("HURRY IT UP!", TextBox.dialogue);
		Host.Run(20f);
		Assert.Equal("Crypt", Application.loadedLevelName);
	}

	[Fact]
	public void ElizabethTellsAFortuneAndTheDayMovesOn()
	{
		World.Start("Forest");
		var elizabeth = World.Thing<ElizabethFortuneTeller>();
		Host.Frame();
		// A roll up to 25 picks the humanitarian fortune at 3.1 s. By 14.1 s a new day begins and
		// day 2 is saved, control returns in the same level and Elizabeth is destroyed.
		World.Roll(r => r <= 25);
		Host.Click(elizabeth.gameObject);
		Assert.False(CharacterMotor.canControl);
		Host.Run(3.1f);
		Assert.Contains("HUMANITARIAN PROJECTS", TextBox.dialogue);
		Host.Run(11f);
		Assert.Equal("> A NEW DAY!", TextBox.dialogue);
		Assert.Equal(2, Schedule.day);
		Assert.Equal(2, PlayerPrefs.GetInt("savedDay"));
		Assert.True(CharacterMotor.canControl);
		Assert.Equal("Forest", Application.loadedLevelName);
		Assert.False(elizabeth);
	}

	/// <summary>
	/// Builds the day-5 Forest ritual: a bowl wired to four hidden objects it can reveal, a
	/// summoning site pointing at the bowl, an off-day Elizabeth, and the menu text with its text
	/// script.
	/// </summary>
	static ElizabethRitualBowl Ritual(out GameObject text)
	{
		World.Start("Forest");
		Schedule.day = 5;
		var bowl = World.Thing<ElizabethRitualBowl>("Bowl");
		bowl.fortuneElizabethObj = World.Hidden("Fortune Elizabeth");
		bowl.ritualElizabethObj = World.Hidden("Ritual Elizabeth");
		bowl.tape = World.Hidden("Tape");
		bowl.relic = World.Hidden("Relic");
		World.Thing<ElizabethSummoning>("Summoning Site").bowlObj = bowl.gameObject;
		World.Thing<ElizabethOffDay>("Elizabeth");
		text = World.Menu("elizabethMenu", "elizabethText");
		text.AddComponent<ElizabethRitualText>();
		Host.Frame();
		return bowl;
	}

	[Fact]
	public void OnTheFifthDayASeedSummonsTheFortuneTeller()
	{
		var bowl = Ritual(out var text);
		// On day 5 the summoning site stays and the off-day Elizabeth is gone, with fog on at
		// density 0.035.
		Assert.NotNull(GameObject.Find("Summoning Site"));
		Assert.Null(GameObject.Find("Elizabeth"));
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.035f, RenderSettings.fogDensity);
		Host.Click(bowl.gameObject);
		Assert.Equal("> (ELIZABETH OF THE WOODS) SAYS: \"CHOOSE AN OFFERING, MORTAL.\"", TextBox.dialogue);
		Assert.False(CharacterMotor.canControl);
		// The menu text is checked only after two frames.
		Host.Frame();
		Host.Frame();
		Assert.Equal("WHAT IS YOUR DESIRE?:\n(1) [FORTUNE TELL]\nFOR: 1 (SEEDS)\n(2) [TAPE RITUAL]\nFOR: 5 (BONES)\n(3) [GODDESS RELIC]\nFOR: 150 (GOLD BARS)\n(4) EXIT", text.GetComponent<GUIText>().text);
		PlayerStates.seeds = 1;
		// One seed buys the fortune: Fortune Elizabeth appears, seeds drop to 0, control returns
		// and the menu closes. The bowl then no longer opens the menu, and a second site pointing
		// at a different bowl is removed on the next frame.
		World.Key("1");
		Assert.NotNull(GameObject.Find("Fortune Elizabeth"));
		Assert.Equal(0, PlayerPrefs.GetInt("Seeds"));
		Assert.True(CharacterMotor.canControl);
		Assert.False(text.activeSelf);
		Host.Click(bowl.gameObject);
		Assert.False(text.activeSelf);
		World.Thing<ElizabethSummoning>("Summoning Site 2").bowlObj = new GameObject("Bowl 2");
		Host.Frame();
		Assert.Null(GameObject.Find("Summoning Site 2"));
	}

	[Fact]
	public void TheRitualBowlsOtherOffersAndRefusals()
	{
		var bowl = Ritual(out var text);
		Host.Click(bowl.gameObject);
		World.Key("1");
		Assert.Contains("0 SEEDS IS NOT 1", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);
		Host.Click(bowl.gameObject);
		World.Key("3");
		Assert.Contains("A BIT MORE GOLD", TextBox.dialogue);
		PlayerStates.bones = 5;
		Host.Click(bowl.gameObject);
		World.Key("2");
		Assert.NotNull(GameObject.Find("Tape"));
		Assert.NotNull(GameObject.Find("Ritual Elizabeth"));
		Assert.Equal(0, PlayerStates.bones);
		// SummonedToday is reset by hand so the bowl can be used again on the same day.
		PlayerPrefs.SetString("SummonedToday", "False");
		PlayerStates.gold = 150;
		Host.Click(bowl.gameObject);
		World.Key("3");
		Assert.NotNull(GameObject.Find("Relic"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gold", -1));
		PlayerPrefs.SetString("SummonedToday", "False");
		PlayerStates.hasTape = "True";
		// With the tape and the relic held, options 2 and 3 drop out of the menu, and option 4
		// closes it with a dismissive line.
		PlayerPrefs.SetString("HasElizabethRelic", "True");
		Host.Click(bowl.gameObject);
		Host.Frame();
		Host.Frame();
		Assert.Equal("WHAT IS YOUR DESIRE?:\n(1) [FORTUNE TELL]\nFOR: 1 (SEEDS)\n(4) EXIT", text.GetComponent<GUIText>().text);
		World.Key("4");
		Assert.Equal("> (ELIZABETH OF THE WOODS) SAYS: \"WHATEVER.\"", TextBox.dialogue);
		Assert.False(text.activeSelf);
	}

	[Fact]
	public void TheTapeAndTheRelicArePickedUpAndTheDayMovesOn()
	{
		World.Start("Forest");
		var tape = World.Thing<ElizabethTape>();
		tape.gameObject.AddComponent<Collider>();
		Host.Frame();
		// Taking the tape sets HasTape and removes the collider after a frame. After another 1.1 s
		// the day moves to 2 and the tape is destroyed; the relic does the same with the relic
		// count and day 3.
		Host.Click(tape.gameObject);
		Assert.StartsWith("> YOU HAVE OBTAINED A VERY VALUABLE VHS!", ActionBox.dialogue);
		Assert.Equal("True", PlayerPrefs.GetString("HasTape"));
		Host.Frame();
		Assert.Null(tape.GetComponent<Collider>());
		Host.Run(1.1f);
		Assert.Equal(2, Schedule.day);
		Assert.Equal(2, PlayerPrefs.GetInt("savedDay"));
		Assert.False(tape);

		var relic = World.Thing<ElizabethRelic>();
		relic.gameObject.AddComponent<Collider>();
		Host.Frame();
		Host.Click(relic.gameObject);
		Assert.Equal("> YOU HAVE 1 [GODDESS RELICS] OUT OF 5! KEEP GOING!", ActionBox.dialogue);
		Assert.Equal("True", PlayerPrefs.GetString("HasElizabethRelic"));
		Host.Frame();
		Assert.Null(relic.GetComponent<Collider>());
		Host.Run(1.1f);
		Assert.Equal(3, Schedule.day);
		Assert.Equal("> A NEW DAY!", TextBox.dialogue);
	}

	[Fact]
	public void TheMiseryDroneBecomesAFriendAndTakesThePlayerOn()
	{
		World.Start("Forest");
		var text = World.Menu("miseryDroneMenu", "miseryDroneText");
		text.AddComponent<miseryDroneFriendText>();
		var drone = World.Thing<MiseryDroneMakeFriend>();
		// x, y, z, yy and levelName are the destination, checked below as Woods at (3, 1, 4) with
		// rotation 90.
		drone.x = 3;
		drone.y = 1;
		drone.z = 4;
		drone.yy = 90;
		drone.levelName = "Woods";
		Host.Frame();
		Host.Click(drone.gameObject);
		Assert.Contains("S-SO LONELY", TextBox.dialogue);
		Assert.False(CharacterMotor.canControl);
		Host.Frame();
		Assert.Equal("BECOME BEST FRIENDS?\n(Y)es/(N)o?", text.GetComponent<GUIText>().text);
		// Answering yes closes the menu. 1.1 s later the player is in Woods and control is back.
		World.Key("y");
		Assert.Contains("OH GOODY", TextBox.dialogue);
		Assert.False(text.activeSelf);
		Host.Run(1.1f);
		World.Arrived("Woods", new Vector3(3, 1, 4), 90);
		Assert.True(CharacterMotor.canControl);
	}
}
