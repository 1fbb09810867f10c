/*
 * Tests for the scripts that move the player between levels or within one. Most tests start a
 * level, add the script with World.Thing, set its destination fields and run one Host.Frame before
 * the player clicks it or enters its trigger. Host.Run then advances time, and World.Arrived
 * checks the level, position and heading. A level that is still the starting one means no move
 * happened.
 */
using UnityEngine;
using Xunit;

public class DoorTests
{
	/// <summary>
	/// The destination fields are set before Host.Frame, so the door's first frame already has
	/// them; yy is the heading that World.Arrived later checks, here 90.
	/// </summary>
	static Door MakeDoor(string name)
	{
		var door = World.Thing<Door>(name);
		door.x = 4;
		door.y = 2;
		door.z = 8;
		door.yy = 90;
		door.levelName = "Pilgrime Village";
		Host.Frame();
		return door;
	}

	[Fact]
	public void DoorFadesThenMovesThePlayerAndLoadsItsLevel()
	{
		World.Start("Crypt");
		var door = MakeDoor("Door");
		Host.Click(door.gameObject);
		// The level is still Crypt after 0.5 seconds and the player has arrived by 1.1 in all, so
		// the move waits out a fade between those times.
		Host.Run(0.5f);
		Assert.Equal("Crypt", Application.loadedLevelName);
		Host.Run(0.6f);
		World.Arrived("Pilgrime Village", new Vector3(4, 2, 8), 90);
	}

	[Fact]
	public void DoorStaysShutWhenFarOrLockedAndLeadsAGlitchedWorldAstray()
	{
		World.Start("Crypt");
		var door = MakeDoor("Door");
		// Ten units off along x, the click does nothing; (0, 1, 0) is used later as the near spot.
		World.Player.transform.position = new Vector3(10, 1, 0);
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		Assert.Equal("Crypt", Application.loadedLevelName);
		World.Player.transform.position = new Vector3(0, 1, 0);
		door.unlocked = false;
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		Assert.Equal("Crypt", Application.loadedLevelName);
		door.unlocked = true;
		// The flag is the string "True"; with it set, the door ignores its levelName and leads to
		// the glitch level's fixed spot.
		PlayerStates.worldGlitched = "True";
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		World.Arrived("0x0000666F", new Vector3(-32, -62.25f, 100), 0);
	}

	[Fact]
	public void TheBedEndsTheDayStarvesToHellzoneAndEndsOnDay49()
	{
		World.Start("House");
		// The first sleep counts the day up to 2, leaves hunger at 75 and saves both values, while
		// the level stays House.
		Host.Click(GameObject.Find("Bed"));
		Host.Run(1.1f);
		Assert.Equal(2, Schedule.day);
		Assert.Equal(75, PlayerStates.hunger);
		Assert.Equal("> A NEW DAY!", TextBox.dialogue);
		Assert.Equal("House", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("savedDay"));
		Assert.Equal(75, PlayerPrefs.GetInt("savedHunger"));

		// At hunger 25 the next sleep starves the player to Hellzone and resets the saved hunger
		// to 100.
		PlayerStates.hunger = 25;
		Host.Click(GameObject.Find("Bed"));
		Host.Run(1.1f);
		World.Arrived("Hellzone", new Vector3(-10.2f, -3.5f, 10), 135);
		Assert.Contains("STARVED TO DEATH", TextBox.dialogue);
		Assert.Equal(100, PlayerPrefs.GetInt("savedHunger"));

		Host.Load("House");
		World.Player.transform.position = new Vector3(0, 1, 0);
		// On day 49, set with a frame run before the click, sleeping ends in Above The Earth and
		// the day is not counted up.
		Schedule.day = 49;
		Host.Frame();
		Host.Click(GameObject.Find("Bed"));
		Host.Run(1.1f);
		World.Arrived("Above The Earth", new Vector3(0, 18, 96), 180);
		Assert.Equal(49, Schedule.day);
	}

	[Fact]
	public void GlitchDoorMovesThePlayerWithinTheLevel()
	{
		World.Start("0x0000666F");
		var door = World.Thing<GlitchDoor>();
		door.x = 3;
		door.y = 4;
		door.z = 5;
		door.yy = 270;
		Host.Frame();
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		World.Arrived("0x0000666F", new Vector3(3, 4, 5), 270);
	}

