/*
 * Watches each frame for the end condition and starts the ending once. That happens when all three
 * tears of god are held and EndWorldStart has begun.
 */
using System;
using UnityEngine;

[Serializable]
public class HellzoneEndWorldPlay : MonoBehaviour
{
	public GameObject crystal;

	public string endAnimation;

	private bool animationPlayed;

	public virtual void Update()
	{
		if (PlayerStates.tearOfGodCount == 3 && EndWorldStart.started && !animationPlayed)
		{
			if (GetComponent<Animation>())
			{
				GetComponent<Animation>().Play(endAnimation);
			}
			crystal.SetActive(true);
			animationPlayed = true;
		}
	}

	public virtual void Main()
	{
	}
}
