/*
 * Lets the player collect the tape from within 6 units, playing the pickup clip through the
 * Manager's audio source. It sets hasTape to "True" and saves it, removes the collider, then fades
 * out, reloads the scene and starts a new saved day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ElizabethTape : MonoBehaviour {
	
	private GameObject player;
	
	public AudioClip useClip;
	
	private GameObject manager;

	public virtual void  Start () {
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual IEnumerator OnMouseDown () {
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if ((distance <= 6))
		{
			manager.GetComponent<AudioSource>().PlayOneShot(useClip);
			// Once hasTape is "True", the ritual menu drops the tape offering and the bowl ignores
			// key 2.
			PlayerStates.hasTape = "True";
			ActionBox.dialogue = "> YOU HAVE OBTAINED A VERY VALUABLE VHS! SOMEONE MAY BE LOOKING FOR THIS RARE ITEM... MAYBE TRY GETTING IT SIGNED, TOO?";
			PlayerPrefs.SetString("HasTape", PlayerStates.hasTape);
			Destroy(gameObject.GetComponent<Collider>());
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(1);
			Application.LoadLevel(Application.loadedLevel);
			Schedule.day++;
			TextBox.dialogue = "> A NEW DAY!";
			PlayerPrefs.SetInt("savedDay", Schedule.day);
		}
	}

	public virtual void  Main () {
	}

}
