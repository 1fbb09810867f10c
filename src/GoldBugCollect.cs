/*
 * A collectible gold bug that, when clicked within 6 units, adds one to PlayerStates.bugs. It
 * saves the count under "Bugs" and a per-object "Collected" flag, then destroys itself; a bug
 * saved as collected is destroyed in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class GoldBugCollect : MonoBehaviour
{
	private string bugCollected;

	[NonSerialized]
	public static GameObject player;

	public AudioClip useClip;

	private GameObject manager;

	public GoldBugCollect()
	{
		bugCollected = string.Empty;
	}

	public virtual void Start()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
		// The key is per object, so each bug in the scene is remembered separately.
		bugCollected = SaveName.id(gameObject, "BugCollected");
		if (PlayerPrefs.GetString(bugCollected) == "Collected")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (!(playerDistance > 6))
		{
			manager.GetComponent<AudioSource>().PlayOneShot(useClip);
			// Below 9 the new count is shown, e.g. 8 becomes 9 and reads "9 [GOLD BUG] OF 10". At
			// 9 or above the increment reaches 10 or more and the temple message shows instead.
			if (PlayerStates.bugs < 9)
			{
				PlayerStates.bugs++;
				ActionBox.dialogue = "> YOU FOUND A [GOLD BUG]! IT HAS BEEN SENT TO YOUR HOUSE. YOU NOW HAVE " + PlayerStates.bugs + " [GOLD BUG] OF 10 COLLECTED!";
				PlayerPrefs.SetString(bugCollected, "Collected");
				PlayerPrefs.SetInt("Bugs", PlayerStates.bugs);
				UnityEngine.Object.Destroy(gameObject);
			}
			else
			{
				PlayerStates.bugs++;
				ActionBox.dialogue = "> YOU NOW HAVE ALL 10 [GOLD BUG]! NOW THAT ALL [GOLD BUG] HAVE A NEW HOME, THEY HAVE BUILT A GOLDEN [BUG] TEMPLE IN YOUR HONOR! CHECK YOUR BASEMENT TO SEE WHAT MYSTERIES LIE WITHIN...";
				PlayerPrefs.SetString(bugCollected, "Collected");
				PlayerPrefs.SetInt("Bugs", PlayerStates.bugs);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
