/*
 * Rebuilds the ritual menu's GUIText every frame. Option 1 is always listed, and options 2 and 3
 * are listed only while the tape ritual and the relic are still available.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethRitualText : MonoBehaviour {
	
	string selectionText;
	
	string selection1 = "(1) [FORTUNE TELL]\nFOR: 1 (SEEDS)\n";
	
	string selection2;
	
	string selection3;

	public virtual void  Update () {
		// Joined before selection2 and selection3 are refreshed below, so a change in availability
		// shows one frame later; null entries join as empty text.
		selectionText = selection1 + selection2 + selection3;
		if ((PlayerStates.hasTape == "False" && PlayerStates.hasLeyakKey == "False"))
		{
			selection2 = "(2) [TAPE RITUAL]\nFOR: 5 (BONES)\n";
		}
		else
		{
			if ((PlayerStates.hasTape == "True" || PlayerStates.hasLeyakKey != "False"))
			{
				selection2 = null;
			}
		}
		if ((PlayerPrefs.GetString("HasElizabethRelic", "False") == "False"))
		{
			selection3 = "(3) [GODDESS RELIC]\nFOR: 150 (GOLD BARS)\n";
		}
		else
		{
			if ((PlayerPrefs.GetString("HasElizabethRelic") == "True"))
			{
				selection3 = null;
			}
		}
		GetComponent<GUIText>().text = "WHAT IS YOUR DESIRE?:\n" + selectionText + "(4) EXIT";
	}

	public virtual void  Main () {
	}

}
