using UnityEngine;

[System.Serializable]
public class NewGame : MonoBehaviour {
public GUISkin guiSkin;
public GameObject cameraObj;

public void OnGUI () {
GUI.skin = guiSkin; //Apply GUISkin to all elements below by default
if (Application.loadedLevelName == "Menu") { //If scene is MENU
// Top-left button, 40 px down, the same 120 by 60 size as the Quit button.
if (GUI.Button(new Rect(20, 40, 120, 60), "New Game")) { //Insert "New Game" button
Application.LoadLevel("Intro");
Destroy(cameraObj);
        }
    }
}
}
