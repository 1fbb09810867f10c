using UnityEngine;

/// <summary>
/// Eating meats gives 2 meat flakes and 15 hunger and piss, saves them, then removes the pickup.
/// </summary>
[System.Serializable]
public class PissDropMeats : MonoBehaviour 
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
		// A local float that stores the distance between the meats and the player.
		float meatsDistance = Vector3.Distance(player.transform.position, transform.position);
		
			// If player is close, trigger action.
			if (meatsDistance <= 6)
			{
				// Plays the upgrade sound.
				manager.GetComponent<AudioSource>().PlayOneShot(useClip);
				
				// Adds 2 [[MEAT FLAKES]] to the player.
				PlayerStates.meats = PlayerStates.meats + 2;
				PlayerStates.hunger = PlayerStates.hunger + 15;
				PlayerStates.piss = PlayerStates.piss + 15;
				ActionBox.dialogue = "> You got 2 [[MEAT FLAKES]]!";
				
				// Saves the [[MEAT FLAKES]] for the player.
				PlayerPrefs.SetInt("Meats", PlayerStates.meats);
				
				// Saves the player's hunger and piss.
				PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
				// piss is cast to int for saving, so any fraction is dropped.
				PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
				
				Destroy(gameObject);
			}
	}
}
