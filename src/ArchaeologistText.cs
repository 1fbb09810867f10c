/*
 * Sets the menu prompt to the 10-gold dig offer every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class ArchaeologistText : MonoBehaviour 
{
	public void Update()
	{
		GetComponent<GUIText>().text = "START A NEW DIG? (10 [GOLD])\n(Y) / (N)";
	}
}
