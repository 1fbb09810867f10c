/*
 * Quest giver for a mission chain, with its progress held in statics and PlayerPrefs. The first
 * click within range plays a timed, five-line introduction. During it the player is frozen and
 * talking blocks a second run. Once it ends, the talked-to stage becomes 1 and is saved, and later
 * clicks give a reminder line. Start restores that stage and finds the player object used for the
 * range check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DendygarHellQuest : MonoBehaviour
{
	[NonSerialized]
	public static int dendyMissionsCompleted;

	[NonSerialized]
	public static int dendyMissionTalkedTo;

	[NonSerialized]
	public static bool talking;

	[NonSerialized]
	public static GameObject player;

	public AudioClip talkSound;

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		// A talk cut short by a scene change left the flag set, so it is cleared for the intro to
		// play again.
		talking = false;
		// The current static value is used as the default, so a stage already reached in this
		// session is kept when nothing is saved.
		dendyMissionTalkedTo = PlayerPrefs.GetInt("DendyMissionTalkedTo", dendyMissionTalkedTo);
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// OnMouseDown returns IEnumerator, so Unity runs it as a coroutine, and the waits below pause
	/// it without freezing the game.
	/// </summary>
	public virtual IEnumerator OnMouseDown()
	{
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (!(playerDistance > 6f))
		{
			// The distance is checked only at the moment of the click, so walking away during the
			// introduction does not stop it.
			if (dendyMissionsCompleted == 0 && dendyMissionTalkedTo == 0 && !talking)
			{
				talking = true;
				CharacterMotor.canControl = false;
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"HEY... I KNOW THINGS HAVE BEEN ROUGH IN THE PAST, BUT... I'M SURE NEITHER OF US IS HAPPY WITH HOW THINGS TURNED OUT. MAYBE... YA KNOW, IF YOU'D BE OKAY WITH IT?- MAYBE WE CAN WORK TOGETHER AND CHANGE THINGS!\"";
				GetComponent<AudioSource>().PlayOneShot(talkSound);
				// The waits of 8, 7, 7 and 7 seconds add up to 29 seconds. That is how long the
				// player stays frozen before the last line.
				yield return new WaitForSeconds(8f);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"I'M THINKING... IF WE CAN DESTROY THE CHAOS GOD, ALL THIS SHOULD GO AWAY- BUT OH, I DON'T KNOW! IT'S NOT EXACTLY EASY TO DESTROY A DEITY...\"";
				GetComponent<AudioSource>().PlayOneShot(talkSound);
				yield return new WaitForSeconds(7f);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"I GUESS FOR NOW, WE'LL HAVE TO START SMALLER... MAYBE IF WE CAN GATHER OBJECTS OF POWER FROM HIGH-RANKING DEMONS WE'LL STAND A CHANCE... TOGETHER!\"";
				GetComponent<AudioSource>().PlayOneShot(talkSound);
				yield return new WaitForSeconds(7f);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"OKAY THEN! FIRST THING, YOU NEED TO GO TO THE CRYPTS. MEET DETECTIVE JOE, AND ASK HIM ABOUT 'MUMMY X'- TRACK DOWN 'MUMMY X' AND DESTROY IT AT ALL COSTS! THEN RETURN TO ME...\"";
				GetComponent<AudioSource>().PlayOneShot(talkSound);
				yield return new WaitForSeconds(7f);
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"GOOD LUCK, MY FRIEND...\"";
				GetComponent<AudioSource>().PlayOneShot(talkSound);
				talking = false;
				CharacterMotor.canControl = true;
				// The stage is set and saved only after the last line. If the introduction is cut
				// short by leaving the scene, it plays again next time.
				dendyMissionTalkedTo = 1;
				PlayerPrefs.SetInt("DendyMissionTalkedTo", dendyMissionTalkedTo);
			}
			else if (dendyMissionsCompleted == 0 && dendyMissionTalkedTo == 1)
			{
				TextBox.dialogue = "> (DENDYGAR) SAYS: \"HEAD TO THE CRYPTS AND FIND DETECTIVE JOE! LEARN THE WHEREABOUTS OF 'MUMMY X'... AND DESTROY IT! BRING ANYTHING COOL YOU FIND BACK HERE.\"";
				GetComponent<AudioSource>().PlayOneShot(talkSound);
			}
		}
	}

	public virtual void Main()
	{
	}

	static DendygarHellQuest()
	{
	}
}
