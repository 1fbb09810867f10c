/*
 * Gives a one-time hint when clicked within 6 units, but only at one stage of the Dendygar quest.
 * It then saves to PlayerPrefs that the hint was given and that the mummy should spawn.
 */
using System;
using UnityEngine;

[Serializable]
public class DetectiveJoeHell : MonoBehaviour
{
	[NonSerialized]
	public static int detectiveTalkedTo;
	[NonSerialized]
	public static bool talking;
	[NonSerialized]
	public static GameObject player;
	public AudioClip talkSound;
	public DetectiveJoeHell():base(){}
	
	static DetectiveJoeHell()
	{
	}
	
	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		// The saved value wins; the in-memory value is only the default used when the key is
		// absent.
		detectiveTalkedTo = UnityEngine.PlayerPrefs.GetInt("DetectiveTalkedTo", detectiveTalkedTo);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseDown()
	{
		var playerDistance = Vector3.Distance(player.transform.position, this.transform.position);
		// Every condition must hold. Because detectiveTalkedTo becomes 1 below and is saved, the
		// hint fires once per save.
		if (playerDistance <= 6 && DendygarHellQuest.dendyMissionsCompleted == 0 && DendygarHellQuest.dendyMissionTalkedTo == 1 && detectiveTalkedTo == 0 && !talking)
		{
			TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME BEINGS OF CHAOS TALKING ABOUT THEIR LATEST FIND... IF YOU CHECK THE [TUNNELS] YOU\'LL FIND \'MUMMY X\' GUARDING A [BERRY]!! BUT IT DOESN\'T MATTER NOW! NOTHING MATTERS!\"";
			this.GetComponent<AudioSource>().PlayOneShot(talkSound);
			detectiveTalkedTo = 1;
			MummyX.mummySpawned = 1;
			UnityEngine.PlayerPrefs.SetInt("MummySpawned", MummyX.mummySpawned);
			UnityEngine.PlayerPrefs.SetInt("DetectiveTalkedTo", detectiveTalkedTo);
		}
	}
	
	public virtual void Main()
	{
	}
	
}
