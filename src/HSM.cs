/*
 * Runs the click interaction with a character that is present only on every third day. Start
 * caches the player object by its spawned clone name and hides this object on other days.
 * OnMouseDown answers clicks from within 6 units, choosing the dialogue from the PlayerStates tape
 * flags. On the first click with an unsigned tape it signs the tape in memory and in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class HSM : MonoBehaviour
{
	[NonSerialized]
	public static GameObject player;

	public AudioClip scaredSound;

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		// Days divisible by 3 keep the object: for example, day 6 stays and day 7 hides it.
		// HSMDating uses the opposite test, so only one of the two is shown on any day.
		if (Schedule.day % 3 != 0)
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		// The range check includes exactly 6 units; anything farther does nothing.
		if (!(playerDistance > 6f))
		{
			// The flags are compared as strings, so a value other than "True" or "False" matches
			// no branch and the click is ignored.
			if (PlayerStates.hasTape == "False")
			{
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				GetComponent<Animation>().Play("Scared");
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"HUH! WHO ARE YOU? OH... A FAN MAYBE? I HAVE A HARD TIME WITH PEOPLE BUT I'M GLAD YOU CAME TO SEE ME ANYWAY! LET ME KNOW IF YOU WANT ANYTHING SIGNED.\"";
				GetComponent<Animation>().PlayQueued("Sit");
			}
			else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False")
			{
				GetComponent<Animation>().Play("Scared");
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"OH! OH! WHERE DID YOU FIND THAT? I THOUGHT ALL THOSE TAPES HAD BEEN DESTROYED IN 'THE GREAT WAR'! QUICK- LET ME SIGN IT! THE VALUE... IS THROUGH THE ROOF!\"";
				ActionBox.dialogue = "> YOU GOT THE TAPE SIGNED! NOW IT'S WORTH EVEN MORE! SOMEBODY WILL DEFINITELY WANT THIS!";
				PlayerStates.tapeSigned = "True";
				// The flag is saved as well as set, so later visits take the third branch instead
				// of signing again.
				PlayerPrefs.SetString("TapeSigned", "True");
				GetComponent<Animation>().PlayQueued("Sit");
			}
			else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True")
			{
				GetComponent<AudioSource>().PlayOneShot(scaredSound);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"PLEASE, YOU GOT WHAT YOU WANTED... LEAVE ME BE...\"";
			}
		}
	}

	public virtual void Main()
	{
	}
}
