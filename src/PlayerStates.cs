using System;
using UnityEngine;

/// <summary>
/// The player's stats, shared by every script. Flags hold the strings "True" and "False"; a new game
/// starts with full hunger, one wallet and one piss upgrade.
/// </summary>
[Serializable]
public class PlayerStates : MonoBehaviour
{
	public static int hunger = 100;
	public static float piss;
	public static int wallet = 1;
	public static int pissUpgrades = 1;
	public static int gold;
	public static int mdPoints;
	public static int seeds;
	public static int meats;
	public static int crumbs;
	public static int bones;
	public static int berries;
	public static int bugs;
	public static int relics;
	public static int tearOfGodCount;
	public static int glitchCount;
	public static int pilgrimesToConvert;
	public static string worldEnded = "False";
	public static string worldGlitched = "False";
	public static string worldDebugged = "False";
	public static string hasTape = "False";
	public static string tapeSigned = "False";
	public static string hasLeyakKey = "False";
	public static string hasPorpHelmet = "False";
	public static string isCyborg = "False";

	/// <summary>
	/// Each wallet holds 100 gold.
	/// </summary>
	public static int maxGold
	{
		get { return 100 * wallet; }
	}

	/// <summary>
	/// Each piss upgrade holds 100 piss.
	/// </summary>
	public static int maxPiss
	{
		get { return 100 * pissUpgrades; }
	}
}
