/*
 * Tracks meat planted on a garden plot through PlayerPrefs keys unique to this object. Enabling it
 * records the day and marks the plot, and Start hides it unless the plot holds meat. Once the meat
 * is ready it shows the grown meat, announces it, hides itself and deletes both keys.
 */
using UnityEngine;

[System.Serializable]
public class Meat : MonoBehaviour {
public GameObject meatHedron;
public static GameObject textBox;
private int dayPlanted;
private string saveday = string.Empty;
private string saveplot = string.Empty;

public void Start () {
	saveday = SaveName.id(this.gameObject, "dayPlanted");
	saveplot = SaveName.id(this.gameObject, "foodPlanted");
	textBox = GameObject.Find("dialogueBox");
		if (PlayerPrefs.GetString(saveplot) != "Meat") {
			this.gameObject.SetActive(false);
		}
}

public void OnEnable() {
	dayPlanted = Schedule.day;
	PlayerPrefs.SetInt(saveday, dayPlanted);
	PlayerPrefs.SetString(saveplot, "Meat");
}

public void Update() {
	// For example, meat planted on day 5 grows from day 8 on, because 5 < 8 - 2 holds but 5 < 7 -
	// 2 does not.
	if (PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day -2) {
		meatHedron.SetActive(true);
		ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
		this.gameObject.SetActive(false);

		PlayerPrefs.DeleteKey(saveday);
		PlayerPrefs.DeleteKey(saveplot);
	}
}
}
