/*
 * Writes the friendship prompt to this GUIText while isFriend is "False". After that, the last
 * text set stays in place.
 */
using UnityEngine;

[System.Serializable]
public class miseryDroneFriendText : MonoBehaviour {
	private string selectionText;

public void Update () {
		if (MiseryDroneMakeFriend.isFriend == "False") {selectionText = "BECOME BEST FRIENDS?\n(Y)es/(N)o?";}

	GetComponent<GUIText>().text = selectionText;
}
}
