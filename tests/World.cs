using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game in the level it needs: the example's prefabs, with the player,
/// crosshair and manager spawned as Intro spawns them, the player at (0, 1, 0).
/// </summary>
static class World
{
	public static GameObject Player { get { return GameObject.Find("First Person Controller(Clone)"); } }

	/// <summary>The example's levels and prefabs, the game opened in this level.</summary>
	public static void Boot(string level = "Menu", System.Action build = null)
	{
		Host.Reset();
		Levels.Prefabs();
		Levels.Register();
		if (!new[] { "Menu", "Intro", "House" }.Contains(level))
			Host.Level(level, build);
		Host.Load(level);
		Host.Frame();
	}

	/// <summary>A game under way in this level; build makes the level's objects on every load.</summary>
	public static void Start(string level, System.Action build = null)
	{
		Host.Reset();
		Levels.Prefabs();
		Levels.Register();
		if (!new[] { "Menu", "Intro", "House" }.Contains(level))
			Host.Level(level, build);
		Object.Instantiate(Levels.player, Levels.player.transform.position, Levels.player.transform.rotation);
		Object.Instantiate(Levels.crosshair, Levels.crosshair.transform.position, Levels.crosshair.transform.rotation);
		Object.Instantiate(Levels.manager, Levels.manager.transform.position, Levels.manager.transform.rotation);
		Host.Load(level);
		Host.Frame();
	}

	/// <summary>Runs that keep PlayerPrefs in a file between them, as a player's save is kept.</summary>
	public static void Saved(System.Action runs)
	{
		Host.prefsFile = Path.GetTempFileName();
		try
		{
			runs();
		}
		finally
		{
			File.Delete(Host.prefsFile);
			Host.prefsFile = null;
		}
	}

	/// <summary>Seeds Random so that the next Range(1, 100) is a roll that is wanted.</summary>
	public static void Roll(System.Func<int, bool> wanted)
	{
		int seed = 0;
		for (Random.InitState(seed); !wanted(Random.Range(1, 100)); Random.InitState(++seed)) { }
		Random.InitState(seed);
	}

	/// <summary>An object with an AudioSource and the script, one unit from the player unless placed.</summary>
	public static T Thing<T>(string name = null, float x = 1, float y = 1, float z = 0) where T : Component, new()
	{
		var go = new GameObject(name ?? typeof(T).Name);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	/// <summary>An object that the level holds switched off.</summary>
	public static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>A shop or prompt menu: a GUITexture with its text child, hidden until opened; returns the child.</summary>
	public static GameObject Menu(string name, string text)
	{
		var menu = new GameObject(name);
		menu.AddComponent<GUITexture>();
		var child = Host.Child(menu, text);
		child.AddComponent<GUIText>();
		child.SetActive(false);
		return child;
	}

	/// <summary>A key press read in the next frame's Update.</summary>
	public static void Key(string key)
	{
		Host.Press(key);
		Host.Frame();
	}

	/// <summary>Hits from the player's piss.</summary>
	public static void Piss(GameObject target, int hits, bool trigger = false)
	{
		var piss = new GameObject("Piss(Clone)");
		for (int i = 0; i < hits; i++)
			if (trigger)
				Host.Trigger(target, piss);
			else
				Host.Collide(target, piss);
		Object.Destroy(piss);
	}

	/// <summary>The level loaded and the player standing there, facing yaw.</summary>
	public static void Arrived(string level, Vector3 at, float yaw)
	{
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(at, Player.transform.position);
		Assert.Equal(yaw, Player.transform.eulerAngles.y, 2);
	}

	public static bool Shows(string text) { return Host.screen.Any(d => d.text == text); }
}
