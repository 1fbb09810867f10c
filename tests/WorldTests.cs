/*
 * Tests of level behaviour, each starting a fresh game with World.Start, then driving it through
 * Host.Load, Host.Frame, Host.Click and Host.Run and checking the scene, PlayerPrefs and static
 * state. Objects made in the build callback are made again on every load of that level, so a
 * reload runs their setup afresh. Objects made after Start exist only in the current scene.
 */
using System;
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void WhoIsThereDependsOnTheDay()
	{
		World.Start("Village", () =>
		{
			var now = World.Thing<Phase>("Days 3 to 5");
			now.phaseStart = 3;
			now.nextPhaseStart = 6;
			var later = World.Thing<Phase>("Days 6 to 8");
			later.phaseStart = 6;
			later.nextPhaseStart = 9;
			World.Thing<HSM>("HSM");
			World.Thing<HSMDating>("HSM Dating");
			World.Thing<ElizabethOffDay>("Elizabeth");
		});
		// Day 4 falls in the first phase's range (phaseStart 3 up to nextPhaseStart 6), so only
		// that phase is expected to remain. HSM and HSM Dating are expected to swap places between
		// days 4 and 6.
		Schedule.day = 4;
		Host.Load("Village");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Days 3 to 5"));
		Assert.Null(GameObject.Find("Days 6 to 8"));
		Assert.Null(GameObject.Find("HSM"));
		Assert.NotNull(GameObject.Find("HSM Dating"));
		Assert.NotNull(GameObject.Find("Elizabeth"));
		Schedule.day = 6;
		Host.Load("Village");
		Host.Frame();
		Assert.Null(GameObject.Find("Days 3 to 5"));
		Assert.NotNull(GameObject.Find("Days 6 to 8"));
		Assert.NotNull(GameObject.Find("HSM"));
		Assert.Null(GameObject.Find("HSM Dating"));
		// On day 4 Elizabeth was still found; on day 5 her object is expected to be gone.
		Schedule.day = 5;
		Host.Load("Village");
		Host.Frame();
		Assert.Null(GameObject.Find("Elizabeth"));
	}

	[Fact]
	public void TheBorgHeadMakesThePlayerACyborg()
	{
		World.Start("Crypt Offices", () =>
		{
			var made = World.Thing<CryptBorgHead>("Borg Head");
			made.porpFace = new GameObject("Porp Face");
			made.porpFace.AddComponent<Renderer>();
			made.screenMaterial = new Material();
		});
		// Start's first load runs before cyborgImplantAvailable is set, and the head is expected
		// to be absent then. The reload after setting the pref finds it.
		Assert.Null(GameObject.Find("Borg Head"));
		PlayerPrefs.SetString("cyborgImplantAvailable", "True");
		Host.Load("Crypt Offices");
		Host.Frame();
		var head = GameObject.Find("Borg Head").GetComponent<CryptBorgHead>();
		// The click is expected to store the states as the strings "True" and "False", give the
		// face renderer the very same screenMaterial instance, and remove the head.
		Host.Click(head.gameObject);
		Assert.Equal("True", PlayerStates.isCyborg);
		Assert.Equal("True", PlayerPrefs.GetString("IsCyborg"));
		Assert.StartsWith("> YOU'RE A CYBORG NOW!", ActionBox.dialogue);
		Assert.Same(head.screenMaterial, GameObject.Find("Porp Face").GetComponent<Renderer>().material);
		Assert.Null(GameObject.Find("Borg Head"));
		Assert.Equal("False", PlayerPrefs.GetString("cyborgImplantAvailable"));
	}

	[Fact]
	public void TheMewlTruckMovesInTheDebuggedWorld()
	{
		World.Start("Pilgrime Village");
		var truck = World.Thing<MewlTruck>("Truck");
		truck.movedSpot = new GameObject("Moved Spot");
		truck.movedSpot.transform.position = new Vector3(9, 0, 9);
		// Hidden makes the entrance inactive, and GameObject.Find skips inactive objects, so a
		// null result means the truck left it off.
		truck.mewlEntrance = World.Hidden("Mewl Entrance");
		Host.Frame();
		Assert.Null(GameObject.Find("Mewl Entrance"));
		PlayerStates.worldDebugged = "True";
		// A second truck is built after worldDebugged is set, because the first one has already
		// had its frame. It is expected to move to Moved Spot's (9, 0, 9) and show the entrance.
		truck = World.Thing<MewlTruck>("Truck 2");
		truck.movedSpot = GameObject.Find("Moved Spot");
		truck.mewlEntrance = World.Hidden("Mewl Entrance");
		Host.Frame();
		Assert.Equal(new Vector3(9, 0, 9), truck.transform.position);
		Assert.NotNull(GameObject.Find("Mewl Entrance"));
	}

	[Fact]
	public void APilgrimeTurnedCyborgStaysOne()
	{
		World.Start("Pilgrime Village", () =>
		{
			var made = World.Thing<PilgrimeSwitcher>("Switcher");
			made.skeletalPilgrime = new GameObject("Skeletal");
			made.cyborgPilgrime = new GameObject("Cyborg");
		});
		Assert.NotNull(GameObject.Find("Skeletal"));
		Assert.Null(GameObject.Find("Cyborg"));
		GameObject.Find("Switcher").GetComponent<PilgrimeSwitcher>().pilgrimeTurnedCyborgState = true;
		Host.Frame();
		Assert.Null(GameObject.Find("Skeletal"));
		// The reload rebuilds the Switcher with its field unset, yet the cyborg is expected to
		// show. So the turned state has to be kept outside the new component.
		Host.Load("Pilgrime Village");
		Host.Frame();
		Assert.Null(GameObject.Find("Skeletal"));
		Assert.NotNull(GameObject.Find("Cyborg"));
	}

	[Fact]
	public void TheJukeboxPlaysAndStops()
	{
		World.Start("Dendybar");
		var jukebox = World.Thing<Jukebox>();
		Host.Frame();
		var source = jukebox.GetComponent<AudioSource>();
		Host.Click(jukebox.gameObject);
		Assert.True(source.isPlaying);
		Host.Click(jukebox.gameObject);
		Assert.False(source.isPlaying);
		// The jukebox sits at (1, 1, 0), so from x = 20 the click is expected to be ignored.
		World.Player.transform.position = new Vector3(20, 0, 0);
		Host.Click(jukebox.gameObject);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void LooksAndSounds()
	{
		World.Start("Crypt");
		var click = World.Thing<AnimationOnClick>();
		click.animateObject = new GameObject("Animated");
		var animation = click.animateObject.AddComponent<Animation>();
		var first = new Texture2D(1, 1);
		var second = new Texture2D(1, 1);
		var go = new GameObject("Animated GUI");
		go.SetActive(false);
		go.AddComponent<GUITexture>();
		go.AddComponent<AnimateGUI>().myTextures = new[] { first, second };
		go.SetActive(true);
		// From the sprite at (1, 1, 5) to the player at (0, 1, 0) the offset is (-1, 0, -5).
		// Atan2(-1, -5) gives about -168.69 degrees, and adding 360 gives about 191.31, the yaw
		// that eulerAngles reports. Both are at the same height, so forward.y stays 0.
		var face = World.Thing<FaceLookAt>("Sprite", 1, 1, 5);
		var flow = World.Thing<MaterialFlow>();
		flow.gameObject.AddComponent<Renderer>();
		var jitter = World.Thing<PissRotPosRandom>("Piss", 3, 3, 3);
		var interval = World.Thing<PlayClipAtInterval>();
		interval.playAtStartup = true;
		interval.lowTime = 1;
		interval.endTime = 3;
		var later = World.Thing<PlayClipAtInterval>();
		later.clipToPlay = new AudioClip();
		later.lowTime = 1;
		later.endTime = 1;
		// The later clip has lowTime and endTime both 1 and does not play at startup, so no
		// one-shot is expected in the first frame. Over Host.Run(4f) it is expected to play four,
		// one per second.
		Host.Frame();
		Assert.Equal(0, later.GetComponent<AudioSource>().oneShots);
		Host.Click(click.gameObject);
		Assert.Equal(new[] { "default" }, animation.played);
		Assert.Same(first, go.GetComponent<GUITexture>().texture);
		Host.Run(0.1f);
		Assert.Same(second, go.GetComponent<GUITexture>().texture);
		Assert.Equal(0f, face.transform.forward.y, 3);
		Assert.Equal(Math.Atan2(-1, -5) * 180 / Math.PI + 360, face.transform.eulerAngles.y, 2);
		Assert.Equal(Time.time * 0.5f, flow.GetComponent<Renderer>().material.mainTextureOffset.y);
		Assert.InRange(Vector3.Distance(jitter.transform.position, new Vector3(3, 3, 3)), 0f, 0.05f);
		Host.Run(4f);
		Assert.Equal(4, later.GetComponent<AudioSource>().oneShots);
		Assert.Empty(Host.log);
	}

	[Fact]
	public void GodWarnsOfTheDietOutsideTheFirstLevel()
	{
		// Re-enabling Mood in House is expected to leave TextBox.dialogue null. After loading
		// Crypt, the same toggle is expected to add the diet warning. Each SetActive(false) then
		// SetActive(true) enables it anew.
		World.Start("House");
		var empty = Host.Child(World.Player, "PlayerEmpty");
		empty.AddComponent<Mood>();
		empty.SetActive(false);
		empty.SetActive(true);
		Assert.Null(TextBox.dialogue);
		Host.Load("Crypt");
		Host.Frame();
		empty.SetActive(false);
		empty.SetActive(true);
		Assert.Contains("YOU CAN'T JUST NEGLECT YOUR DIET THOUGH!", TextBox.dialogue);
	}
}
