/*
 * Each frame, turns this object about the vertical axis only so it faces the main camera, like a
 * billboard.
 */
using UnityEngine;

[System.Serializable]
public class FaceLookAt : MonoBehaviour {
	
	private Camera cameraToLookAt;

	public virtual void  Update () {
		cameraToLookAt = Camera.main;
		Vector3 v = cameraToLookAt.transform.position - transform.position;
		// Zeroing x and z leaves only the height difference, so the target is the camera's
		// position at this object's height; a camera at (3,5,4) and an object at (0,1,0) give the
		// target (3,1,4).
		v.x = v.z = 0;
		transform.LookAt(cameraToLookAt.transform.position - v);
	}

	public virtual void  Main () {
	}

}
