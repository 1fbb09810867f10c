/*
 * Picks a trade prompt each frame from the tape flags in PlayerStates and writes it to this
 * object's GUIText; without a tape the previous prompt, or null, stays.
 */
using System;
using UnityEngine;

[Serializable]
public class LeyakText : MonoBehaviour
{
	private string selectionText;

	public virtual void Update()
	{
		if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False")
		{
			selectionText = "TRADE UNSIGNED TAPE\nFOR: 100 [GOLD]\n(Y)/(N)?";
		}
		else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True")
		{
			selectionText = "TRADE SIGNED TAPE\nFOR: [LEYAK HOUSE KEY]\n100 [GOLD]\n(Y)/(N)?";
		}
		GetComponent<GUIText>().text = selectionText;
	}
}
