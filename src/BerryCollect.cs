/*
 * A collectible berry: clicking it within 6 units plays a sound through the manager, adds one to
 * the berry count, and saves both the count and a per-object collected flag.
 */
using System;
using UnityEngine;

[Serializable]
public class BerryCollect : MonoBehaviour 
{
	private String berryCollected = String.Empty;
	
	public static GameObject player;
	
	public AudioClip useClip;
	
	private GameObject manager;
	
	public void Start()
	{
		manager = GameObject.Find ("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
		
		// Per-object key, so each berry in the scene is remembered separately.
		berryCollected = SaveName.id( gameObject, "BerryCollected" );
		
		// Berries already picked are removed at load.
		if( PlayerPrefs.GetString( berryCollected ) == "Collected" )
			Destroy( gameObject );
	}
	
	public void OnMouseDown()
	{
		float dist = Vector3.Distance( player.transform.position, transform.position );
		
		if( dist <= 6 )
		{					
			manager.GetComponent<AudioSource>().PlayOneShot(useClip);
			
			PlayerStates.berries++;
			
			ActionBox.dialogue = "> YOU FOUND A [BERRY]! SOMEBODY LONELY MIGHT LIKE THIS... YOU HAVE " + PlayerStates.berries + " [BERRY] AND THAT'S A LOT!!";
	
			// Saved before Destroy so the berry stays gone on the next load.
			PlayerPrefs.SetString( berryCollected, "Collected" );
			PlayerPrefs.SetInt( "Berries", PlayerStates.berries );
			
			Destroy( gameObject );
		}
	}
}
