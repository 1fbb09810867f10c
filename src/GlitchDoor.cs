/*
 * Teleports the player when they click this door from within 6 units. It plays a door sound if an
 * AudioSource exists and fades the main camera out. After one second it moves the player to (x, y,
 * z) facing yaw yy, then fades back in.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GlitchDoor : MonoBehaviour
{
	public float x;

	public float y;

	public float yy;

	public float z;

	private AudioClip doorClip;

	[NonSerialized]
	public static GameObject player;

	public virtual void Start()
	{
		doorClip = (AudioClip)Resources.Load("opendoor");
	}

	public virtual IEnumerator OnMouseDown()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (!(playerDistance > 6))
		{
			if (GetComponent<AudioSource>())
			{
				GetComponent<AudioSource>().PlayOneShot(doorClip);
			}
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(1);
			player.transform.position = new Vector3(x, y, z);
			player.transform.rotation = Quaternion.Euler(0, yy, 0);
			Camera.main.SendMessage("fadeIn");
		}
	}

	public virtual void Main()
	{
	}
}
