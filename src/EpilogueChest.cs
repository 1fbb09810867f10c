/*
 * One-time gold chest. At start it hides itself if its own PlayerPrefs key already reads "Used". A
 * click from within 6 units adds 100 gold, saves the gold and the key, and hides the chest. When
 * gold is already at or above maxGold, only a refusal line is shown and the chest stays usable.
 */
using UnityEngine;

[System.Serializable]
public class EpilogueChest : MonoBehaviour {
	
	[System.NonSerialized]
	public static GameObject player;
	
	string saveused = string.Empty;
	
	int range;
	
	public AudioClip useClip;
	
	private GameObject manager;

	public virtual void  Start () {
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
		// The key comes from SaveName.id for this object, so each chest instance keeps its own
		// used state.
		saveused = SaveName.id(gameObject, "itemUsed");
		if ((PlayerPrefs.GetString(saveused) == "Used"))
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void  OnMouseDown () {
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if ((playerDistance <= 6))
		{
			manager.GetComponent<AudioSource>().PlayOneShot(useClip);
			// Only the amount before the addition is compared, and the full 100 is added; for
			// example, 950 gold with a maximum of 1000 becomes 1050.
			if ((PlayerStates.gold < PlayerStates.maxGold))
			{
				PlayerStates.gold += 100;
				ActionBox.dialogue = "> You robbed the plutocrat and got 100 [GOLD]!";
				TextBox.dialogue = "> (LARGE PILGRIME) SAYS: \"GAH! GUARDS!\"";
				PlayerPrefs.SetInt("Gold", PlayerStates.gold);
				PlayerPrefs.SetString(saveused, "Used");
				gameObject.SetActive(false);
			}
			else
			{
				if ((PlayerStates.gold >= PlayerStates.maxGold))
				{
					TextBox.dialogue = "> (YOU) SAYS: \"I CAN'T HANDLE IT! I AM TIRED FROM CARRYING SO MUCH GOLD! I REFUSE TO TAKE ANY MORE!\"";
				}
			}
		}
	}

	public virtual void  Main () {
	}

}
