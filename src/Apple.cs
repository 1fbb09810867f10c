/*
 * Tracks an apple planted in a garden plot: per-object PlayerPrefs keys hold the planting day and
 * crop, and after enough days the grown bush replaces it.
 */
using System;
using UnityEngine;

[Serializable]
public class Apple : MonoBehaviour 
{	
	public GameObject appleBush;

	private int dayPlanted = 0;
	
	private String saveday = String.Empty;
	private String saveplot = String.Empty;	
	
	public void Start()
	{
		saveday = SaveName.id( gameObject, "dayPlanted" );
		saveplot = SaveName.id( gameObject, "foodPlanted" );
		
		// Hides the plant unless this plot's save holds Apple.
		if( PlayerPrefs.GetString( saveplot ) != "Apple" )
			gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Enabling records today as the planting day.
	/// </summary>
	public void OnEnable()
	{			
		dayPlanted = Schedule.day;
		
		PlayerPrefs.SetInt( saveday, dayPlanted );
		PlayerPrefs.SetString( saveplot, "Apple" );
	}
	
	public void Update()
	{
		// Grows once the saved day is more than one day behind: planted on day 3, it grows on day
		// 5.
		if( PlayerPrefs.GetInt( saveday, dayPlanted ) < Schedule.day - 1 )
		{
			appleBush.SetActive(true);
			ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
			gameObject.SetActive(false);
			PlayerPrefs.DeleteKey( saveday );
			PlayerPrefs.DeleteKey( saveplot );
		}
	}
}
