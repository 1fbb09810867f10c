using UnityEngine;

/// <summary>
/// The character drops its item at most once per game day. The drop is saved with a per-object key
/// and reset when Schedule.day moves on.
/// </summary>
[System.Serializable]
public class PissOnCharacter : MonoBehaviour 
{
	private bool canDropItem = true;
	private string pissedOnToday = string.Empty;
	private string savePissedDay = string.Empty;
	private int dayPissed;
	
	public string pissDialogueNoItem;
	public string pissDialogueItemUnobtained;
	
	public GameObject pissItem;
	
	private AudioClip pissClip;

	public virtual void Start () 
	{
		pissClip = (AudioClip)Resources.Load("ow");
		
		pissedOnToday = SaveName.id(gameObject, "characterPissedOn");
		
		savePissedDay = SaveName.id(gameObject, "dayPissedOn");
		
		// Checks to see if player pissed on character today, and if so, doesn't let the character drop the item.
		if (PlayerPrefs.GetString(pissedOnToday) == "True")
		{
			canDropItem = false;
		}
		
		// Resets day storage.
		if (PlayerPrefs.GetInt(savePissedDay, dayPissed) < Schedule.day)
		{
			canDropItem = true;
			PlayerPrefs.DeleteKey(pissedOnToday);
			PlayerPrefs.DeleteKey(savePissedDay);
		}
	}

	public virtual void OnCollisionEnter( Collision other ) 
	{
		// Checks if collision is piss.
		if (other.gameObject.name == "Piss(Clone)")
		{
			// Checks if pissed on character has an item to drop.
			if (pissItem)
			{
				if (canDropItem)
				{
					// Picks a random number between 1 and 100.
					int numberChance = Random.Range(1, 100);
				
					// Triggers if number is lower than or equal to 3.
					if (numberChance <= 3)
					{
						// Gives the character an item.
						GameObject newItem = Instantiate(pissItem, gameObject.transform.position, gameObject.transform.rotation);
						
						// Adds force if item has a rigidbody.
						if (newItem.GetComponent<Rigidbody>())
						{
							// Pushes the item backward relative to the character.
							newItem.GetComponent<Rigidbody>().AddForce(transform.forward * -50);
						}
						
						// Sets the character to no longer drop the item.
						canDropItem = false;
						
						dayPissed = Schedule.day;
						PlayerPrefs.SetInt(savePissedDay, dayPissed);
						
						PlayerPrefs.SetString(pissedOnToday, "True");
					}
					
					// Triggers if the character is chosen to not drop an item.
					else
					{
						TextBox.dialogue = pissDialogueItemUnobtained;
					}
				}
				
				// Triggers if character has no item to give.
				else
				{
					TextBox.dialogue = pissDialogueNoItem;
				}
			}
			
			// Triggers if character has no item to give.
			else
			{
				TextBox.dialogue = pissDialogueNoItem;
			}
			
			// Checks to make sure game object has an audio source.
			if (GetComponent<AudioSource>())
			{
				GetComponent<AudioSource>().PlayOneShot(pissClip);
			}
		}
	}
}
