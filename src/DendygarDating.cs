/*
 * Talking character whose line depends on how many berries the player carries. Start finds the
 * player and restores whether it was talked to before. A click within 6 units shows the line that
 * matches the berry count and then records the talk in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class DendygarDating : MonoBehaviour
{
	[NonSerialized]
	public static GameObject player;

	public AudioClip whateverSound;

	[NonSerialized]
	public static bool talking;

	[NonSerialized]
	public static bool talkedToBefore;

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		if (PlayerPrefs.GetString("DendyTalkedToBefore", "false") == "true")
		{
			talkedToBefore = true;
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (!(playerDistance > 6f))
		{
			// The first talk always gives the no-berry line, because talkedToBefore is set only
			// after the line is chosen. For example, with 3 berries the first click shows the
			// generic line and the second shows the three-berry line. A count above 5 shows no
			// line and plays no sound, but still marks the talk.
			if (PlayerStates.berries == 0 || !talkedToBefore)
			{
				GetComponent<AudioSource>().PlayOneShot(whateverSound);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"HO HUM, NOW THAT THE WORLD'S DESTROYED I HAVE TURNED TO A SIMPLER LIFE... FATE IS STRANGE, FRIEND! IF ONLY I HAD SOME [BERRY], THOUGH...\"";
			}
			else if (PlayerStates.berries == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(whateverSound);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"SIGH, SIGH... WHAT TO DO, WHAT TO DO- WAIT- IS THAT A [BERRY]?? I-IF IT'S NOT ASKING TOO MUCH, WOULD YOU LOOK FOR MORE?? G-GOSH...\"";
			}
			else if (PlayerStates.berries == 2)
			{
				GetComponent<AudioSource>().PlayOneShot(whateverSound);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU HAVE 2 [BERRY]??! I CAN'T IMAGINE... UM, IF YOU'D GET 3 MORE... WOULD YOU? PLEASEEE~\"";
			}
			else if (PlayerStates.berries == 3)
			{
				GetComponent<AudioSource>().PlayOneShot(whateverSound);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"UM, GOSH... THOSE THREE [BERRY] LOOK SO LUSH... COULD I TOUCH ONE??... W-WOW!! 2 MORE... BRING 2 MORE!!\"";
			}
			else if (PlayerStates.berries == 4)
			{
				GetComponent<AudioSource>().PlayOneShot(whateverSound);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"FOUR BEAUTIFUL [BERRY]??! NOBODY HAS EVER BEEN THIS SWEET TO ME... 1 MORE, AND I'LL HAVE A SURPRISE ;3\"";
			}
			else if (PlayerStates.berries == 5)
			{
				GetComponent<AudioSource>().PlayOneShot(whateverSound);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"I KNOW IT MAY SEEM SUDDEN BUT... YOU'RE THE ONLY GAL WHO'S EVER BROUGHT ME [BERRY]... WOULD... WOULD YOU MARRY ME??\"";
			}
			// The flag is saved as the string "true", which Start compares against on the next
			// load.
			talkedToBefore = true;
			PlayerPrefs.SetString("DendyTalkedToBefore", "true");
		}
	}

	public virtual void Main()
	{
	}
}
