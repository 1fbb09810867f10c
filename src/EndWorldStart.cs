/*
 * When something enters this trigger while PlayerStates.tearOfGodCount is exactly 3, sets the
 * static started flag and freezes player control.
 */
using UnityEngine;

[System.Serializable]
public class EndWorldStart : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool started = false;

	public virtual void  OnTriggerEnter () {
		if ((PlayerStates.tearOfGodCount == 3))
		{
			started = true;
			CharacterMotor.canControl = false;
		}
	}

	public virtual void  Main () {
	}

}
