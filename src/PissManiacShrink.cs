using UnityEngine;

/// <summary>
/// Shrinks in steps as piss hits use up 50 points, then leaves a bug behind. Once that happens it
/// stays gone after reloads.
/// </summary>
[System.Serializable]
public class PissManiacShrink : MonoBehaviour 
{
	/// <summary>
	/// One point per hit, so 50 piss hits are needed.
	/// </summary>
	private int holeLeftToFill = 50;
	private string pilgrimeFilled = string.Empty;
	private bool canTalk = true;
	
	public string dialogue;
	public GameObject bug;
	
	private AudioClip pissClip;

	public virtual void Start () 
	{
		pissClip = (AudioClip)Resources.Load("ow");
		
		// Creates a key for the character that checks to see if they have been filled up.
		pilgrimeFilled = SaveName.id(gameObject, "FillPilgrime");
		
		// A local bool variable that stores whether or not the character has been filled up this day.
		bool shouldFill = PlayerPrefs.GetString(pilgrimeFilled, string.Empty) == "PilgrimeFilled";
		
		// An already filled character is replaced by the bug as soon as the scene starts.
		if (shouldFill == true)
		{
			// Destroys the character.
			Destroy(gameObject);
			
			// Spawns the bug in his place.
			bug.SetActive(true);
		}
	}

	public virtual void Update () 
	{
		// Checks to see if the character is full of piss.
		if (holeLeftToFill <= 0)
		{
			// Causes the character to speak once more.
			if (canTalk == true)
			{
				GetComponent<AudioSource>().PlayOneShot(pissClip);
				dialogue = "> (LARGE PILGRIME) SAYS: \"IT'S ALL OVER! YOU HAVE LEARNED MY SECRET! I AM NOTHING BUT A GOLDEN BUG! I SAY FAREWELL TO THEE...\"";
				TextBox.dialogue = dialogue;
				canTalk = false;
			}
			
			// Spawns a bug in his place.
			bug.SetActive(true);
			
			// Marks the character as filled.
			PlayerPrefs.SetString(pilgrimeFilled, "PilgrimeFilled");
			
			// Destroys the creature.
			Destroy(gameObject);
		}
		
		// A series of else if statements that check to see how much has been filled up so far.
		else if (holeLeftToFill <= 10 && holeLeftToFill > 0)
		{
			gameObject.transform.localScale = new Vector3(0.25f, 1.8f, 0.001f);
			// Resetting canTalk in the quiet bands lets each speaking band speak only once as the
			// count passes through it.
			canTalk = true;
		}
		
		else if (holeLeftToFill <= 20 && holeLeftToFill > 10)
		{
			gameObject.transform.localScale = new Vector3(0.5f, 2f, 0.001f);
		}
		
		else if (holeLeftToFill <= 30 && holeLeftToFill > 20)
		{
			gameObject.transform.localScale = new Vector3(0.75f, 2.2f, 0.001f);
			
			if (canTalk == true)
			{
				GetComponent<AudioSource>().PlayOneShot(pissClip);
				dialogue = "> (LARGE PILGRIME) SAYS: \"THIS ISN'T SUPPOSED TO HAPPEN! MY BODY IS WEAK AGAINST PISS... OH THE IRONY! PLEASE! STOP!\"";
				TextBox.dialogue = dialogue;
				canTalk = false;
			}
		}
		
		else if (holeLeftToFill <= 40 && holeLeftToFill > 30)
		{
			gameObject.transform.localScale = new Vector3(1f, 2.4f, 0.001f);
			canTalk = true;
		}
		
		else if (holeLeftToFill <= 45 && holeLeftToFill > 40)
		{
			gameObject.transform.localScale = new Vector3(1.25f, 2.6f, 0.001f);
			
			if (canTalk == true)
			{
				GetComponent<AudioSource>().PlayOneShot(pissClip);
				dialogue = "> (LARGE PILGRIME) SAYS: \"WHAT ARE YOU DOING? NO! NO!\"";
				TextBox.dialogue = dialogue;
				canTalk = false;
			}
		}
	}

	public virtual void OnCollisionEnter( Collision collision ) 
	{
		// A bool variable to store whether or not the piss touched the character.
		bool shouldFill = collision.gameObject.name == "Piss(Clone)";
		
		// Used to fill a character with piss.
		if (shouldFill == true && holeLeftToFill > 0)
		{
			holeLeftToFill -= 1;
		}
	}
}
