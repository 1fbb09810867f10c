/*
 * Cycles the GUITexture through an array of frames at a set rate, then starts over once the last
 * frame has been shown.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AnimateGUI : MonoBehaviour 
{
	public float framesPerSecond = 10f;
	
	public Texture2D[] myTextures;
	
	private bool animFinish = false;
	
	public void Start()
	{
		StartCoroutine( PlayAnim() );
	}
	
	public void Update () 
	{
		if( animFinish == true )
		{
			StartCoroutine( PlayAnim() );
			animFinish = false;
		}
	}
	
	public void OnEnable()
	{
		StartCoroutine( PlayAnim() );
	}
	
	public virtual IEnumerator PlayAnim()
	{
		float waitTime = 1f / framesPerSecond;
		
		for( int i = 0; i < myTextures.Length; i++ )
		{
			GetComponent<GUITexture>().texture = myTextures[i];
			
			yield return new WaitForSeconds( waitTime );
			
			// The flag is set only after the wait on the last frame, so Update restarts the loop
			// one interval later; at 10 fps each frame holds 0.1 s.
			if( i == (myTextures.Length - 1) )
				animFinish = true;
		}
	}	
}
