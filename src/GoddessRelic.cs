/*
 * A collectible relic that adds one to PlayerStates.relics when clicked within 6 units. It saves
 * the count and a per-object "Used" flag, then removes itself; a relic already used is destroyed
 * in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class GoddessRelic : MonoBehaviour
{
	private GameObject player;

	private string saveused;

	public AudioClip useClip;

	private GameObject manager;

	public GoddessRelic()
	{
		saveused = string.Empty;
	}

	public virtual void Start()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
		saveused = SaveName.id(gameObject, "relicUsed");
		if (PlayerPrefs.GetString(saveused) == "Used")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (!(playerDistance > 6))
		{
			manager.GetComponent<AudioSource>().PlayOneShot(useClip);
			// Counts of 3 or less show progress, e.g. 3 becomes 4 and reads "4 OUT OF 5".
			// Otherwise, as when 4 becomes 5, the completion message shows.
			if (PlayerStates.relics <= 3)
			{
				PlayerStates.relics++;
				ActionBox.dialogue = "> YOU HAVE " + PlayerStates.relics + " [GODDESS RELICS] OUT OF 5! KEEP GOING!";
				PlayerPrefs.SetInt("Relics", PlayerStates.relics);
			}
			else
			{
				PlayerStates.relics++;
				ActionBox.dialogue = "> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.";
				PlayerPrefs.SetInt("Relics", PlayerStates.relics);
			}
			UnityEngine.Object.Destroy(gameObject);
			// Destroy takes effect after the current update, so this save still runs.
			PlayerPrefs.SetString(saveused, "Used");
		}
	}

	public virtual void Main()
	{
	}
}
