/*
 * Shows a warning about neglected diet when an object named PlayerEmpty or BorgEmpty is enabled,
 * except in the scene that was loaded when Awake ran. Update clears firstRoom as soon as another
 * scene is loaded. After that, an enable in any scene shows the message, including the first scene
 * again.
 */
using UnityEngine;

[System.Serializable]
public class Mood : MonoBehaviour {
public static GameObject textBox;
public static string firstRoom;

public void Awake () {
    textBox = GameObject.Find("dialogueBox");
    firstRoom = Application.loadedLevelName;
}

public void Update () {
	if (Application.loadedLevelName != firstRoom) {firstRoom = null;}
}

public void OnEnable () {
	if (transform.gameObject.name == "PlayerEmpty" && Application.loadedLevelName != firstRoom) {
		TextBox.dialogue = "> (GOD) SAYS: \"LOOK. I KNOW YOU'RE DEPRESSED. WE ALL ARE SOME TIMES. YOU CAN'T JUST NEGLECT YOUR DIET THOUGH! YOU WILL DIE IF YOU CONTINUE LIKE THIS. AS AN OMNISCIENT BEING I DEMAND YOU FIND FOOD!\"";
		}
	if (transform.gameObject.name == "BorgEmpty" && Application.loadedLevelName != firstRoom) {
		TextBox.dialogue = "> (GOD) SAYS: \"LOOK. I KNOW YOU'RE DEPRESSED. WE ALL ARE SOME TIMES. YOU CAN'T JUST NEGLECT YOUR DIET THOUGH! YOU WILL DIE IF YOU CONTINUE LIKE THIS. AS AN OMNISCIENT BEING I DEMAND YOU FIND FOOD!\"";
	}
}
}
