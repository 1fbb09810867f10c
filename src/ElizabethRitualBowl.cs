/*
 * Runs the offering menu at the ritual bowl. Clicking the bowl from within 6 units, if no
 * summoning has happened today, shows the menu background and the elizabethText child and freezes
 * the player. Update then reads keys 1 to 4 while that child is active. Key 1 trades a seed for
 * the fortune-teller, key 2 five bones for the tape, and key 3 150 gold for the relic; each
 * enables the matching objects, saves the new amount and marks the day as summoned. A short
 * balance gets a refusal instead, and any choice or refusal hides the menu and gives control back.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethRitualBowl : MonoBehaviour {
	
	/// <summary>
	/// Found by name in Start; its elizabethText child being active is the one flag every branch
	/// checks to know the menu is open.
	/// </summary>
	private GameObject selectionMenu;
	
	private GameObject player;
	
	public Texture2D backgroundTexture;
	
	/// <summary>
	/// This and the following objects stay inactive until a paid offering switches them on;
	/// ritualElizabethObj is shared by the tape and relic offerings.
	/// </summary>
	public GameObject fortuneElizabethObj;
	
	public GameObject ritualElizabethObj;
	
	public GameObject tape;
	
	public GameObject relic;

	public AudioClip acceptSound;
	public AudioClip cancelSound;

	public virtual void  Start () {
		selectionMenu = GameObject.Find("elizabethMenu");
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual void  Update () {
		// Every accepted or refused branch hides elizabethText, so later checks in the same frame
		// fail and at most one option is handled per key press.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && PlayerStates.seeds >= 1 && Input.GetKeyDown("1")))
		{
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			fortuneElizabethObj.SetActive(true);
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"COME, TALK TO ME.\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerStates.seeds--;
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			// SummonedToday stops OnMouseDown from reopening the menu for the rest of the day, and
			// SummonedDay records which day it was, so ElizabethSummoning can clear the flag on a
			// later day.
			PlayerPrefs.SetString("SummonedToday", "True");
			PlayerPrefs.SetInt("SummonedDay", Schedule.day);
		}
		else
		{
			if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && PlayerStates.seeds < 1 && Input.GetKeyDown("1")))
			{
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"JUST SO YOU KNOW- 0 SEEDS IS NOT 1. REALLY.\"";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// Option 2 applies only while neither the tape nor the Leyak key is held; otherwise key 2
		// matches neither branch and the menu stays open, and the menu text also drops this entry.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && PlayerStates.bones >= 5 && PlayerStates.hasTape == "False" && PlayerStates.hasLeyakKey == "False" && Input.GetKeyDown("2")))
		{
			ritualElizabethObj.SetActive(true);
			tape.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"A MYSTICAL TAPE- THE RARE UNRELEASED 'DIRECTOR CUT' VERSION OF 'HORRIBLE SCREAMING MURDERER IV'- TREASURE THIS WITH YOU ALWAYS.\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerStates.bones -= 5;
			PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			PlayerPrefs.SetString("SummonedToday", "True");
			PlayerPrefs.SetInt("SummonedDay", Schedule.day);
		}
		else
		{
			if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && PlayerStates.bones < 5 && PlayerStates.hasTape == "False" && PlayerStates.hasLeyakKey == "False" && Input.GetKeyDown("2")))
			{
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"MAYBE YOU SHOULD ACTUALLY HAVE ENOUGH BONES, FIRST. LOSER.\"";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// The relic flag is read directly from PlayerPrefs under the same key that ElizabethRelic
		// writes on pickup, so option 3 stops working once the relic is taken.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && PlayerPrefs.GetString("HasElizabethRelic", "False") == "False" && PlayerStates.gold >= 150 && Input.GetKeyDown("3")))
		{
			ritualElizabethObj.SetActive(true);
			relic.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"A PENDANT USED TO SEAL EVIL FORCES. EH.\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerStates.gold -= 150;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetString("SummonedToday", "True");
			PlayerPrefs.SetInt("SummonedDay", Schedule.day);
		}
		else
		{
			if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && PlayerPrefs.GetString("HasElizabethRelic", "False") == "False" && PlayerStates.gold < 150 && Input.GetKeyDown("3")))
			{
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M GONNA NEED A BIT MORE GOLD THAN YOU HAVE. UNTIL THEN: GO AWAY.\"";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// Key 4 closes the menu at no cost and does not mark the day as summoned, so the bowl can
		// be clicked again.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf && Input.GetKeyDown("4")))
		{
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"WHATEVER.\"";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	public virtual void  OnMouseDown () {
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if ((playerDistance <= 6 && PlayerPrefs.GetString("SummonedToday", "False") != "True"))
		{
			// The greeting is written only when the menu was closed, so clicking again while it is
			// open leaves the current TextBox line in place.
			if ((!selectionMenu.transform.Find("elizabethText").gameObject.activeSelf))
			{
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"CHOOSE AN OFFERING, MORTAL.\"";
			}
			selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(true);
			CharacterMotor.canControl = false;
			if (GetComponent<AudioSource>())
			{
				GetComponent<AudioSource>().Play();
			}
		}
	}

	public virtual void  Main () {
	}

}
