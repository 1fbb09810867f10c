/*
 * Lets the player pick up this relic from within 6 units, playing the pickup clip through the
 * Manager object's audio source. It adds one to PlayerStates.relics, saves the count and the
 * HasElizabethRelic flag, then fades out, reloads the scene and starts a new saved day. The flag
 * is what removes the relic offer from the ritual menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ElizabethRelic : MonoBehaviour {

	private GameObject player;
	
	public AudioClip useClip;
	
	private GameObject manager;
	
	public virtual void  Start () {
		player = GameObject.Find("First Person Controller(Clone)");
		manager = GameObject.Find("Manager(Clone)");
	}

	public virtual IEnumerator OnMouseDown () {
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if ((distance <= 6))
		{
			manager.GetComponent<AudioSource>().PlayOneShot(useClip);
			// A count of 3 or less before the pickup gives the progress message, e.g. 3 becomes 4
			// of 5; any higher count takes the completion message, as when 4 becomes 5.
			if ((PlayerStates.relics <= 3))
			{
				PlayerStates.relics++;
				ActionBox.dialogue = "> YOU HAVE " + PlayerStates.relics + " [GODDESS RELICS] OUT OF 5! KEEP GOING!";
				PlayerPrefs.SetInt("Relics", PlayerStates.relics);
				PlayerPrefs.SetString("HasElizabethRelic", "True");
				// Without a collider, further clicks no longer reach OnMouseDown during the
				// one-second fade, so the relic cannot be counted twice.
				Destroy(gameObject.GetComponent<Collider>());
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
			else
			{
				PlayerStates.relics++;
				ActionBox.dialogue = "> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.";
				PlayerPrefs.SetInt("Relics", PlayerStates.relics);
				PlayerPrefs.SetString("HasElizabethRelic", "True");
				Destroy(gameObject.GetComponent<Collider>());
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
		}
	}

	public virtual void  Main () {
	}

}
