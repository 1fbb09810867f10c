using UnityEngine;

[System.Serializable]
public class PlayClipAtInterval : MonoBehaviour 
{
	public bool playAtStartup = false;
	public int lowTime;
	public int endTime;
	public AudioClip clipToPlay;
	
	private float trackedTime = 0;
	private int intervalTime;
	private bool playedAtStartup = false;
	
	public virtual void Start ()
	{
		// Without this, intervalTime would stay 0 and the first frame would play the clip, or
		// play it again after the play at startup.
		intervalTime = lowTime;
	}
	
	public virtual void Update () 
	{
		if (playAtStartup && !playedAtStartup)
		{
			GetComponent<AudioSource>().PlayOneShot(clipToPlay);
			playedAtStartup = true;
		}
	
		trackedTime = trackedTime + Time.deltaTime;
		if (trackedTime >= intervalTime)
		{
			GetComponent<AudioSource>().PlayOneShot(clipToPlay);
			trackedTime = 0;
			// The int Random.Range excludes endTime, so the gap is lowTime to endTime minus 1
			// seconds. If lowTime equals endTime, it returns lowTime.
			intervalTime = Random.Range(lowTime, endTime);
		}
	}
}
