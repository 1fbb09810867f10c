using UnityEngine;

/// <summary>
/// Eating bread gives 2 crumbs and 20 hunger and piss, saves them, then removes the pickup so it
/// can't be used twice.
/// </summary>
[System.Serializable]
public class PissDropBread : MonoBehaviour 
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
		// A local float that stores the distance between the bread and the player.
		float breadDistance = Vector3.Distance(player.transform.position, transform.position);
		
			// If player is close, trigger action.
			if (breadDistance <= 6)
			{
				// Plays the upgrade sound.
				manager.GetComponent<AudioSource>().PlayOneShot(useClip);
				
				// Adds 2 [[CRUMBS]] to the player.
				PlayerStates.crumbs = PlayerStates.crumbs + 2;
				PlayerStates.hunger = PlayerStates.hunger + 20;
				PlayerStates.piss = PlayerStates.piss + 20;
				ActionBox.dialogue = "> You got 2 [[CRUMBS]]!";
				
				// Saves the [[CRUMBS]] for the player.
				PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
				
				// Saves the player's hunger and piss.
				PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
				// piss is cast to int for saving, so any fraction is dropped.
				PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
				
				Destroy(gameObject);
			}
	}
}
