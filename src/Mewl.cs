/*
 * Clicking this object within 6 units of the player shows its dialogue. When both a clip and an
 * AudioSource are set, it also plays the clip once.
 */
using UnityEngine;

[System.Serializable]
public class Mewl : MonoBehaviour {
public string dialogue;
public static GameObject player;
public AudioClip clipToPlay;


public void Start () {
	player = GameObject.Find("First Person Controller(Clone)");
}

public void OnMouseDown () {
	float distance = Vector3.Distance(player.transform.position, transform.position);
	if (distance > 6) {
	return;
}
	TextBox.dialogue = dialogue;
	
	if (clipToPlay && GetComponent<AudioSource>()) {
        GetComponent<AudioSource>().PlayOneShot(clipToPlay);
      }
}
}
