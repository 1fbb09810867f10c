/*
 * Once the world is debugged, moves this truck to the marked spot and turns on the entrance at
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class MewlTruck : MonoBehaviour {
public GameObject movedSpot;
public GameObject mewlEntrance;

public void Start () {
	if (PlayerStates.worldDebugged == "True") {
		this.gameObject.transform.position = movedSpot.transform.position;
		mewlEntrance.SetActive(true);
		}
}
}
