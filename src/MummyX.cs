using UnityEngine;

[System.Serializable]
public class MummyX : MonoBehaviour {
public static int mummySpawned;
public AudioClip talkSound;
public static GameObject player;

public void Start () {
	player = GameObject.Find("First Person Controller(Clone)");
	// Mummy X is there only once Detective Joe has spawned it; a missing key keeps the static value.
	mummySpawned = PlayerPrefs.GetInt("MummySpawned", mummySpawned);
	if (mummySpawned == 0) {
		gameObject.SetActive(false);
	}
}

public void OnMouseDown () {
	float distance = Vector3.Distance(player.transform.position, transform.position);
	// Clicks from farther than 6 units away are ignored.
	if (distance > 6) {
	return;
}
	// This object is expected to carry an AudioSource.
	GetComponent<AudioSource>().PlayOneShot(talkSound);
	TextBox.dialogue = "> (MUMMY X) SAYS: \"I MIGHT HAVE A [BERRY], I MIGHT NOT... NONE O' YOUR BEESWAX, KID!! NOW SCRAM!\"";
}
}
