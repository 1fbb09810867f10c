/*
 * At Start, shifts the position and each Euler angle by a random amount within 0.025 on every
 * axis; for example, a position x of 2 becomes a value from 1.975 to 2.025.
 */
using UnityEngine;

[System.Serializable]
public class PissRotPosRandom : MonoBehaviour 
{
	public virtual void Start () 
	{
		Vector3 currentPos = gameObject.transform.position;
		Vector3 currentRot = gameObject.transform.eulerAngles;
		Vector3 newPos = new Vector3(Random.Range(currentPos.x - 0.025f, currentPos.x + 0.025f), Random.Range(currentPos.y - 0.025f, currentPos.y + 0.025f), Random.Range(currentPos.z - 0.025f, currentPos.z + 0.025f));
		Quaternion newRot = Quaternion.Euler(Random.Range(currentRot.x - 0.025f, currentRot.x + 0.025f), Random.Range(currentRot.y - 0.025f, currentRot.y + 0.025f), Random.Range(currentRot.z - 0.025f, currentRot.z + 0.025f));
		
		gameObject.transform.position = newPos;
		gameObject.transform.rotation = newRot;
	}
}
