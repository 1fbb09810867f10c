using UnityEngine;

[System.Serializable]
public class MenuExit : MonoBehaviour {
public Texture2D cryptCursor;

public void Update () {
	Cursor.SetCursor(cryptCursor, Vector2.zero, CursorMode.ForceSoftware);
	if (Input.GetButtonDown("Esc")) {
	// Quit only when not running in the web player.
	if (!Application.isWebPlayer) {
		Application.Quit();
		}
	}
}
}
