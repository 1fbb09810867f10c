/*
 * Moves the player to another scene when this object is clicked within 6 units while unlocked. It
 * plays a sound, fades the camera and audio, waits a second, places the player and loads the
 * level. A glitched world always sends the player to one fixed destination. An object named Bed
 * also advances the day and costs hunger.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class Door : MonoBehaviour
{
	/// <summary>
	/// x, y and z set the arrival position and yy the arrival yaw in degrees, applied just before
	/// levelName loads.
	/// </summary>
	public float x;
	public float y;
	public float yy;
	public float z;
	public string levelName;
	public bool unlocked;
	[NonSerialized]
	public static GameObject player;
	private AudioClip doorClip;
	public AudioClip bedSound;
	private float fadeTime;
	public Door():base()
	{
		this.unlocked = true;
		this.fadeTime = 1f;
	}
	
	public virtual void Start()
	{
		this.doorClip = (AudioClip)Resources.Load("opendoor");
	}
	
	public virtual IEnumerator OnMouseDown()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		var playerDistance = Vector3.Distance(player.transform.position, this.transform.position);
		if (this.unlocked && playerDistance <= 6)
		{
			if (PlayerStates.worldGlitched == "False")
			{
				if (this.GetComponent<AudioSource>() && this.gameObject.name != "Bed")
				{
					this.GetComponent<AudioSource>().PlayOneShot(this.doorClip);
				}
				else if (this.GetComponent<AudioSource>() && this.gameObject.name == "Bed")
				{
					this.GetComponent<AudioSource>().PlayOneShot(this.bedSound);
				}
				// The main camera needs a component that handles fadeOut. The one-second wait
				// below matches the default fadeTime.
				UnityEngine.Camera.main.SendMessage("fadeOut");
				this.StartCoroutine(this.FadeAudio(this.fadeTime, AudioFadeDoor.Out));
				yield return new WaitForSeconds(1);
				player.transform.position = new Vector3(this.x, this.y, this.z);
				player.transform.rotation = Quaternion.Euler(0, this.yy, 0);
				Application.LoadLevel(this.levelName);
			}
			else if (PlayerStates.worldGlitched == "True")
			{
				if (this.GetComponent<AudioSource>() && this.gameObject.name != "Bed")
				{
					this.GetComponent<AudioSource>().PlayOneShot(this.doorClip);
				}
				else if (this.GetComponent<AudioSource>() && this.gameObject.name == "Bed")
				{
					this.GetComponent<AudioSource>().PlayOneShot(this.bedSound);
				}
				UnityEngine.Camera.main.SendMessage("fadeOut");
				this.StartCoroutine(this.FadeAudio(this.fadeTime, AudioFadeDoor.Out));
				yield return new WaitForSeconds(1);
				player.transform.position = new Vector3(-32, -62.25f, 100);
				player.transform.rotation = Quaternion.Euler(0, 0, 0);
				Application.LoadLevel("0x0000666F");
			}
			// This block still runs after the LoadLevel call above, and its own LoadLevel calls
			// come after that one.
			if (this.gameObject.name == "Bed")
			{
				if (Schedule.day < 49)
				{
					Schedule.day++;
					// Each night costs 25 hunger. Starting from 50, one night leaves 25, and the
					// next reaches 0, which sends the player to Hellzone and resets hunger to 100.
					PlayerStates.hunger -= 25;
					if (PlayerStates.hunger > 0)
					{
						TextBox.dialogue = "> A NEW DAY!";
					}
					else
					{
						player.transform.position = new Vector3(-10.2f, -3.5f, 10);
						player.transform.rotation = Quaternion.Euler(0, 135, 0);
						Application.LoadLevel("Hellzone");
						TextBox.dialogue = "> (GOD) SAYS: YOU HAVE STARVED TO DEATH! YOU SHOULD\'VE LISTENED! NOW I\'M SENDING YOU TO HELLZONE- THINK ABOUT WHAT YOU\'VE DONE.";
						PlayerStates.hunger = 100;
					}
					UnityEngine.PlayerPrefs.SetInt("savedDay", Schedule.day);
					UnityEngine.PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
				}
				else if (Schedule.day >= 49)
				{
					player.transform.position = new Vector3(0, 18, 96);
					player.transform.rotation = Quaternion.Euler(0, 180, 0);
					Application.LoadLevel("Above The Earth");
				}
			}
		}
	}
	
	public virtual IEnumerator FadeAudio(float timer, AudioFadeDoor fadeType)
	{
		float start= fadeType == AudioFadeDoor.In ? 0 : 1f;
		float end= fadeType == AudioFadeDoor.In ? 1f : 0;
		float i= 0;
		// step is the share of the fade done per second. With timer 1 the loop lasts about a
		// second, and Lerp clamps i above 1, so the volume ends exactly at end.
		float step= 1f / timer;
		while (i <= 1f)
		{
			i += step * Time.deltaTime;
			this.GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
	
	public virtual void Main()
	{
	}
}

public enum AudioFadeDoor
{
	In,
	Out
}
