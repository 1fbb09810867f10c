/*
 * When an object named Piss(Clone) hits this one, the linked item appears and this object hides.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivateOtherOnPiss : MonoBehaviour 
{
	public GameObject pissItem;
	
	public void OnCollisionEnter( Collision other )
	{
		if( other.gameObject.name == "Piss(Clone)" )
		{
			pissItem.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
