using UnityEngine;

[System.Serializable]
public class PissBar : MonoBehaviour {

public Texture2D background;
public Texture2D pissBar;

public GUIStyle guiStyle;

public void OnGUI() {
// The bar spans a fifth of the screen width and is 32 px tall; the fill takes piss / maxPiss of it
// and is drawn only while piss is above zero.
GUI.DrawTexture(new Rect(0,0,Screen.width / 5,32), background);
if (PlayerStates.piss > 0) {
GUI.BeginGroup (new Rect (0,0,Screen.width / 5 * PlayerStates.piss / PlayerStates.maxPiss,32));
GUI.DrawTexture(new Rect(0,0,Screen.width/5,32), pissBar);
GUI.EndGroup();
GUI.Label (new Rect(0, 0, Screen.width/5, 32), (int)PlayerStates.piss + " / " + PlayerStates.maxPiss, guiStyle);
        }
    }
}
