/*
 * Rebuilds the bar menu's text every frame. It lists the soda and peanuts always, and the yellow
 * drink only while Dendybar.hasYellowDrink is "False".
 */
using System;
using UnityEngine;

[Serializable]
public class DendybarMenu : MonoBehaviour
{
	private string selectionText;

	private string selection1;

	private string selection2;

	private string selection3;

	public DendybarMenu()
	{
		selection1 = "(1) [MEGA PISS SODA]\nFOR: 15 (GOLD BARS)\n";
		selection2 = "(2) [PEANUTS]\nFOR: 1 (GOLD)\n";
	}

	public virtual void Update()
	{
		// The text is built before selection3 is refreshed below, so a change to the yellow drink
		// line shows one frame later. A null selection3 adds nothing to the string.
		selectionText = selection1 + selection2 + selection3;
		if (Dendybar.hasYellowDrink == "False")
		{
			selection3 = "(3) [YELLOW DRINK]\nFOR: 10 (GOLD BARS)\n";
		}
		else if (Dendybar.hasYellowDrink != "False")
		{
			selection3 = null;
		}
		GetComponent<GUIText>().text = "YOU CAN BUY SOMETHING, LIKE, IF YOU WANNA:\n" + selectionText + "(4) EXIT";
	}

	public virtual void Main()
	{
	}
}