	[Fact]
	public void LeyakDoorIsLockedUntilTheKey()
	{
		World.Start("Crypt");
		var door = World.Thing<LeyakDoor>();
		door.x = 1;
		door.levelName = "Leyak House";
		Host.Frame();
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		Assert.Contains("IT'S LOCKED!", TextBox.dialogue);
		// While locked, the door keeps its Inspectable tag and stays clickable; once the key is
		// held, and with only x set, it lands the player at (1, 0, 0).
		Assert.Equal("Inspectable", door.gameObject.tag);
		PlayerStates.hasLeyakKey = "True";
		Host.Frame();
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		World.Arrived("Leyak House", new Vector3(1, 0, 0), 0);
	}

	[Fact]
	public void PissPushesThePissDoorOpen()
	{
		World.Start("Crypt");
		var end = new GameObject("End");
		end.transform.position = new Vector3(0, 1, 3);
		var door = World.Thing<PissDoor>("Piss Door", 0, 1, 1);
		door.endPoint = end;
		door.speed = 50;
		door.x = 7;
		Host.Frame();
		Host.Click(door.gameObject);
		Assert.Contains("THE DOOR WON'T BUDGE!", TextBox.dialogue);
		// One hit of amount 1 moves the door from z = 1 to z = 2 and saves that spot; after the
		// second hit and a frame, the moved flag reads "True".
		World.Piss(door.gameObject, 1);
		Assert.Equal(new Vector3(0, 1, 2), door.transform.position);
		Assert.Equal(new Vector3(0, 1, 2), PlayerPrefsX.GetVector3("PissDoorPosition", Vector3.zero));
		World.Piss(door.gameObject, 1);
		Host.Frame();
		Assert.Equal("True", PlayerPrefs.GetString("PissDoorMoved"));
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		World.Arrived("Ancient Citadel", new Vector3(7, 0, 0), 0);
	}

	[Fact]
	public void HellPortalTakesThePlayerToHellzone()
	{
		World.Start("Crypt");
		var portal = World.Thing<HellPortal>();
		Host.Frame();
		// Only the player entering the portal counts; another object entering changes nothing.
		Host.Trigger(portal.gameObject, new GameObject("Rock"));
		Host.Run(1.1f);
		Assert.Equal("Crypt", Application.loadedLevelName);
		Host.Trigger(portal.gameObject, World.Player);
		Host.Run(1.1f);
		World.Arrived("Hellzone", new Vector3(-10.2f, -3.5f, 10), 135);
	}

	[Fact]
	public void CryptOfficesBeamMovesThePlayerToItsSpot()
	{
		World.Start("Crypt Offices");
		var beam = World.Thing<CryptOfficesBeam>();
		Host.Frame();
		Host.Trigger(beam.gameObject, World.Player);
		Host.Run(1.1f);
		World.Arrived("Crypt Offices", new Vector3(-4, -3, -39), 0);
	}

	[Fact]
	public void GlitchWorldFallDebugsTheWorldOrRestartsTheArea()
	{
		World.Start("0x0000666F");
		PlayerStates.worldGlitched = "True";
		var fall = World.Thing<GlitchWorldFall>();
		Host.Frame();
		Host.Trigger(fall.gameObject, World.Player);
		Host.Run(1.1f);
		World.Arrived("0x0000666F", new Vector3(-32, -62.25f, 100), 0);
		Assert.Contains("YOU HAVE FALLEN", TextBox.dialogue);
		// When BigGlitchBod falls in instead, it is destroyed, the world is marked debugged, the
		// saved glitch flag becomes "False" and the player is sent to House.
		var boss = new GameObject("BigGlitchBod");
		Host.Trigger(fall.gameObject, boss);
		Host.Run(1.1f);
		Assert.False(boss);
		Assert.Equal("True", PlayerStates.worldDebugged);
		Assert.Equal("False", PlayerPrefs.GetString("WorldGlitched"));
		World.Arrived("House", new Vector3(-3.75f, -1.5f, 8.25f), 0);
	}
}
