using UnityEngine;

/// <summary>
/// Eating a corpse gives 1 bone and 25 hunger and piss, saves them, then removes the pickup.
/// </summary>
[System.Serializable]
public class PissDropCorpse : MonoBehaviour 
{
	[System.NonSerialized]
	public static GameObject player;
	
	public AudioClip useClip;
	
	private GameObject manager;

	public virtual void Start () 
	{
		player = GameObject.Find("First Person Controller(Clone)");
		manager = GameObject.Find("Manager(Clone)");
	}

	public virtual void OnMouseDown () 
	{
		// A local float that stores the distance between the corpse and the player.
		float corpseDistance = Vector3.Distance(player.transform.position, transform.position);
		
			// If player is close, trigger action.
			if (corpseDistance <= 6)
			{
				// Plays the upgrade sound.
				manager.GetComponent<AudioSource>().PlayOneShot(useClip);
				
				// Adds 1 [[BONES]] to the player.
				PlayerStates.bones++;
				PlayerStates.hunger = PlayerStates.hunger + 25;
				PlayerStates.piss = PlayerStates.piss + 25;
				ActionBox.dialogue = "> You got 1 [[BONES]]!";
				
				// Saves the [[BONES]] for the player.
				PlayerPrefs.SetInt("Bones", PlayerStates.bones);
				
				// Saves the player's hunger and piss.
				PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
				// piss is cast to int for saving, so any fraction is dropped.
				PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
				
				Destroy(gameObject);
			}
	}
}
