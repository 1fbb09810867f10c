/*
 * Waits 15 seconds, then fades the camera and this object's audio out. One second later it
 * destroys the player, crosshair and manager objects and loads the BadEnd scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MoonCrash : MonoBehaviour {
private float fadeTime = 1.0f;

public IEnumerator Start () {
	yield return new WaitForSeconds(15);
	    Camera.main.SendMessage ("fadeOut");
	StartCoroutine(FadeAudio(fadeTime, AudioFadeMoon.Out));
	yield return new WaitForSeconds(1);
    Destroy(GameObject.Find("First Person Controller(Clone)"));
	Destroy(GameObject.Find("Crosshair(Clone)"));
	Destroy(GameObject.Find("Manager(Clone)"));
	Application.LoadLevel("BadEnd");
}

public IEnumerator FadeAudio (float timer, AudioFadeMoon fadeType) {
    float start = fadeType == AudioFadeMoon.In ? 0.0f : 1.0f;
    float end = fadeType == AudioFadeMoon.In ? 1.0f : 0.0f;
    float i = 0.0f;
    // step is the fraction of the fade covered per second, so with timer 1.0 the volume falls from
    // 1 to 0 over about one second. Mathf.Lerp clamps i, so a last step past 1 still ends exactly
    // at the end value.
    float step = 1.0f/timer;

    while (i <= 1.0f) {
        i += step * Time.deltaTime;
        GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
        yield return null;
    }
}
}

public enum AudioFadeMoon
{
	In,
	Out
}
