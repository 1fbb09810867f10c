/*
 * Moves this object toward the planet at speed units per second. Every 4 seconds from Start, it
 * shows the next of four lines from a speaking character. dialogueCur stops rising at 4, so the
 * fourth line repeats on each later call.
 */
using UnityEngine;

[System.Serializable]
public class MoonMove : MonoBehaviour {
public Transform planet;
public float speed;
private int dialogueCur = 1;

public void Start () {
     InvokeRepeating("GoddessTalk", 0.0f, 4.0f);
}

public void Update () {
  float step = speed * Time.deltaTime;
	transform.position = Vector3.MoveTowards(this.transform.position, planet.position, step);
}

public void GoddessTalk () {
	if (dialogueCur == 1) {
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"YOU FOOL! EVERYTHING IS RUINED! ALL WE CAN DO NOW IS WATCH...\"";
		dialogueCur++;
	} else if (dialogueCur == 2) {
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"I STILL CAN'T BELIEVE THIS! HOW EMBARRASSING!\"";
		dialogueCur++;
	} else if (dialogueCur == 3) {
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DO YOU HAVE ANY POPCORN? I WANT TO ENJOY THIS AT LEAST!\"";
		dialogueCur++;
	} else if (dialogueCur == 4) {
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"OH! IT'S TOO MUCH! I'M GONNA CRY...\"";
	}
}
}
