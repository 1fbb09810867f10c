/*
 * Responds to clicks made within 6 units of the player with a pilgrim line chosen by the world
 * flags in PlayerStates, by whether an object named Piss Maniac exists, and by a random roll.
 * Start caches the player and, in a debugged world, swaps the renderer's texture. A rare roll in a
 * world that is neither glitched nor debugged replaces this object with the glitch prefab and adds
 * to a saved glitch count.
 */
using UnityEngine;

[System.Serializable]
public class PissNeighborDialogue : MonoBehaviour 
{
	public GameObject glitch;
	
	[System.NonSerialized]
	public static GameObject player;
	
	public AudioClip clipToPlay;
	
	private string glitchCharacters = "0123456789abcdefghijklmnopqrstuvwxyz";
	private string glitchString;
	private AudioClip glitchClip;

	public virtual void Start () 
	{
		player = GameObject.Find("First Person Controller(Clone)");
		glitchClip = (AudioClip)Resources.Load("Glitch");
		
		if (PlayerStates.worldDebugged == "True")
		{
			// Checks to see if object has a mesh renderer.
			if (GetComponent<Renderer>())
			{
				GetComponent<Renderer>().material.mainTexture = Resources.Load("Cowboy") as Texture;
			}
		}
	}

	public virtual void OnMouseDown () 
	{
		// Calculates the distance between player and creature.
		float characterDistance = Vector3.Distance(player.transform.position, transform.position);
		
		// If player is not too far away, trigger Action.
		if (characterDistance <= 6)
		{
			// Picks a number of chance.
			int chance = Random.Range(1, 100);
			
			// Runs if the chance is below 96.
			if (chance < 96)
			{
				// Verifies that world is not glitched.
				if (PlayerStates.worldGlitched == "False")
				{
					// Checks to see if world is not debugged.
					if (PlayerStates.worldDebugged == "False")
					{
						// The line depends on whether an object named Piss Maniac is still in the
						// scene.
						if (GameObject.Find("Piss Maniac"))
						{
							TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\"";
						}
						
						else
						{
							TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\"";
						}
						
						if (clipToPlay != null)
						{
							GetComponent<AudioSource>().PlayOneShot(clipToPlay);
						}
					}
					
					// Checks to see if world is debugged.
					else if (PlayerStates.worldDebugged == "True")
					{
						if (GameObject.Find("Piss Maniac"))
						{
							TextBox.dialogue = ("> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\"" + " and tips their hat.");
						}
						
						else
						{
							TextBox.dialogue = ("> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\"" + " and tips their hat.");
						}
						
						if (clipToPlay != null)
						{
							GetComponent<AudioSource>().PlayOneShot(clipToPlay);
						}
					}
				}
				
				// Glitched dialogue.
				else if (PlayerStates.worldGlitched == "True")
				{
					string changeLines = string.Empty;
					
					// Builds four random characters from glitchCharacters; the upper bound
					// excludes Length, so each pick is a valid index, and glitchString holds all
					// four once the loop ends.
					for(int i = 0; i < 4; i++)
					{
						int pickChar = Random.Range(0, glitchCharacters.Length);
						changeLines = changeLines + glitchCharacters[pickChar];
						glitchString = changeLines;
					}
					
					TextBox.dialogue = "0x0000" + glitchString;
				
					GetComponent<AudioSource>().PlayOneShot(glitchClip);
				}
			}
			
			else if (chance >= 96 && PlayerStates.worldDebugged == "True")
			{
				if (PlayerStates.worldGlitched == "False")
				{
					if (GameObject.Find("Piss Maniac"))
					{
						TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\"" + " and tips their hat.";
					}
					
					else
					{
						TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\"" + " and tips their hat.";
					}
					
					if (clipToPlay != null)
					{
						GetComponent<AudioSource>().PlayOneShot(clipToPlay);
					}
				}
			}
			
			else if (chance >= 96 && PlayerStates.glitchCount < 4 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && glitch)
			{
				TextBox.dialogue = "> (ERROR) SAYS: \"TEXT NO LOAD SORRY I ERROR TRY A FURTHER\"";
				// Destroy takes effect at the end of the frame, so the Instantiate call that
				// follows can still read this object's transform.
				Destroy(gameObject);
				Instantiate(glitch, gameObject.transform.position, gameObject.transform.rotation);
				PlayerStates.glitchCount++;
				// The incremented count is stored under GlitchCount in PlayerPrefs, so the
				// threshold of four applies to later checks.
				PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
			}
			
			else if (chance >= 96 && PlayerStates.glitchCount >= 4 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && glitch)
			{
				TextBox.dialogue = "> (ERROR) SAYS: \"SAVE FILE CORRUPT SORRY BAD WRITE START NEW GAIN WATCH OUT\"";
				Destroy(gameObject);
				Instantiate(glitch, gameObject.transform.position, gameObject.transform.rotation);
				PlayerStates.glitchCount++;
				PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
			}
		}
	}
}
