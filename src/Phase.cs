/*
 * Keeps this object active only on days from phaseStart up to, but not including, nextPhaseStart.
 */
using UnityEngine;

[System.Serializable]
public class Phase : MonoBehaviour {
public int phaseStart;
public int nextPhaseStart;

public void Start() {
	if (Schedule.day < nextPhaseStart && Schedule.day >= phaseStart) {
		gameObject.SetActive (true);}
	else {gameObject.SetActive (false);}
}
}
