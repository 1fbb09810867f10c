/*
 * Runs a timed fortune-telling conversation when the player clicks this character from within 6
 * units. A random roll picks one of four scripted sequences. Each sequence shows lines in TextBox,
 * plays the attached sound and pauses between lines, with player control disabled throughout.
 * Every sequence ends the same way: the camera fades out, the scene reloads, Schedule.day advances
 * and is saved as savedDay, and control and the shared talking flag are restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ElizabethFortuneTeller : MonoBehaviour {
		
	/// <summary>
	/// Static, so every instance shares it; each Start overwrites it with the object found by name.
	/// </summary>
	[System.NonSerialized]
	public static GameObject player;
	
	/// <summary>
	/// Static guard that stays true for a whole conversation, so clicks during the waits, on this
	/// or another instance, do not start a second overlapping sequence; each branch clears it at
	/// its end.
	/// </summary>
	[System.NonSerialized]
	public static bool talking = false;
	
	public virtual void  Start () {
		player = GameObject.Find("First Person Controller(Clone)");
	}

	/// <summary>
	/// As a coroutine, Unity runs this across frames, and each WaitForSeconds suspends it for that
	/// many seconds.
	/// </summary>
	public virtual IEnumerator OnMouseDown () {
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		// Unity's integer Random.Range excludes the upper bound, so the roll is 1 to 99: rolls
		// 1–25, 26–50 and 51–75 pick the first three sequences, and 76–99 picks the last, which
		// has one fewer roll.
		int fortuneNumber = Random.Range(1, 100);
		if ((playerDistance <= 6 && !talking))
		{
			if ((fortuneNumber <= 25))
			{
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				GetComponent<AudioSource>().Play();
				CharacterMotor.canControl = false;
				// The 3 and 5 second pauses leave time to read each line before the next one
				// replaces it.
				yield return new WaitForSeconds(3);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"AH! GOT IT!- YOU WILL BECOME INVOLVED IN MANY HUMANITARIAN PROJECTS... NO, THAT'S NOT RIGHT. ONE MORE TIME...";
				GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(5);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"YOU WILL MEET A HORRIBLE MAN WITH A MURDEROUS SCREAM ON A 3RD DAY... RIGHT BY YOUR HOME! THAT SOUNDS GOOD. ALRIGHT, NOW GO AWAY.";
				GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(5);
				// fadeOut is sent by name to the main camera's components, and the one-second wait
				// lets the fade run before the reload.
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				Application.LoadLevel(Application.loadedLevel);
				// These values are statics, which a scene reload does not reset, so the day
				// counter advances by one per fortune and is persisted; control and talking must
				// also be restored here or the player would stay frozen.
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
			else if ((fortuneNumber <= 50 && fortuneNumber > 25))
			{
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				GetComponent<AudioSource>().Play();
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"OKAY, I GOT IT... YOU WILL FIND A LEGENDARY BEAST BENEATH A TRUCK OF BLUE... WORKS FOR ME. NOW GET OUT OF MY SIGHT.\"";
				GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(5);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
			else if ((fortuneNumber <= 75 && fortuneNumber > 50))
			{
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				GetComponent<AudioSource>().Play();
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"THIS SEEMS OK... ALRIGHT. YOU WILL STUMBLE INTO AN OPEN WELL AND MEET YOUR SOUL MATE IN A RAT TRAP... NO. JUST NO. ONCE MORE...\"";
				GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(5);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"NOW I'VE GOT IT. YOU WILL FIND BETTER ADVICE FROM A DETECTIVE IN THE CITY... I GIVE UP. JUST GO AWAY.\"";
				GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(5);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
			else if ((fortuneNumber <= 100 && fortuneNumber > 75))
			{
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				GetComponent<AudioSource>().Play();
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"AH! YOU WILL FIND A SOUGHT-AFTER RELIC UPON THE ROOFTOPS OF A DEAD CITY... THAT BETTER WORK FOR YOU.\"";
				GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(5);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
		}
	}

	public virtual void  Main () {
	}

}
