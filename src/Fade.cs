/*
 * Draws a full-screen texture over the scene with an alpha that moves toward 1 after fadeOut and
 * toward 0 after fadeIn, at fadeSpeed per second and clamped to 0–1. It starts fully covered and
 * fades in at start and after each scene load. The static redFade swaps in the explosion texture.
 */
using UnityEngine;

[System.Serializable]
public class Fade : MonoBehaviour {
	
	public Texture2D fadeOutTexture;
	
	public Texture2D explosionTexture;
	
	public float fadeSpeed = 0.3f;
	
	[System.NonSerialized]
	public static bool redFade = false;
	
	public int drawDepth = -1000;
	
	/// <summary>
	/// With fadeSpeed 0.3, a full fade from 1 to 0 takes about 3.3 seconds.
	/// </summary>
	float alpha = 1f;
	
	int fadeDir = -1;

	public virtual void  OnGUI () {
		alpha += (fadeDir * fadeSpeed) * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		Color guiColor = GUI.color;
		guiColor.a = alpha;
		GUI.color = guiColor;
		// A lower GUI depth draws in front, so -1000 keeps this texture over GUI drawn at higher
		// depths.
		GUI.depth = drawDepth;
		if ((!redFade))
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		}
		else
		{
			if ((redFade))
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), explosionTexture);
			}
		}
	}

	public virtual void  fadeIn () {
		fadeDir = -1;
	}

	/// <summary>
	/// Matches the fadeOut message name that the other scripts send to the main camera.
	/// </summary>
	public virtual void  fadeOut () {
		fadeDir = 1;
	}

	public virtual void  Start () {
		alpha = 1;
		fadeIn();
	}

	public virtual void  OnLevelWasLoaded () {
		fadeIn();
	}

	public virtual void  Main () {
	}

}
