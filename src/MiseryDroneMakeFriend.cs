/*
 * Runs a friendship prompt for a character. A click within 6 units while isFriend is "False" shows
 * the menu background and text, locks player control and plays this object's audio. While that
 * text is active, pressing Y sets isFriend, hides the menu and starts PhaseOut. PhaseOut plays a
 * sound, fades the camera, places the player and restores control, then loads levelName. isFriend
 * is static, so it stays set across scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MiseryDroneMakeFriend : MonoBehaviour {
	private GameObject selectionMenu;
	/// <summary>
	/// Kept as the string "True" or "False", and miseryDroneFriendText also reads it.
	/// </summary>
	public static string isFriend = "False";
	public static GameObject player;
	public Texture2D backgroundTexture;
	private GameObject manager;
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	public float x;
	public float y;
	/// <summary>
	/// yy is the Y rotation in degrees given to the player in PhaseOut, while x, y and z set the
	/// player's position.
	/// </summary>
	public float yy;
	public float z;
	public string levelName;
	private float fadeTime = 1.0f;

public void Start () {
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
	selectionMenu = GameObject.Find("miseryDroneMenu");
}

public void Update () {
	if (selectionMenu.transform.Find("miseryDroneText").gameObject.activeSelf && isFriend == "False") {
	if (Input.GetKeyDown("y")) {
		isFriend = "True";
		TextBox.dialogue = "> (MISERY DRONE) SAYS: \"OH GOODY LET'S GET STARTED!!\"";
		selectionMenu.transform.Find("miseryDroneText").gameObject.SetActive(false);
		selectionMenu.GetComponent<GUITexture>().texture = null;
		StartCoroutine(PhaseOut());
		}
	}
}

public IEnumerator PhaseOut () {
	manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
	Camera.main.SendMessage("fadeOut");
	// The player is moved once the fade has had fadeTime to darken the screen, then the level loads.
	yield return new WaitForSeconds(fadeTime);
	player.transform.position = new Vector3(x, y, z);
	player.transform.rotation = Quaternion.Euler(0, yy, 0);
	CharacterMotor.canControl = true;
	Application.LoadLevel(levelName);
}

public void OnMouseDown () {
	float distance = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
	if (distance > 6) {
	return;
}
if (isFriend == "False") {
	TextBox.dialogue = "> (MISERY DRONE) SAYS: \"SITTING HERE AT THE COMPUTER ALL DAY IS S-SO LONELY.... I SURE WISH I HAD A FRIEND TO GO ADVENTURING WITH IN THE WOODS, OH, HOW ROMANTIC!! WOULD... WOULD YOU BE MY FRIEND??\"";
	selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
	selectionMenu.transform.Find("miseryDroneText").gameObject.SetActive(true);
	CharacterMotor.canControl = false;
	if (GetComponent<AudioSource>()) {
		GetComponent<AudioSource>().Play();
		}}
}
}
