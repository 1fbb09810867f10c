/*
 * Shows this object's dialogue line when clicked within 6 units, varied by the saved world states.
 * Most clicks give the normal or hat-tipping line, or a random code in a glitched world. On a high
 * roll in an unaltered world, the object is replaced by its glitch prefab and the saved glitch
 * counter grows. The message changes once six glitches have occurred.
 */
using System;
using UnityEngine;

[Serializable]
public class Dialogue : MonoBehaviour
{
	public string dialogue;
	public GameObject glitch;
	[NonSerialized]
	public static GameObject player;
	public AudioClip clipToPlay;
	private string glitchCharacters;
	private string glitchString;
	private AudioClip glitchClip;
	/// <summary>
	/// A pool of 36 characters, used to build the random suffix of the glitched-world message.
	/// </summary>
	public Dialogue():base(){this.glitchCharacters = "0123456789abcdefghijklmnopqrstuvwxyz";}
	
	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		this.glitchClip = (AudioClip)Resources.Load("Glitch");
		// World states are compared as the strings "True" and "False", so any other value matches
		// no branch.
		if (PlayerStates.worldDebugged == "True" && this.GetComponent<Renderer>())
		{
			this.GetComponent<Renderer>().material.mainTexture = Resources.Load("Cowboy") as Texture;
		}
	}
	
	public virtual void OnMouseDown()
	{
		var playerDistance = Vector3.Distance(player.transform.position, this.transform.position);
		if (playerDistance <= 6)
		{
			// Random.Range(1, 100) yields 1 to 99, so each of the 96-or-more branches below has at
			// most 4 chances in 99.
			var random = UnityEngine.Random.Range(1, 100);
			if (random < 96)
			{
				if (PlayerStates.worldGlitched == "False")
				{
					if (PlayerStates.worldDebugged == "False")
					{
						TextBox.dialogue = this.dialogue;
					}
					else if (PlayerStates.worldDebugged == "True")
					{
						TextBox.dialogue = this.dialogue + " and tips their hat.";
					}
					if (this.clipToPlay != null && this.GetComponent<AudioSource>())
					{
						this.GetComponent<AudioSource>().PlayOneShot(this.clipToPlay);
					}
				}
				else if (PlayerStates.worldGlitched == "True")
				{
					var glitchStringPiece = string.Empty;
					// Picks four random characters, for example "k3z0", so the shown text becomes
					// "0x0000k3z0".
					for (int i = 0; i < 4; i++)
					{
						var rand= UnityEngine.Random.Range(0, this.glitchCharacters.Length);
						glitchStringPiece = glitchStringPiece + this.glitchCharacters[rand];
 						this.glitchString = glitchStringPiece;
					}
					TextBox.dialogue = "0x0000" + this.glitchString;
					if (this.GetComponent<AudioSource>())
					{
						this.GetComponent<AudioSource>().PlayOneShot(this.glitchClip);
					}
				}
			}
			else if (random >= 96 && PlayerStates.worldDebugged == "True")
			{
				if (PlayerStates.worldGlitched == "False")
				{
					TextBox.dialogue = this.dialogue + " and tips their hat.";
					if (this.clipToPlay != null && this.GetComponent<AudioSource>())
					{
						this.GetComponent<AudioSource>().PlayOneShot(this.clipToPlay);
					}
				}
			}
			else if (random >= 96 && PlayerStates.glitchCount < 6 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && this.glitch)
			{
				TextBox.dialogue = "> (ERROR) SAYS: \"TEXT NO LOAD SORRY I ERROR TRY A FURTHER\"";
				// Destroy is deferred to the end of the frame, so the transform is still readable
				// by the Instantiate call that follows.
				UnityEngine.Object.Destroy(this.gameObject);
				UnityEngine.Object.Instantiate(this.glitch, this.gameObject.transform.position, this.gameObject.transform.rotation);
				PlayerStates.glitchCount++;
				UnityEngine.PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
			}
			else if (random >= 96 && PlayerStates.glitchCount >= 6 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && this.glitch)
			{
				TextBox.dialogue = "> (ERROR) SAYS: \"SAVE FILE CORRUPT SORRY BAD WRITE START NEW GAIN WATCH OUT\"";
				UnityEngine.Object.Destroy(this.gameObject);
				UnityEngine.Object.Instantiate(this.glitch, this.gameObject.transform.position, this.gameObject.transform.rotation);
				PlayerStates.glitchCount++;
				UnityEngine.PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
