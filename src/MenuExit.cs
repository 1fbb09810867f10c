using UnityEngine;

[System.Serializable]
public class MenuExit : MonoBehaviour {
public Texture2D cryptCursor;

public void Update () {
	Cursor.SetCursor(cryptCursor, Vector2.zero, CursorMode.ForceSoftware);
	if (Input.GetButtonDown("Esc")) {
	// Quit only when not running in the web player; the flag is read by reflection.
	if (!(bool)typeof(Application).GetProperty("isWebPlayer").GetValue(null, null)) {
		Application.Quit();
		}
	}
}
}
