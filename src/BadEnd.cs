/*
 * Shows the bad-ending text and, on the first press of Z, fades screen and audio out, deletes
 * every PlayerPrefs key and loads the Menu scene with the cursor unlocked.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BadEnd : MonoBehaviour 
{
	public GUISkin guiSkin;
	
	private bool zPressed = false;
	
	private float fadeTime = 1.0f;
	
	public void Update()
	{
		if( Input.GetKeyDown( "z" ) && zPressed == false )
		{
			StartCoroutine( ResetGame() );
			// Set so repeat presses during the fade start no second reset.
			zPressed = true;
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = guiSkin;
		
		// A 512-wide box centred horizontally, its top 256 above the screen middle.
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 256, 512, 200));
		
		GUI.skin.box.wordWrap = true;
		GUILayout.Box( "IN THE END, DENDYGAR DID A GREAT JOB.\nHE HAD A LOT OF FUN AND LEARNED THINGS TOO.\nTHE WORLD IS GONE AND NOW HE'S IN A BETTER PLACE.\nTHIS HAS BEEN HIS STORY, NOT YOURS.\nMAYBE NEXT TIME YOU'LL GET A CHANCE... BUT I DOUBT IT!\n\nBAD END. START NEW GAME.\nPRESS (Z) TO RETURN TO MENU." );
		
		GUILayout.EndArea();
	}
	
	public virtual IEnumerator ResetGame()
	{
		Camera.main.SendMessage( "fadeOut" );
		StartCoroutine( FadeAudio( fadeTime, AudioFadeBad.Out ) );
		
		// Waits one second, matching fadeTime, so the fades play before the scene changes.
		yield return new WaitForSeconds(1);
	
		PlayerPrefs.DeleteAll();		
		
		Application.LoadLevel("Menu");
		Screen.lockCursor = false;
		Cursor.visible = true;
	}
	
	public virtual IEnumerator FadeAudio( float timer, AudioFadeBad fadeType )
	{
		// Out goes from volume 1 to 0, In from 0 to 1.
		float start = (fadeType != AudioFadeBad.In) ? 1.0f : 0;
		float end = (fadeType != AudioFadeBad.In) ? 0 : 1.0f;
		float i = 0.0f;
		// With timer 1, i grows by deltaTime each frame and passes 1 after about one second,
		// ending the loop.
		float step = 1.0f / timer;
		while( i <= 1.0f ) 
		{
			i += step * Time.deltaTime;
			GetComponent<AudioSource>().volume = Mathf.Lerp( start, end, i );
			yield return null;
		}
	}
}

public enum AudioFadeBad
{
	In,
	Out
}
