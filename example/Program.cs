// The example: plays the Unity player's part for a short game through the engine stand-in's host side.
// It builds the few objects that Menu, Intro and House hold (no scene files), then plays: New Game, the
// goddess's first lines, z to skip, the house, a night in the bed, and Esc to quit, which saves. Run
// again, it presses Continue instead and shows the day and level it restored.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Levels
{
	public static GameObject player, crosshair, manager;

	/// <summary>The player, crosshair and manager prefabs that Intro and Continue spawn.</summary>
	public static void Prefabs()
	{
		player = Host.Prefab("First Person Controller");
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<DoNotDestroy>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<MouseLook>();
		player.AddComponent<Collider>();
		MainCamera(Host.Child(player, "Main Camera")).AddComponent<MouseLook>();
		crosshair = Host.Prefab("Crosshair");
		crosshair.AddComponent<DoNotDestroy>();
		crosshair.AddComponent<GUITexture>();
		manager = Host.Prefab("Manager");
		manager.AddComponent<DoNotDestroy>();
		manager.AddComponent<AudioSource>();
		var box = Host.Child(manager, "dialogueBox");
		box.AddComponent<TextBox>();
		box.AddComponent<ActionBox>();
		var bar = box.AddComponent<PissBar>();
		bar.background = new Texture2D(1, 1);
		bar.pissBar = new Texture2D(1, 1);
		box.AddComponent<FPSCenter>();
	}

	/// <summary>A camera tagged MainCamera that fades; its textures are blank placeholders.</summary>
	public static GameObject MainCamera(GameObject go)
	{
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		go.AddComponent<AudioSource>();
		var fade = go.AddComponent<Fade>();
		fade.fadeOutTexture = new Texture2D(1, 1);
		fade.explosionTexture = new Texture2D(1, 1);
		return go;
	}

	/// <summary>The menu scripts stay on one object that outlives the menu, so Continue can save as the game goes.</summary>
	public static void Menu()
	{
		var camera = MainCamera(new GameObject("Menu Camera"));
		var menu = new GameObject("Menu");
		menu.AddComponent<DoNotDestroy>();
		menu.AddComponent<NewGame>().cameraObj = camera;
		var resume = menu.AddComponent<Continue>();
		resume.player = player;
		resume.crosshair = crosshair;
		resume.manager = manager;
		resume.cameraObj = camera;
		menu.AddComponent<MenuQuit>();
		menu.AddComponent<MenuExit>();
	}

	public static void Intro()
	{
		var camera = MainCamera(new GameObject("Intro Camera"));
		new GameObject("dialogueBox").AddComponent<TextBox>();
		var intro = new GameObject("Intro");
		intro.SetActive(false);
		var script = intro.AddComponent<Intro>();
		script.player = player;
		script.crosshair = crosshair;
		script.manager = manager;
		script.cameraObj = camera;
		script.dendygarObj = Picture("Dendygar");
		script.chaosgodObj = Picture("Chaos God");
		script.goddessrelicObj = Picture("Goddess Relics");
		intro.SetActive(true);
	}

	static GameObject Picture(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>House: a bed next to where the player lands; a night in it wakes the player by the bed.</summary>
	public static void House()
	{
		var bed = new GameObject("Bed");
		bed.transform.position = new Vector3(2, 0.5f, 0);
		bed.AddComponent<AudioSource>();
		var door = bed.AddComponent<Door>();
		door.x = 1;
		door.y = 1;
		door.z = 0;
		door.levelName = "House";
	}

	public static void Register()
	{
		Host.Level("Menu", Menu);
		Host.Level("Intro", Intro);
		Host.Level("House", House);
	}
}

public static class Program
{
	static void Show(string step)
	{
		Console.WriteLine("== " + step + " (level " + Application.loadedLevelName + ", day " + Schedule.day + ")");
		foreach (var d in Host.screen.Where(d => d.text != null))
			Console.WriteLine("   [" + d.kind + "] " + d.text);
	}

	public static void Main(string[] args)
	{
		Host.prefsFile = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		Host.Reset();
		Levels.Prefabs();
		Levels.Register();
		Host.Load("Menu");
		Host.Frame();
		Show("Menu");
		if (PlayerPrefs.GetInt("GamePlayed") == 1)
		{
			Host.PressGui("Continue");
			Host.Run(0.1f);
			Show("Continue: the saved game is back");
			Console.WriteLine("   hunger " + PlayerStates.hunger + ", player at " + GameObject.Find("First Person Controller(Clone)").transform.position);
		}
		else
		{
			Host.PressGui("New Game");
			Host.Run(0.1f);
			Show("New Game: the intro");
			Host.Run(3f);
			Show("The goddess speaks on");
			Host.Run(5f);
			Show("And on");
			Host.Press("z");
			Host.Run(0.1f);
			Show("z skips to the house");
			Host.Click(GameObject.Find("Bed"));
			Host.Run(1.2f);
			Show("A night in the bed");
			Console.WriteLine("   hunger " + PlayerStates.hunger);
		}
		Host.Press("Esc");
		Host.Frame();
		Console.WriteLine(Host.quit ? "== Esc: the game quit and saved to " + Host.prefsFile : "== Esc: still running");
	}
}
