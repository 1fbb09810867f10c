/*
 * Shows either the skeletal or the cyborg form of a character, chosen by
 * pilgrimeTurnedCyborgState, which Start loads from a key unique to this object. Update writes the
 * state back every frame, so setting the public field switches the form and saves it.
 */
using UnityEngine;

[System.Serializable]
public class PilgrimeSwitcher : MonoBehaviour {
public bool pilgrimeTurnedCyborgState = false;
public GameObject skeletalPilgrime;
public GameObject cyborgPilgrime;
private string pilgrimeTurnedCyborg = "";

public void Start () {
	pilgrimeTurnedCyborg = SaveName.id(this.gameObject, "pilgrimeTurnedCyborg");
	if(PlayerPrefs.GetString(pilgrimeTurnedCyborg) == "True") {
		pilgrimeTurnedCyborgState = true;
	}
}

public void Update () {
	if (pilgrimeTurnedCyborgState) {
		skeletalPilgrime.SetActive (false);
		cyborgPilgrime.SetActive (true);
		PlayerPrefs.SetString(pilgrimeTurnedCyborg, "True");
		}
		else { 
		skeletalPilgrime.SetActive (true);
		cyborgPilgrime.SetActive (false);
		PlayerPrefs.SetString(pilgrimeTurnedCyborg, "False");
	}
}
}
