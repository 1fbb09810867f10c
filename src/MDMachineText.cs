/*
 * Builds the text of a purchase menu every frame and writes it to the GUIText on the same object.
 * Options 2 to 4 are shown while their PlayerPrefs flag reads "False" and become null once it
 * reads "True", so bought items drop out of the list. A hack line is added for a cyborg player
 * until the machine is hacked.
 */
using UnityEngine;

[System.Serializable]
public class MDMachineText : MonoBehaviour {
private string selectionText;
private string selection1 = "(1) 10 [GOLD]\nFOR: (100 MDP)\n";
private string selection2;
private string selection3;
private string selection4;
private string hackItem;

public void Update (){
	selectionText = selection1 + selection2 + selection3 + selection4;
		
	// A null option concatenates as empty, so a bought item leaves no gap. A flag holding any
	// value other than "False" or "True" leaves the option as it was.
	if (PlayerPrefs.GetString("MDWalletObtained", "False") == "False") {selection2 = "(2) [EXTRA WALLET]\nFOR: (200 MDP)\n";} else if (PlayerPrefs.GetString("MDWalletObtained", "False") == "True") {selection2 = null;}
	if (PlayerPrefs.GetString("TrashRoomObtained", "False") == "False") {selection3 = "(3) TRASH DISPOSAL ROOM\nFOR: (350 MDP)\n";} else if (PlayerPrefs.GetString("TrashRoomObtained", "False") == "True") {selection3 = null;}
	if (PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False") {selection4 = "(4) PERSONAL SPOT\nFOR: (500 MDP)\n";} else if (PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "True") {selection4 = null;}

	string hackLine = null;

		// The hack line shows only for a cyborg player before the machine is hacked; otherwise
		// hackLine stays null and adds nothing.
		if (PlayerStates.isCyborg == "True" && PlayerPrefs.GetString("MDMachineHacked", "False") == "False") {
		hackLine = "\n(H) HACK: [WALLET]-[PISS UPGRADE]\n";
		} else {
		hackItem = null;
		}

	GetComponent<GUIText>().text = "SELECT YOUR PURCHASE:\n" + selectionText + "(5) EXIT\n" + hackLine;
}
}
