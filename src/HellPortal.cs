/*
 * Moves the player into the "Hellzone" scene when the spawned player clone enters this trigger. It
 * fades the camera out and waits one second. Then it places the player at a fixed spawn pose,
 * loads the scene and fades back in.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HellPortal : MonoBehaviour
{
	[NonSerialized]
	public static GameObject player;

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "First Person Controller(Clone)")
		{
			Camera.main.SendMessage("fadeOut");
			// The one-second wait lets the fade-out show before the jump.
			yield return new WaitForSeconds(1f);
			player.transform.position = new Vector3(-10.2f, -3.5f, 10f);
			player.transform.rotation = Quaternion.Euler(0f, 135f, 0f);
			Application.LoadLevel("Hellzone");
			Camera.main.SendMessage("fadeIn");
		}
	}

	public virtual void Main()
	{
	}
}
