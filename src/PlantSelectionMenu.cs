/*
 * Rewrites the attached GUIText each frame with a fixed five-line planting menu.
 */
using UnityEngine;

[System.Serializable]
public class PlantSelectionMenu : MonoBehaviour 
{
	public virtual void Update () 
	{
		GetComponent<GUIText>().text = "(1) PLANT [SEED]" + "\n(2) PLANT [MEAT]" + "\n(3) PLANT [CRUMB]" + "\n(4) PLANT [BONE]" + "\n(5) EXIT";
	}
}
