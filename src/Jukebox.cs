/*
 * Toggles this object's AudioSource when the player clicks it from within 6 units. A click starts
 * the clip if it is silent and stops it if it is playing.
 */
using System;
using UnityEngine;

[Serializable]
public class Jukebox : MonoBehaviour
{
	[NonSerialized]
	public static GameObject player;

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (!(playerDistance > 6f))
		{
			if (!GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Play();
			}
			else
			{
				GetComponent<AudioSource>().Stop();
			}
		}
	}

	public virtual void Main()
	{
	}
}
