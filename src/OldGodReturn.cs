/*
 * Once three tears are collected and the end-of-world sequence has started, plays the Ascend
 * animation once, saves the world as ended and shows a dialogue. When the clip has finished,
 * Update starts the Ascend coroutine and disables itself. The coroutine fades out, places the
 * player at a fixed spot facing forward, loads the Chaos scene, restores control and sets the next
 * dialogue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class OldGodReturn : MonoBehaviour {
public static GameObject player;
private bool animationPlayed = false;

public void Start () {
	player = GameObject.Find("First Person Controller(Clone)");
}

public void Update () {
	if (PlayerStates.tearOfGodCount == 3 && EndWorldStart.started && !animationPlayed) {
GetComponent<Animation>()["Ascend"].wrapMode = WrapMode.Once;
GetComponent<Animation>().Play("Ascend");
	PlayerStates.worldEnded = "True"; PlayerPrefs.SetString("WorldEnded", "True");
	TextBox.dialogue = "> (GOD) SAYS: \"YOU HAVE USHERED IN A NEW ERA OF TERROR! THE OLD GOD WAKES- NOW! LOOK UP! LONG LIVE THE NEW FLESH.\"";
	animationPlayed = true;
	}
	// Starts only after the Ascend clip has finished playing, and once: Update stops then, while
	// the coroutine runs on.
	if (PlayerStates.tearOfGodCount == 3 && !GetComponent<Animation>().isPlaying && animationPlayed) {
	StartCoroutine (Ascend());
	enabled = false;
	}
}

public IEnumerator Ascend () {
    Camera.main.SendMessage ("fadeOut");
	yield return new WaitForSeconds(1);
	player.transform.position = new Vector3(-3.7500f, -1.5000f, 8.25000f);
	player.transform.rotation = Quaternion.Euler(0, 0, 0);
	Application.LoadLevel("Chaos");
	CharacterMotor.canControl = true;
	TextBox.dialogue = "> (CHAOS) SAYS: \"HI!\"";
}
}
