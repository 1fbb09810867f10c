using UnityEngine;

/// <summary>
/// A one-time upgrade. The per-object "Used" key keeps it from coming back after reloads.
/// </summary>
[System.Serializable]
public class PissUpgrade : MonoBehaviour 
{
	[System.NonSerialized]
	public static GameObject player;
	
	private string saveused = string.Empty;
	
	public AudioClip useClip;
	private GameObject manager;

	public virtual void Start () 
	{
		// Stores the manager.
		manager = GameObject.Find("Manager(Clone)");
		
		// Stores the player.
		player = GameObject.Find("First Person Controller(Clone)");
		
		// Stores the player prefs for the key.
		saveused = SaveName.id(gameObject, "upgradeUsed");
		
		// Checks to see if player has used it, and if so, destroys it.
		if (PlayerPrefs.GetString(saveused) == "Used")
		{
			Destroy(gameObject);
		}
	}

	public virtual void OnMouseDown () 
	{
		// Calculates the distance between the player and upgrade.
		float upgradeDistance = Vector3.Distance(player.transform.position, gameObject.transform.position);
			
			// If player is close, trigger action.
			if (upgradeDistance <= 6)
			{
				manager.GetComponent<AudioSource>().PlayOneShot(useClip);
				
				PlayerStates.pissUpgrades++;
				PlayerPrefs.SetInt("PissUpgrades", PlayerStates.pissUpgrades);
				
				PlayerPrefs.SetString(saveused, "Used");
				
				TextBox.dialogue = "> (YOU) SAYS: \"A PISS UPGRADE! NOW I CAN HOLD EVEN MORE IN! MY BLADDER IS PLEASED BY THIS NEWS!\"";
				// Capacity shown is 100 per upgrade, so 2 upgrades show 200.
				ActionBox.dialogue = "> YOU GOT A PISS UPGRADE! YOU CAN NOW HOLD UP TO " + PlayerStates.maxPiss + " [PISS] UNITS! MAKE SURE TO STOCK UP ON SODA AT MART DONALD'S!";
				Destroy(gameObject);
			}
	}
}
