/*
 * Writes the fixed price list for the food counter into this object's GUIText every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MartDonaldsSelectionMenu : MonoBehaviour
{
	public virtual void Update()
	{
		GetComponent<GUIText>().text = "(1) MINIBURG\nFOR: 5 [GOLD]\n(2) MEDIBURG\nFOR: 8 [GOLD]\n(3) NEGABURG\nFOR: [10 GOLD]\n(4) PISS SODA\nFOR: 10 [GOLD]\n(5) EXIT";
	}
}
