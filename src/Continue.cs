/*
 * Saves the current level, player position and player rotation every frame while a spawned player
 * exists. On the menu it offers a Continue button that restores that save. Start reads the saved
 * level and pose into fields once, so the button uses the values that existed when this component
 * started. Pressing the button loads the saved level, spawns the player, crosshair and manager
 * prefabs, and copies saved counters and flags from PlayerPrefs into static fields on
 * PlayerStates, Schedule and HSMDating.
 */
using System;
using UnityEngine;

[Serializable]
public class Continue : MonoBehaviour
{
    private string lastLevel = string.Empty;
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    public GameObject player;
    public GameObject crosshair;
    public GameObject manager;
    public GUISkin guiSkin;
    public GameObject cameraObj;
    public virtual void Start()
    {
        // Each read passes the field's current value as its fallback, so a missing key leaves that
        // field unchanged.
        lastLevel = PlayerPrefs.GetString("LastLevel", lastLevel);
        lastPosition = PlayerPrefsX.GetVector3("LastPosition", lastPosition);
        lastRotation = PlayerPrefsX.GetQuaternion("LastRotation", lastRotation);
    }

    public virtual void Update()
    {
        // The save updates on every frame the player clone can be found, so it tracks the player's
        // pose frame by frame.
        if (GameObject.Find("First Person Controller(Clone)"))
        {
            GameObject currentPlayer = GameObject.Find("First Person Controller(Clone)");
            PlayerPrefs.SetString("LastLevel", Application.loadedLevelName);
            PlayerPrefsX.SetVector3("LastPosition", currentPlayer.transform.position);
            PlayerPrefsX.SetQuaternion("LastRotation", currentPlayer.transform.rotation);
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        // The button is drawn only while the loaded level is named Menu.
        if (Application.loadedLevelName == "Menu")
        {
            // A GamePlayed value of 1 marks an existing save. Any other value, including the
            // missing-key default of 0, skips the restore branch.
            if (PlayerPrefs.GetInt("GamePlayed", 0) == 1)
            {
                if (GUI.Button(new Rect(20, 140, 120, 60), "Continue"))
                {
                    Destroy(cameraObj);
                    Application.LoadLevel(lastLevel);
                    // Only the player spawns at the saved pose; the crosshair and manager use
                    // their prefabs' own positions and rotations.
                    Instantiate(player, lastPosition, lastRotation);
                    Instantiate(crosshair, crosshair.transform.position, crosshair.transform.rotation);
                    Instantiate(manager, manager.transform.position, manager.transform.rotation);
                    // Each stat read falls back to its current static value, so a key that was
                    // never saved leaves that stat as it is.
                    PlayerStates.hunger = PlayerPrefs.GetInt("savedHunger", PlayerStates.hunger);
                    PlayerStates.piss = PlayerPrefs.GetInt("savedPiss", (int)PlayerStates.piss);
                    PlayerStates.wallet = PlayerPrefs.GetInt("Wallets", PlayerStates.wallet);
                    PlayerStates.bugs = PlayerPrefs.GetInt("Bugs", PlayerStates.bugs);
                    PlayerStates.berries = PlayerPrefs.GetInt("Berries", PlayerStates.berries);
                    PlayerStates.mdPoints = PlayerPrefs.GetInt("mdPoints", PlayerStates.mdPoints);
                    PlayerStates.crumbs = PlayerPrefs.GetInt("Crumbs", PlayerStates.crumbs);
                    PlayerStates.seeds = PlayerPrefs.GetInt("Seeds", PlayerStates.seeds);
                    PlayerStates.meats = PlayerPrefs.GetInt("Meats", PlayerStates.meats);
                    PlayerStates.bones = PlayerPrefs.GetInt("Bones", PlayerStates.bones);
                    PlayerStates.gold = PlayerPrefs.GetInt("Gold", PlayerStates.gold);
                    PlayerStates.tearOfGodCount = PlayerPrefs.GetInt("TearOfGodCount", PlayerStates.tearOfGodCount);
                    PlayerStates.worldEnded = PlayerPrefs.GetString("WorldEnded", PlayerStates.worldEnded);
                    PlayerStates.glitchCount = PlayerPrefs.GetInt("GlitchCount", PlayerStates.glitchCount);
                    PlayerStates.worldGlitched = PlayerPrefs.GetString("WorldGlitched", PlayerStates.worldGlitched);
                    PlayerStates.worldDebugged = PlayerPrefs.GetString("WorldDebugged", PlayerStates.worldDebugged);
                    PlayerStates.hasTape = PlayerPrefs.GetString("HasTape", PlayerStates.hasTape);
                    PlayerStates.hasLeyakKey = PlayerPrefs.GetString("HasLeyakKey", PlayerStates.hasLeyakKey);
                    PlayerStates.tapeSigned = PlayerPrefs.GetString("TapeSigned", PlayerStates.tapeSigned);
                    PlayerStates.relics = PlayerPrefs.GetInt("Relics", PlayerStates.relics);
                    PlayerStates.hasPorpHelmet = PlayerPrefs.GetString("HasPorpHelmet", PlayerStates.hasPorpHelmet);
                    PlayerStates.isCyborg = PlayerPrefs.GetString("IsCyborg", PlayerStates.isCyborg);
                    PlayerStates.pilgrimesToConvert = PlayerPrefs.GetInt("PilgrimesToConvert", PlayerStates.pilgrimesToConvert);
                    PlayerStates.pissUpgrades = PlayerPrefs.GetInt("PissUpgrades", PlayerStates.pissUpgrades);
                    Schedule.day = PlayerPrefs.GetInt("savedDay", Schedule.day);
                    HSMDating.datingProgress = PlayerPrefs.GetInt("DatingProgress", HSMDating.datingProgress);
                }
            }
            else
            {
                // With GamePlayed at 0 the button is drawn but does nothing when clicked. Any
                // value other than 0 or 1 draws no button at all.
                if (PlayerPrefs.GetInt("GamePlayed", 0) == 0)
                {
                    if (GUI.Button(new Rect(20, 140, 120, 60), "Continue"))
                    {
                    }
                }
            }
        }
    }
}
