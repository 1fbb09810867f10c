/*
 * Fills a hole as objects named Piss(Clone) enter this trigger. Each hit lowers a counter from 50,
 * and Update switches the hole's texture and raises its local height in steps as the counter
 * falls. At zero the bug is activated and this object is deactivated.
 */
using UnityEngine;

[System.Serializable]
public class PeeHoleFill : MonoBehaviour {
private int holeLeftToFill = 50;
private string filled = string.Empty;
private string filledFull = string.Empty;
public Texture2D empty;
public Texture2D full;
public GameObject bug;
public GameObject hole;

public void Update () {
	// Bands are checked from full to empty: at 0 the hole rises to 0.4, from 10 to 1 it sits at
	// 0.3, from 20 to 11 at 0.2, from 30 to 21 at 0.1, from 40 to 31 at 0.05, and from 45 to 41 it
	// shows the empty texture at 0. From 50 to 46 no band matches, so the hole stays as placed.
	// For example, after 12 hits the counter is 38 and the hole moves to 0.05.
	if(holeLeftToFill <= 0) {
	hole.GetComponent<Renderer>().material.mainTexture = full;
	float yPos = 0.4f;
	Vector3 pos = hole.transform.localPosition;
	pos.y = yPos;
	hole.transform.localPosition = pos;
	bug.SetActive(true);
	gameObject.SetActive(false);
	}
	else if (holeLeftToFill <= 10 && holeLeftToFill > 0) {
	hole.GetComponent<Renderer>().material.mainTexture = full;
	float yPos = 0.3f;
	Vector3 pos = hole.transform.localPosition;
	pos.y = yPos;
	hole.transform.localPosition = pos;
	}
	else if (holeLeftToFill <= 20 && holeLeftToFill > 10) {
	hole.GetComponent<Renderer>().material.mainTexture = full;
	float yPos = 0.2f;
	Vector3 pos = hole.transform.localPosition;
	pos.y = yPos;
	hole.transform.localPosition = pos;
	}
	else if (holeLeftToFill <= 30 && holeLeftToFill > 20) {
	hole.GetComponent<Renderer>().material.mainTexture = full;
	float yPos = 0.1f;
	Vector3 pos = hole.transform.localPosition;
	pos.y = yPos;
	hole.transform.localPosition = pos;
	}
	else if (holeLeftToFill <= 40 && holeLeftToFill > 30) {
	hole.GetComponent<Renderer>().material.mainTexture = full;
	float yPos = 0.05f;
	Vector3 pos = hole.transform.localPosition;
	pos.y = yPos;
	hole.transform.localPosition = pos;
	}
	else if (holeLeftToFill <= 45 && holeLeftToFill > 40) {
	hole.GetComponent<Renderer>().material.mainTexture = empty;
	float yPos = 0;
	Vector3 pos = hole.transform.localPosition;
	pos.y = yPos;
	hole.transform.localPosition = pos;
	}
}

public void OnTriggerEnter (Collider collision) {
	if (collision.gameObject.name == "Piss(Clone)") {
		if (holeLeftToFill > 0) {
		holeLeftToFill -= 1;
		}
	}
}
}
