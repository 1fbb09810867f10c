/*
 * Runs the character's dating scene on the days when HSM's version of the same character is
 * hidden. A click from within 6 units shows a hint until Dendybar reports a yellow drink. With the
 * drink, OnMouseDown runs as a coroutine that locks player control and plays four timed lines.
 * Then it saves datingProgress and marks the drink used. The static talking flag keeps a second
 * click from starting a parallel run while the scene plays.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HSMDating : MonoBehaviour
{
	[NonSerialized]
	public static GameObject player;

	[NonSerialized]
	public static int datingProgress;

	public AudioClip scaredSound;

	[NonSerialized]
	public static bool talking;

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		// This is the complement of HSM's day test: here days 6 and 9 hide the object, and days 7
		// and 8 keep it.
		if (Schedule.day % 3 == 0)
		{
			gameObject.SetActive(false);
		}
	}

	public virtual IEnumerator OnMouseDown()
	{
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (!(playerDistance > 6f))
		{
			// The hint only shows before the date (progress 0). Once datingProgress is 1, no
			// branch matches and clicks are silent.
			if (datingProgress == 0 && Dendybar.hasYellowDrink == "False")
			{
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				GetComponent<Animation>().Play("Scared");
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"O-OH!! HEY THERE... JUST HANGIN' OUT, DOIN' STUFF, THINKING BACK ON THE OLD DAYS... I REALLY WISH I HAD A [YELLOW DRINK] ABOUT NOW- BUT I'M BROKE! OH WELL...\"";
				GetComponent<Animation>().PlayQueued("Sit");
			}
			else if (datingProgress == 0 && Dendybar.hasYellowDrink == "True" && !talking)
			{
				// Set before the first yield. While the scene is waiting, another click fails the
				// !talking test and cannot restart it.
				talking = true;
				// Player movement stays locked for the whole scene, four 5-second waits or 20
				// seconds, until the unlock below.
				CharacterMotor.canControl = false;
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"HEY! IS THAT- WOW, IT'S REALLY A [YELLOW DRINK]!! AND... IT'S FOR ME??!\"";
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				yield return new WaitForSeconds(5f);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"THAT'S SO SWEET! MAYBE... MAYBE I HAVE A FUTURE AFTER ALL!- UM, HEY...\"";
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				yield return new WaitForSeconds(5f);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"THIS MAY SEEM SUDDEN, BUT- WOULD YOU WANT TO COME WITH ME TO MY COUNTRY RESORT?\"";
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				yield return new WaitForSeconds(5f);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"IT'S ALWAYS SO LONELY BACK THERE, AND \"";
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				yield return new WaitForSeconds(5f);
				talking = false;
				// Control returns only here. If the object is disabled mid-scene, the coroutine
				// stops and this line never runs.
				CharacterMotor.canControl = true;
				// The date is over: its progress and the used drink are saved, so it is not replayed.
				datingProgress = 1;
				PlayerPrefs.SetInt("DatingProgress", datingProgress);
				Dendybar.hasYellowDrink = "Used";
				PlayerPrefs.SetString("hasYellowDrink", Dendybar.hasYellowDrink);
			}
		}
	}

	public virtual void Main()
	{
	}
}
