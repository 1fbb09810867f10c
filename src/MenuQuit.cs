using UnityEngine;

[System.Serializable]
public class MenuQuit : MonoBehaviour {
public GUISkin guiSkin;

public void OnGUI () {
GUI.skin = guiSkin; //Apply GUISkin to all elements below by default
if (Application.loadedLevelName == "Menu") { //If scene is MENU
// The button sits 20 px from the left and 120 px above the bottom, so it follows screen height.
if (GUI.Button(new Rect(20, Screen.height - 120, 120, 60), "Quit")) { //Insert "Quit" button
Application.Quit();
        }
    }
}
}
