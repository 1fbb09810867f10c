using UnityEngine;
using System.Collections;

/// <summary>
/// The door's progress is saved, so a door pushed part way stays there across loads, and one that
/// reached its end point stays enterable.
/// </summary>
[System.Serializable]
public class PissDoor : MonoBehaviour 
{
	public float x;
	public float y;
	public float yy;
	public float z;
	public int speed;
	
	public GameObject endPoint;
	
	[System.NonSerialized]
	public static bool doorCanBeEntered;
	
	[System.NonSerialized]
	public static GameObject player;
	
	private AudioClip doorClip;

	/// <summary>
	/// Reads the saved flag and position before the first Update, so the tag is right from the
	/// first frame.
	/// </summary>
	public virtual void Start () 
	{
		// Checks to see if door is moved, and if so, allow the player to enter it.
		if (PlayerPrefs.GetString("PissDoorMoved", "False") == "True")
		{
			doorCanBeEntered = true;
		}
		
		// Updates the door's position if it is moved.
		gameObject.transform.position = PlayerPrefsX.GetVector3("PissDoorPosition", gameObject.transform.position);
		
		doorClip = (AudioClip)Resources.Load("opendoor");
	}

	/// <summary>
	/// The tag decides how the door reacts to the player: "Interactive" once it can be entered,
	/// "Inspectable" before.
	/// </summary>
	public virtual void Update () 
	{
		// Changes the tag depending on whether or not the door can be entered.
		if (doorCanBeEntered)
		{
			gameObject.tag = "Interactive";
		}
		
		else
		{
			gameObject.tag = "Inspectable";
		}
		
		// Checks to see if door is at position.
		if (gameObject.transform.position == endPoint.transform.position)
		{
			// If so, allow the player to enter it.
			PlayerPrefs.SetString("PissDoorMoved", "True");
			doorCanBeEntered = true;
		}
	}

	/// <summary>
	/// Each piss hit moves the door one step of speed times the frame time. With speed 10 at 60 fps
	/// that is about 0.17 units per hit.
	/// </summary>
	public virtual void OnCollisionEnter( Collision other ) 
	{
		// A local float that stores the piss door speed.
		float tempSpeed = speed * Time.deltaTime;
		
		// If object collides with piss, move door.
		if (other.gameObject.name == "Piss(Clone)" && doorCanBeEntered == false)
		{
			// Moves door.
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, endPoint.transform.position, tempSpeed);
			// Saves after every step so partial progress survives a scene change.
			PlayerPrefsX.SetVector3("PissDoorPosition", gameObject.transform.position);
		}
		
		// If object's position is at endzone, teleport door.
		if (other.gameObject.name == "PissDoorEndPoint")
		{
			// Teleports door.
			gameObject.transform.position = other.gameObject.transform.position;
		}
	}

	/// <summary>
	/// A coroutine so the fade can run for one second before the player is moved and the level
	/// loads.
	/// </summary>
	public virtual IEnumerator OnMouseDown () 
	{
		// Finds the player.
		player = GameObject.Find("First Person Controller(Clone)");
		
		// Calculates the distance between player and piss door.
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		
		// Checks to see if the player can enter the door.
		if (doorCanBeEntered && playerDistance <= 6)
		{
			// Checks to see if piss door has an audio source.
			if (GetComponent<AudioSource>())
			{
				if (PlayerStates.worldGlitched == "False")
				{
					GetComponent<AudioSource>().pitch = 2f;
					GetComponent<AudioSource>().PlayOneShot(doorClip);
				}
			}
			
			if (PlayerStates.worldGlitched == "False")
			{
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				// The player is placed before the load, so the position carries into the new level
				// only if the player object survives the load.
				player.transform.position = new Vector3(x, y, z);
				player.transform.rotation = Quaternion.Euler(0, yy, 0);
				Application.LoadLevel("Ancient Citadel");
			}
			
			else if (PlayerStates.worldGlitched == "True")
			{
				if (GetComponent<AudioSource>())
				{
					GetComponent<AudioSource>().pitch = 2f;
					GetComponent<AudioSource>().PlayOneShot(doorClip);
				}
				
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1);
				player.transform.position = new Vector3(-32, -62.25f, 100);
				player.transform.rotation = Quaternion.Euler(0, 0, 0);
				Application.LoadLevel("0x0000666F");
			}
		}
		
		// Checks to see if door cannot be entered and player is close.
		else if (doorCanBeEntered == false && playerDistance <= 6)
		{
			// Unlike the entering branch, this assumes an AudioSource is present.
			GetComponent<AudioSource>().pitch = 1.25f;
			GetComponent<AudioSource>().Play();
			TextBox.dialogue = "> (YOU) SAYS: \"THE DOOR WON'T BUDGE! IT IS INSCRIBED WITH ANCIENT RUNES, BUT ALAS, I CANNOT READ THEM!\"";
		}
	}
}
