/*
 * Handles a wallet that can be picked up once. Clicking within 6 units plays a sound, adds one to
 * the saved wallet count, marks the wallet as taken, shows messages and destroys it. Update
 * destroys the wallet on later frames and visits once the "GotPSpotWallet" flag reads "True".
 */
using UnityEngine;

[System.Serializable]
public class PersonalSpotWallet : MonoBehaviour {
public static GameObject player;
public GameObject wallet;
private GameObject manager;
public AudioClip useClip;

public void Start () {
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
}

public void Update () {
	if (PlayerPrefs.GetString("GotPSpotWallet", "False") == "True") {
	Destroy(wallet);
	}
}


public void OnMouseDown () {
	float distance = Vector3.Distance(player.transform.position, gameObject.transform.position);
	if (distance > 6) {
	return;
}
	manager.GetComponent<AudioSource>().PlayOneShot(useClip);
	PlayerStates.wallet += 1; PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
	PlayerPrefs.SetString("GotPSpotWallet", "True");
	
	TextBox.dialogue = "> (YOU) SAYS: \"WOW! A WALLET! WHAT A PLEASANT SURPRISE!\"";
	ActionBox.dialogue = "> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD]! BETTER GET COLLECTING!";
	Destroy(wallet);
}
}
