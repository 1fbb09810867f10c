/*
 * Good-ending screen that draws a centered text box. On the first Z press it fades the camera and
 * this object's audio out and waits one second. It then deletes every PlayerPrefs key, loads
 * "Menu" and frees the cursor.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GoodEnd : MonoBehaviour
{
	public GUISkin guiSkin;

	/// <summary>
	/// Keeps a second Z press from starting another reset.
	/// </summary>
	private bool zPressed;

	private float fadeTime;

	public GoodEnd()
	{
		fadeTime = 1f;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("z") && !zPressed)
		{
			StartCoroutine(ResetGame());
			zPressed = true;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 256, 512f, 200f));
		GUI.skin.box.wordWrap = true;
		GUILayout.Box("THE WORLD IS SAFE FROM DENDYGAR\nYOU SAVED THE DAY!\nOTHER THINGS HAPPENED TOO.\nBUT MOST OF ALL,\nYOUR LIFE NOW HAS MEANING.\n... NOT REALLY.\n\nGOOD END. START NEW GAME.\nPRESS (Z) TO RETURN TO MENU.");
		GUILayout.EndArea();
	}

	public virtual IEnumerator ResetGame()
	{
		Camera.main.SendMessage("fadeOut");
		StartCoroutine(FadeAudio(fadeTime, AudioFadeGood.Out));
		yield return new WaitForSeconds(1);
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("Menu");
		Screen.lockCursor = false;
		Cursor.visible = true;
	}

	public virtual IEnumerator FadeAudio(float timer, AudioFadeGood fadeType)
	{
		float start = ((fadeType == AudioFadeGood.In) ? 0f : 1f);
		float end = ((fadeType == AudioFadeGood.In) ? 1f : 0f);
		float i = 0f;
		// Volume moves by 1/timer per second. With the 1-second fadeTime at about 60 frames a
		// second, each frame lowers it by roughly 0.017 until i passes 1.
		float step = 1f / timer;
		while (i <= 1f)
		{
			i += step * Time.deltaTime;
			GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}

	public virtual void Main()
	{
	}
}

public enum AudioFadeGood
{
	In,
	Out
}
