/*
 * Tests for the endgame scripts: the tear-triggered world end, the falling moon, the two end
 * screens, the final door and the Final Showdown. Point and Prefab build the named markers and
 * prefabs that the scripts look up, and Showdown assembles the whole showdown scene before any
 * frame runs. Each test then drives time with Host.Frame or Host.Run. It checks the scene with
 * GameObject.Find, shared static flags such as CharacterMotor.canControl and Fade.redFade, the
 * loaded level and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndingTests
{
	/// <summary>
	/// An empty marker at a position; the scripts under test find such targets by name, as with the
	/// CartEnd and Dendy points in Showdown.
	/// </summary>
	static GameObject Point(string name, float x, float y, float z)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The AudioSource is added before T, so it is already on the object when T is added.
	/// </summary>
	static GameObject Prefab<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		var go = Host.Prefab(name);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<AudioSource>();
		go.AddComponent<T>();
		return go;
	}

	/// <summary>Counts the fadeOut messages that reach the camera.</summary>
	class Fades : MonoBehaviour
	{
		public int count;

		void fadeOut() { count++; }
	}

	[Fact]
	public void ThreeTearsEndTheWorldAndTheOldGodTakesThePlayerToChaos()
	{
		World.Start("Hellzone");
		var start = World.Thing<EndWorldStart>();
		var play = World.Thing<HellzoneEndWorldPlay>();
		play.crystal = World.Hidden("Crystal");
		play.endAnimation = "End";
		var crystalAnimation = play.gameObject.AddComponent<Animation>();
		var god = World.Thing<OldGodReturn>("Old God");
		god.gameObject.AddComponent<Animation>()["Ascend"].length = 2;
		var fades = Camera.main.gameObject.AddComponent<Fades>();
		Host.Frame();
		// At two tears the trigger does nothing and the crystal stays hidden. At three it takes
		// control away at once, and the next frame shows the crystal, plays its End clip once,
		// saves WorldEnded and starts the god's lines.
		PlayerStates.tearOfGodCount = 2;
		Host.Trigger(start.gameObject, World.Player);
		Host.Frame();
		Assert.Null(GameObject.Find("Crystal"));
		PlayerStates.tearOfGodCount = 3;
		Host.Trigger(start.gameObject, World.Player);
		Assert.False(CharacterMotor.canControl);
		Host.Frame();
		Assert.NotNull(GameObject.Find("Crystal"));
		Assert.Equal(new[] { "End" }, crystalAnimation.played);
		Assert.Equal("True", PlayerPrefs.GetString("WorldEnded"));
		Assert.Contains("THE OLD GOD WAKES", TextBox.dialogue);
		// Ascend is given a length of 2 seconds. The level is still Hellzone 1.5 seconds on and
		// Chaos by 3.1, with exactly one fadeOut received and control given back.
		Host.Run(1.5f);
		Assert.Equal("Hellzone", Application.loadedLevelName);
		Host.Run(1.6f);
		World.Arrived("Chaos", new Vector3(-3.75f, -1.5f, 8.25f), 0);
		Assert.Equal(1, fades.count);
		Assert.True(CharacterMotor.canControl);
		Assert.Equal("> (CHAOS) SAYS: \"HI!\"", TextBox.dialogue);
	}

	[Fact]
	public void TheMoonFallsWhileTheGoddessTalksThenTheBadEnd()
	{
		World.Start("Above The Earth");
		var moon = World.Thing<MoonMove>("Moon", 0, 0, 0);
		moon.planet = Point("Planet", 0, 0, 1000).transform;
		moon.speed = 10;
		World.Thing<MoonCrash>("Crash");
		Host.Frame();
		Assert.Contains("YOU FOOL!", TextBox.dialogue);
		Host.Run(4f);
		Assert.Contains("I STILL CAN'T BELIEVE THIS!", TextBox.dialogue);
		// The moon moves at speed 10 along z from the origin toward the planet at z = 1000,
		// trailing by at most half a unit: at Time.time 4.0, z must lie in 39.5..40.
		Assert.InRange(moon.transform.position.z, 10 * Time.time - 0.5f, 10 * Time.time);
		Host.Run(8f);
		Assert.Contains("I'M GONNA CRY", TextBox.dialogue);
		Host.Run(3.1f);
		Assert.Equal("Above The Earth", Application.loadedLevelName);
		// The bad end loads between about 15.1 and 16.1 seconds in; after that the player, manager
		// and crosshair clones are all gone.
		Host.Run(1f);
		Assert.Equal("BadEnd", Application.loadedLevelName);
		Assert.Null(World.Player);
		Assert.Null(GameObject.Find("Manager(Clone)"));
		Assert.Null(GameObject.Find("Crosshair(Clone)"));
	}

	[Theory]
	[InlineData("BadEnd", "BAD END. START NEW GAME.")]
	[InlineData("GoodEnd", "GOOD END. START NEW GAME.")]
	public void TheEndScreensWipeTheSaveOnZ(string level, string line)
	{
		// World.Boot takes a setup that builds the camera and the End object, with its AudioSource
		// and the end-screen script for this case.
		World.Boot(level, () =>
		{
			Levels.MainCamera(new GameObject("Camera"));
			var end = new GameObject("End");
			end.AddComponent<AudioSource>();
			if (level == "BadEnd")
				end.AddComponent<BadEnd>();
			else
				end.AddComponent<GoodEnd>();
		});
		Assert.Contains(Host.screen, d => d.kind == "box" && d.text.Contains(line));
		// GamePlayed is set to 1 and the cursor is hidden, so pressing z must visibly reset both
		// as well as loading Menu; the end line itself is read from the recorded GUI boxes.
		PlayerPrefs.SetInt("GamePlayed", 1);
		Cursor.visible = false;
		World.Key("z");
		Host.Run(1.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("GamePlayed"));
		Assert.True(Cursor.visible);
	}

	[Fact]
	public void TheFinalDoorLeadsToTheGoodEnd()
	{
		World.Start("Epilogue");
		var door = World.Thing<EpilogueFinalDoor>("Final Door", 0, 1, 5.5f);
		Host.Frame();
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		Assert.Equal("Epilogue", Application.loadedLevelName);
		// From the starting spot the click does nothing; at (0, 1, 1) the player is 4.5 units from
		// the door at (0, 1, 5.5), which is near enough.
		World.Player.transform.position = new Vector3(0, 1, 1);
		Host.Click(door.gameObject);
		Host.Run(1.1f);
		Assert.Equal("GoodEnd", Application.loadedLevelName);
		Assert.Null(World.Player);
		Assert.Null(GameObject.Find("Manager(Clone)"));
		Assert.Null(GameObject.Find("Crosshair(Clone)"));
	}

	/// <summary>The Final Showdown as its level holds it: the points the ship and carts head for, the player's models and the prefabs.</summary>
	static FinalBattle Showdown()
	{
		World.Start("The Final Showdown");
		Point("CartEnd1", -40, 0, 60);
		Point("CartEnd1Low", -40, 40, 60);
		Point("CartEnd2", 40, 0, 60);
		Point("CartEnd2Low", 40, 40, 60);
		// Each of these markers sits at x equal to its name's length, so every name gets its own
		// spot: DendyEnd1 at (9, 30, 50) and Landing End Point at (17, 30, 50).
		foreach (var name in new[] { "DendyEnd1", "Landing End Point", "Landing Start Point", "DendyBombEnd", "DendyBomb2End", "DendyStart1", "DendyBombStart", "DendyBomb2Start" })
			Point(name, name.Length, 30, 50);
		var battle = World.Thing<FinalBattle>("Final Battle");
		battle.playerRobotFighter = World.Hidden("Robot Fighter");
		battle.playerFull = new GameObject("Player Full");
		// Only the full model gets its own object and the other five share one, so the hiding of
		// Player Full can be checked by name.
		battle.playerHungry = battle.playerEmpty = battle.playerFullCyborg = battle.playerHungryCyborg = battle.playerEmptyCyborg = new GameObject("Other Model");
		var cart = Prefab<DendyCartMove>("DendyCart");
		cart.AddComponent<Renderer>();
		cart.AddComponent<DendyCartColor>();
		var spawners = new[] { Prefab<CartSpawn>("CartSpawn1", -10, 5, 0), Prefab<CartSpawn>("CartSpawn2", 10, 5, 0), Prefab<CartSpawn>("CartSpawn1Low", -10, 35, 0), Prefab<CartSpawn>("CartSpawn2Low", 10, 35, 0) };
		foreach (var spawner in spawners)
		{
			spawner.GetComponent<CartSpawn>().dendyCart = cart;
			spawner.GetComponent<CartSpawn>().waitTime = 5;
		}
		battle.cartSpawn1 = spawners[0];
		battle.cartSpawn2 = spawners[1];
		battle.cartSpawn3 = spawners[2];
		battle.cartSpawn4 = spawners[3];
		battle.dendyShipObj = Prefab<DendyShip>("DendyShip", 0, 30, 0);
		battle.dendyShipObj.GetComponent<DendyShip>().bomb = Prefab<DendyBomb>("DendyBomb");
		battle.dendyBombBig = Prefab<Bomb>("DendyBombBig");
		return battle;
	}

	[Fact]
	public void TheFinalShowdownPlaysItsTimelineToTheEpilogue()
	{
		var battle = Showdown();
		Host.Frame();
		// The first frame hands the player over to the cutscene: mouse look is off on both player
		// and camera, there is no control, the robot fighter is shown and Player Full is hidden.
		Assert.False(World.Player.GetComponent<MouseLook>().enabled);
		Assert.False(Camera.main.GetComponent<MouseLook>().enabled);
		Assert.False(CharacterMotor.canControl);
		Assert.NotNull(GameObject.Find("Robot Fighter"));
		Assert.Null(GameObject.Find("Player Full"));
		Assert.Contains("WE MADE IT!", TextBox.dialogue);
		Host.Run(6.5f);
		Assert.NotNull(GameObject.Find("CartSpawn1(Clone)"));
		Assert.NotNull(GameObject.Find("DendyCart(Clone)"));
		Host.Run(31f);
		var ship = GameObject.Find("DendyShip(Clone)").GetComponent<DendyShip>();
		// The ship reaches stage 2 about 37.5 seconds in and stage 4, with a bomb out, about 53.5
		// seconds in.
		Assert.Equal(2, ship.stage);
		Host.Run(16f);
		Assert.Equal(4, ship.stage);
		Assert.NotNull(GameObject.Find("DendyBomb(Clone)"));
		bool red = false;
		// Runs frame by frame until the level changes, at most 6500 frames, noting whether the red
		// fade was ever on. The fade must be off again when the Epilogue loads, at about 175
		// seconds.
		for (int i = 0; i < 6500 && Application.loadedLevelName == "The Final Showdown"; i++)
		{
			Host.Frame();
			red |= Fade.redFade;
		}
		Assert.True(red);
		Assert.False(Fade.redFade);
		Assert.InRange(Time.time, 174f, 176f);
		World.Arrived("Epilogue", new Vector3(-13, -4.45f, -26), 45);
		Assert.True(World.Player.GetComponent<MouseLook>().enabled);
		Assert.True(Camera.main.GetComponent<MouseLook>().enabled);
		Assert.True(CharacterMotor.canControl);
	}

	[Fact]
	public void CartsShipBombsBulletsAndButtons()
	{
		var battle = Showdown();
		// The battle script is disabled so its timeline spawns nothing, and each piece is
		// instantiated by hand instead.
		battle.enabled = false;
		var explosion = Host.Prefab("Explosion");
		battle.dendyShipObj.GetComponent<DendyShip>().bomb.GetComponent<DendyBomb>().explosion = explosion;
		battle.dendyBombBig.GetComponent<Bomb>().explosion = explosion;
		Object.Instantiate(battle.cartSpawn1, new Vector3(-10, 5, 0), Quaternion.identity);
		Host.Frame();
		var cart = GameObject.Find("DendyCart(Clone)");
		Host.Run(1f);
		Assert.Equal(1f, cart.GetComponent<Renderer>().material.color.a);
		Assert.Equal(GameObject.Find("CartEnd1").transform.position, cart.transform.position);
		// One second after spawning, the first cart is opaque and standing on CartEnd1. Renaming
		// it lets Find return the next cart, which appears within 5.5 seconds with a different
		// colour.
		cart.name = "First Cart";
		Host.Run(4.5f);
		var next = GameObject.Find("DendyCart(Clone)");
		Assert.NotEqual(cart.GetComponent<Renderer>().material.color, next.GetComponent<Renderer>().material.color);
		Host.Trigger(World.Thing<DestroyDendyCart>().gameObject, next);
		Host.Frame();
		Assert.False(next);

		var ship = Object.Instantiate(battle.dendyShipObj, new Vector3(0, 30, 0), Quaternion.identity).GetComponent<DendyShip>();
		// Forcing stage 4 sends the ship to DendyBombEnd within half a second, and a bomb is
		// dropped.
		ship.stage = 4;
		Host.Run(0.5f);
		Assert.Equal(GameObject.Find("DendyBombEnd").transform.position, ship.transform.position);
		var bomb = GameObject.Find("DendyBomb(Clone)");
		// A bomb survives hitting an untagged wall; only a Ground-tagged object destroys it and
		// leaves an Explosion clone. The big bomb is gone within 3.1 seconds with nothing to hit.
		Host.Trigger(bomb, new GameObject("Wall"));
		Host.Frame();
		Assert.True(bomb);
		var ground = new GameObject("Floor");
		ground.tag = "Ground";
		Host.Trigger(bomb, ground);
		Host.Frame();
		Assert.False(bomb);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		var big = Object.Instantiate(battle.dendyBombBig, Vector3.zero, Quaternion.identity);
		Host.Run(3.1f);
		Assert.False(big);

		var gun = World.Thing<GunShoot>();
		var bullet = Prefab<Bullet>("Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		bullet.GetComponent<Bullet>().explosion = explosion;
		gun.bullet = new[] { bullet, bullet, bullet, bullet, bullet };
		Host.Frame();
		// Mouse button 1 is held for a single frame. Over the next frame the shot must close on
		// the ship by more than 2 units, and it is destroyed when it hits the ship.
		Host.HoldMouse(1, true);
		Host.Frame();
		Host.HoldMouse(1, false);
		var shot = GameObject.Find("Bullet(Clone)");
		Host.Frame();
		float distance = Vector3.Distance(shot.transform.position, ship.transform.position);
		Host.Frame();
		Assert.True(Vector3.Distance(shot.transform.position, ship.transform.position) < distance - 2);
		Host.Trigger(shot, ship.gameObject);
		Host.Frame();
		Assert.False(shot);

		var buttons = World.Thing<FinalShowdownButtons>();
		buttons.gameObject.AddComponent<GUITexture>();
		// The object carries DoNotDestroy and is read again after the load: its GUITexture is
		// enabled in the showdown and disabled in Epilogue.
		buttons.gameObject.AddComponent<DoNotDestroy>();
		Host.Frame();
		Assert.True(buttons.GetComponent<GUITexture>().enabled);
		Host.Load("Epilogue");
		Host.Frame();
		Assert.False(buttons.GetComponent<GUITexture>().enabled);
	}
}
