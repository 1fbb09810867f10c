/*
 * Acts as a door that stays locked until the shared key flag in PlayerStates reads "True". Update
 * keeps the object's tag and the unlocked field in step with that flag. A click either warps the
 * player into another level or shows a locked message. Where the player goes depends on the
 * worldGlitched flag: either the inspector coordinates and levelName, or a fixed position and
 * level name.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LeyakDoor : MonoBehaviour
{
	public float x;

	public float y;

	public float yy;

	public float z;

	public string levelName;

	/// <summary>
	/// Latches: Update sets it true when the key flag is "True", and nothing here sets it back to
	/// false.
	/// </summary>
	private bool unlocked;

	[NonSerialized]
	public static GameObject player;

	public AudioClip dialogueSound;

	public virtual void Update()
	{
		if (PlayerStates.hasLeyakKey == "True")
		{
			unlocked = true;
			gameObject.tag = "Interactive";
		}
		else
		{
			gameObject.tag = "Inspectable";
		}
	}

	public virtual IEnumerator OnMouseDown()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		// An unlocked door clicked from farther than 6 units falls to the else branch and shows
		// the locked message as well.
		if (unlocked && !(playerDistance > 6f))
		{
			// If worldGlitched is neither "False" nor "True", an in-range click on an unlocked
			// door does nothing.
			if (PlayerStates.worldGlitched == "False")
			{
				GetComponent<AudioSource>().pitch = 2f;
				GetComponent<AudioSource>().Play();
				Camera.main.SendMessage("fadeOut");
				// The one-second wait lets the fade run before the player is moved and the level
				// loads.
				yield return new WaitForSeconds(1f);
				player.transform.position = new Vector3(x, y, z);
				player.transform.rotation = Quaternion.Euler(0f, yy, 0f);
				Application.LoadLevel(levelName);
			}
			else if (PlayerStates.worldGlitched == "True")
			{
				GetComponent<AudioSource>().pitch = 2f;
				GetComponent<AudioSource>().Play();
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1f);
				player.transform.position = new Vector3(-32f, -62.25f, 100f);
				player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				Application.LoadLevel("0x0000666F");
			}
		}
		else
		{
			GetComponent<AudioSource>().pitch = 1.25f;
			GetComponent<AudioSource>().PlayOneShot(dialogueSound);
			TextBox.dialogue = "> (YOU) SAYS: \"IT'S LOCKED! A NOTE LODGED IN THE DOOR SAYS: 'ROB LEYAK'S SPOT - BUG OFF!'... HOW UNPLEASANT.\"";
		}
	}
}
