/*
 * Makes this object a pickup that stays gone. A click within 6 units destroys it and saves 0 under
 * its own key. On later loads Start destroys it again when that key reads 0, while the default of
 * 1 means it has not been taken.
 */
using UnityEngine;

[System.Serializable]
public class PickUp : MonoBehaviour {
private string savename = "";
private GameObject player;
private GameObject crosshairs;
private GameObject manager;
public GameObject item;
public bool talkable;
public bool scaled;
public string dialogueText;
public string ergotText;

public void Start () {
	player = GameObject.Find("First Person Controller(Clone)");
	crosshairs = GameObject.Find("Crosshairs(Clone)");
	manager = GameObject.Find("Manager(Clone)");
	savename = SaveName.id(gameObject, "pickup");
 if (PlayerPrefs.GetInt(savename, 1) == 0) {
	Destroy (gameObject);
   }
}

public void OnMouseDown () {
float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
	if (distance > 6) {
	return;
}
		Destroy (gameObject);
		PlayerPrefs.SetInt(savename, 0);
}
}
