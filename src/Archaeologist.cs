/*
 * Runs the archaeologist NPC: clicking nearby opens a Y/N menu offering a dig for 10 gold,
 * accepting saves the start day in PlayerPrefs, and once more than three days pass the next locked
 * city grate opens in order alpha, beta, omega. Menu state is shared through the archaeologistText
 * child's active flag and CharacterMotor.canControl, which opening the menu turns off and each
 * answer turns back on. Once omega is open, a click makes the NPC leave for good.
 */
using System;
using UnityEngine;

[Serializable]
public class Archaeologist : MonoBehaviour 
{
	public static GameObject player;
	
	public Texture2D backgroundTexture;
	
	public GameObject selectionMenu;
	
	public GameObject alphaGrate;
	public GameObject betaGrate;
	public GameObject omegaGrate;
	
	private int dayDugStart = 0;
	
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	
	public void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		
		// Overwrites any inspector-assigned menu with the scene object of this name.
		selectionMenu = GameObject.Find("archaeologistMenu");
		
		// Restores a running dig's start day; without it dayDugStart stays 0 and the check in
		// Update compares against day 0.
		if( PlayerPrefs.GetString( "IsDigging", "False" ) == "True" )
			dayDugStart = PlayerPrefs.GetInt( "DayDugStart", Schedule.day );
		
		// An archaeologist who has already left stays gone.
		if( PlayerPrefs.GetString( "ArchaeologistAlive", "True" ) == "False" )
		     Destroy( gameObject );
	}
	
	public void Update()
	{
		// Each answer branch needs the menu text showing, so Y and N do nothing otherwise; Y with
		// 10 or more gold pays and starts the dig.
		if( selectionMenu.transform.Find( "archaeologistText" ).gameObject.activeSelf == true && PlayerStates.gold >= 10 && Input.GetKeyDown( "y" ) )
		{
			dayDugStart = Schedule.day;
			PlayerStates.gold -= 10;		
			
			
			selectionMenu.GetComponent<GUITexture>().texture = null;
			CharacterMotor.canControl = true;
			
			selectionMenu.transform.Find( "archaeologistText" ).gameObject.SetActive(false);
			
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			
			TextBox.dialogue = "> (ARCHAEOLOGIST) SAYS: \"I'LL GET RIGHT ON IT! COME BACK IN A FEW DAYS.\"";
			
			// Saves the dig and the new gold total so they survive a reload.
			PlayerPrefs.SetString( "IsDigging", "True" );
			PlayerPrefs.SetInt( "DayDugStart", dayDugStart );
			PlayerPrefs.SetInt( "Gold", PlayerStates.gold );
		}		
		else if( selectionMenu.transform.Find( "archaeologistText" ).gameObject.activeSelf == true && PlayerStates.gold < 10 && Input.GetKeyDown( "y" ) )
		{		
			// Y with under 10 gold closes the menu without charging.
			selectionMenu.GetComponent<GUITexture>().texture = null;
			CharacterMotor.canControl = true;
			
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			
			TextBox.dialogue = "> (ARCHAEOLOGIST) SAYS: \"YOU DON'T HAVE ENOUGH GOLD!\"";
			
			selectionMenu.transform.Find( "archaeologistText" ).gameObject.SetActive(false);
		}
		else if( selectionMenu.transform.Find( "archaeologistText" ).gameObject.activeSelf == true && Input.GetKeyDown( "n" ) )
		{		
			// N closes the menu without starting a dig.
			selectionMenu.GetComponent<GUITexture>().texture = null;
			CharacterMotor.canControl = true;
			
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			
			TextBox.dialogue = "> (ARCHAEOLOGIST) SAYS: \"PLEASE... COME BACK! THIS IS MY LIVELIHOOD, IT'S ALL I KNOW... I'LL BE HERE!\"";
			
			selectionMenu.transform.Find( "archaeologistText" ).gameObject.SetActive(false);
		}
		
		// Finishes a dig once its start day is more than three days back: started on day 2, it
		// completes on day 6.
		if( PlayerPrefs.GetString( "IsDigging", "False" ) == "True" && dayDugStart < ( Schedule.day - 3 ) )
		{
			// Only the first still-closed grate in alpha, beta, omega order opens, and IsDigging
			// is cleared in each branch so one dig unlocks one grate.
			if( PlayerPrefs.GetString( "CityGrateAlphaOpen", "False" ) == "False" )
			{
				PlayerPrefs.SetString( "CityGrateAlphaOpen", "True" );
				PlayerPrefs.SetString( "IsDigging", "False" );
				alphaGrate.SetActive(true);
				ActionBox.dialogue = "> CITY RUINS ALPHA HAVE BEEN UNLOCKED!";
			}
			else if( PlayerPrefs.GetString( "CityGrateAlphaOpen", "False" ) == "True" && PlayerPrefs.GetString( "CityGrateBetaOpen", "False" ) == "False" )
			{
				PlayerPrefs.SetString( "CityGrateBetaOpen", "True" );
				PlayerPrefs.SetString( "IsDigging", "False" );
				betaGrate.SetActive(true);
				ActionBox.dialogue = "> CITY RUINS BETA HAVE BEEN UNLOCKED!";
			}
			else if( PlayerPrefs.GetString( "CityGrateBetaOpen", "False" ) == "True" && PlayerPrefs.GetString( "CityGrateOmegaOpen", "False" ) == "False" )
			{
				PlayerPrefs.SetString( "CityGrateOmegaOpen", "True" );
				PlayerPrefs.SetString( "IsDigging", "False" );
				omegaGrate.SetActive(true);
				ActionBox.dialogue = "> CITY RUINS OMEGA HAVE BEEN UNLOCKED!";
			}
		}
	}
	
	public void OnMouseDown()
	{
		// Same 6-unit reach as the other clickable objects.
		float dist = Vector3.Distance( player.transform.position, transform.position );
		
		// A missing IsDigging key reads as empty, which is not True, so a fresh game can start a
		// dig.
		if( dist <= 6 && PlayerPrefs.GetString( "IsDigging" ) != "True" )
		{
			if( PlayerPrefs.GetString( "CityGrateOmegaOpen", "False" ) == "False" )
			{
				// Skips reopening while the menu is already up.
				if( !selectionMenu.transform.Find( "archaeologistText" ).gameObject.activeSelf )
				{
					TextBox.dialogue = "> (ARCHAEOLOGIST) SAYS: \"I AM AN ARCHAEOLOGIST! I WILL DIG UP RUINS FOR YOU AT A LOW, LOW PRICE!\"\n";
				
					selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
				
					selectionMenu.transform.Find( "archaeologistText" ).gameObject.SetActive(true);
					// Freezes the player until Y or N is handled in Update.
					CharacterMotor.canControl = false;
				}
			}
			else
			{
				TextBox.dialogue = "> (ARCHAEOLOGIST) SAYS: \"I HAVE DUG ALL I CAN DIG! MY TIME HERE IS UP- I RETURN NOW TO THE VOID FROM WHICH I CAME.\"\n";
				// Saved so Start destroys this NPC on later loads.
				PlayerPrefs.SetString( "ArchaeologistAlive", "False" );
				Destroy( gameObject );
			}
		}
		else if( dist <= 6 && PlayerPrefs.GetString( "IsDigging" ) != "False" )
		{
			// Reached while a dig is running.
			TextBox.dialogue = "> (ARCHAEOLOGIST) SAYS: \"JEEZ! GIMME SOME TIME HERE... I'M WORKING ON IT!\"";
		}		
		
		// The click sound plays on every click, even out of reach.
		GetComponent<AudioSource>().Play();
	}
}
