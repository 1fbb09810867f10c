using System;
using UnityEngine;

/// <summary>
/// Saves the player's level, position and rotation, and restores them and every stat through the
/// menu's Continue button.
/// </summary>
[Serializable]
public class Continue : MonoBehaviour
{
    private string lastLevel = (string.Empty);
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    public GameObject player;
    public GameObject crosshair;
    public GameObject manager;
    public GUISkin guiSkin;
    public GameObject cameraObj;
    public virtual void Start()
    {
        // Read once at start, so Continue uses the values stored before this object started.
        lastLevel = PlayerPrefs.GetString("LastLevel", (lastLevel));
        lastPosition = PlayerPrefsX.GetVector3("LastPosition", lastPosition);
        lastRotation = PlayerPrefsX.GetQuaternion("LastRotation", lastRotation);
    }

    public virtual void Update()
    {
        // Saves every frame while a player exists, so the last spot survives quitting at any
        // moment.
        if ((bool)(GameObject.Find("First Person Controller(Clone)")))
        {
            GameObject currentPlayer;
            currentPlayer = GameObject.Find("First Person Controller(Clone)");
            PlayerPrefs.SetString("LastLevel", (Application.loadedLevelName));
            PlayerPrefsX.SetVector3("LastPosition", currentPlayer.transform.position);
            PlayerPrefsX.SetQuaternion("LastRotation", currentPlayer.transform.rotation);
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        if ((Application.loadedLevelName) == "Menu")
        {
            // A GamePlayed value of 1 shows a working Continue button. A value of 0 shows one that
            // does nothing, and any other value shows no button.
            if ((PlayerPrefs.GetInt("GamePlayed", 0)) == 1)
            {
                if ((GUI.Button(new Rect((float)(20), (float)(140), (float)(120), (float)(60)), "Continue")))
                {
                    Destroy(((UnityEngine.Object)(cameraObj)));
                    // The level load completes at the end of this frame, and the objects below are
                    // created before it.
                    Application.LoadLevel((lastLevel));
                    Instantiate(player, lastPosition, lastRotation);
                    Instantiate(crosshair, crosshair.transform.position, crosshair.transform.rotation);
                    Instantiate(manager, manager.transform.position, manager.transform.rotation);
                    // Each stat falls back to its current in-memory value when its key was never
                    // saved.
                    PlayerStates.hunger = ((int)(PlayerPrefs.GetInt("savedHunger", ((int)(PlayerStates.hunger)))));
                    // Piss is stored as an int, so any fraction is dropped across a save and
                    // restore.
                    PlayerStates.piss = ((float)(PlayerPrefs.GetInt("savedPiss", ((int)(PlayerStates.piss)))));
                    PlayerStates.wallet = ((int)(PlayerPrefs.GetInt("Wallets", ((int)(PlayerStates.wallet)))));
                    PlayerStates.bugs = ((int)(PlayerPrefs.GetInt("Bugs", ((int)(PlayerStates.bugs)))));
                    PlayerStates.berries = ((int)(PlayerPrefs.GetInt("Berries", ((int)(PlayerStates.berries)))));
                    PlayerStates.mdPoints = ((int)(PlayerPrefs.GetInt("mdPoints", ((int)(PlayerStates.mdPoints)))));
                    PlayerStates.crumbs = ((int)(PlayerPrefs.GetInt("Crumbs", ((int)(PlayerStates.crumbs)))));
                    PlayerStates.seeds = ((int)(PlayerPrefs.GetInt("Seeds", ((int)(PlayerStates.seeds)))));
                    PlayerStates.meats = ((int)(PlayerPrefs.GetInt("Meats", ((int)(PlayerStates.meats)))));
                    PlayerStates.bones = ((int)(PlayerPrefs.GetInt("Bones", ((int)(PlayerStates.bones)))));
                    PlayerStates.gold = ((int)(PlayerPrefs.GetInt("Gold", ((int)(PlayerStates.gold)))));
                    PlayerStates.tearOfGodCount = ((int)(PlayerPrefs.GetInt("TearOfGodCount", ((int)(PlayerStates.tearOfGodCount)))));
                    PlayerStates.worldEnded = PlayerPrefs.GetString("WorldEnded", (PlayerStates.worldEnded));
                    PlayerStates.glitchCount = ((int)(PlayerPrefs.GetInt("GlitchCount", ((int)(PlayerStates.glitchCount)))));
                    PlayerStates.worldGlitched = PlayerPrefs.GetString("WorldGlitched", (PlayerStates.worldGlitched));
                    PlayerStates.worldDebugged = PlayerPrefs.GetString("WorldDebugged", (PlayerStates.worldDebugged));
                    PlayerStates.hasTape = PlayerPrefs.GetString("HasTape", (PlayerStates.hasTape));
                    PlayerStates.hasLeyakKey = PlayerPrefs.GetString("HasLeyakKey", (PlayerStates.hasLeyakKey));
                    PlayerStates.tapeSigned = PlayerPrefs.GetString("TapeSigned", (PlayerStates.tapeSigned));
                    PlayerStates.relics = ((int)(PlayerPrefs.GetInt("Relics", ((int)(PlayerStates.relics)))));
                    PlayerStates.hasPorpHelmet = PlayerPrefs.GetString("HasPorpHelmet", (PlayerStates.hasPorpHelmet));
                    PlayerStates.isCyborg = PlayerPrefs.GetString("IsCyborg", (PlayerStates.isCyborg));
                    PlayerStates.pilgrimesToConvert = ((int)(PlayerPrefs.GetInt("PilgrimesToConvert", ((int)(PlayerStates.pilgrimesToConvert)))));
                    PlayerStates.pissUpgrades = ((int)(PlayerPrefs.GetInt("PissUpgrades", ((int)(PlayerStates.pissUpgrades)))));
                    // Restores the day counter that the garden plots compare their planting day
                    // against.
                    Schedule.day = ((int)(PlayerPrefs.GetInt("savedDay", ((int)(Schedule.day)))));
                    HSMDating.datingProgress = ((int)(PlayerPrefs.GetInt("DatingProgress", ((int)(HSMDating.datingProgress)))));
                }
            }
            else
            {
                if ((PlayerPrefs.GetInt("GamePlayed", 0)) == 0)
                {
                    // Shown when no game has been played yet, and pressing it does nothing.
                    if ((GUI.Button(new Rect((float)(20), (float)(140), (float)(120), (float)(60)), "Continue")))
                    {
                    }
                }
            }
        }
    }
}
