/*
 * Draws the static dialogue text, which other scripts overwrite, in a wrapped box at the top of
 * every scene except the final one.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionBox : MonoBehaviour 
{
	public static string dialogue = "> WELCOME TO THE 'SEIKLUS CRYPT' - AN UNFORGETTABLE EXPERIENCE IN ACTIVE LEARNING";

	public GUISkin guiSkin;
	

	public void OnGUI()
	{
		if(Application.loadedLevelName != "The Final Showdown")
		{
			GUI.skin = guiSkin;
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 256, 0, 512, 106));
			GUI.skin.box.wordWrap = true;
			GUILayout.Box(dialogue);
			GUILayout.EndArea();
		}
		
	}
}
