/*
 * Plays the linked object's animation when this object is clicked while the player stands within 6
 * units.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationOnClick : MonoBehaviour 
{
	public static GameObject player;
	
	public GameObject animateObject;
	
	public void Start()
	{
		// Static, so every instance shares the one player found by name.
		player = GameObject.Find("First Person Controller(Clone)");
	}
		
	public void OnMouseDown()
	{
		float dist = Vector3.Distance( player.transform.position, gameObject.transform.position );
		
		if( dist <= 6 )
			animateObject.GetComponent<Animation>().Play();
	}
}
