/*
 * Ends the game through the final door. A click within 5 units starts the screen fade, fades this
 * object's audio volume to zero over fadeTime and plays the door sound loaded from Resources.
 * After one second it destroys the player, crosshair and manager objects by name and loads the
 * GoodEnd scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EpilogueFinalDoor : MonoBehaviour {
	
	float fadeTime = 1f;
	
	GameObject player;
	
	AudioClip doorClip;

	public virtual void  Start () {
		doorClip = (Resources.Load("opendoor") as AudioClip);
	}

	public virtual IEnumerator OnMouseDown () {
		// The player is looked up by name on each click rather than once in Start.
		player = GameObject.Find("First Person Controller(Clone)");
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if ((playerDistance <= 5))
		{
			Camera.main.SendMessage("fadeOut");
			StartCoroutine(FadeAudio(fadeTime, AudioFadeFinalDoor.Out));
			GetComponent<AudioSource>().PlayOneShot(doorClip);
			yield return new WaitForSeconds(1);
			Destroy(GameObject.Find("First Person Controller(Clone)"));
			Destroy(GameObject.Find("Crosshair(Clone)"));
			Destroy(GameObject.Find("Manager(Clone)"));
			Application.LoadLevel("GoodEnd");
		}
	}

	/// <summary>
	/// i rises by deltaTime / timer each frame, so with timer 1 at 60 frames per second it passes 1
	/// after about 60 frames; Lerp clamps i to 1, so the last step sets the end volume exactly.
	/// </summary>
	public virtual IEnumerator FadeAudio (float timer, AudioFadeFinalDoor fadeType) {
		float start = ((fadeType == AudioFadeFinalDoor.In) ? 0 : 1f);
		float end = ((fadeType == AudioFadeFinalDoor.In) ? 1f : 0);
		float i = 0;
		float step = 1f / timer;
		while (i <= 1f)
		{
			i += step * Time.deltaTime;
			GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}

	public virtual void  Main () {
	}

}

/// <summary>
/// Direction for FadeAudio: In goes from volume 0 to 1, and Out goes from 1 to 0.
/// </summary>
public enum AudioFadeFinalDoor
{
	In,
	Out
}
