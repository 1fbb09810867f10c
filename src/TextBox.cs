using System;
using UnityEngine;

/// <summary>
/// Draws a 512-wide box centred at the bottom of the screen with whatever a script last set in
/// dialogue, in every scene.
/// </summary>
[Serializable]
public class TextBox : MonoBehaviour
{
	public static string dialogue;

	public GUISkin guiSkin;

	public void OnGUI()
	{
		GUI.skin = guiSkin;
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 256, Screen.height - 106, 512, 106));
		GUI.skin.box.wordWrap = true;
		GUILayout.Box(dialogue);
		GUILayout.EndArea();
	}
}
