/*
 * Runs a food counter. A click within 6 units opens the martDonaldsMenu panel, activates its
 * martDonaldsText child and freezes player control; Update then handles keys 1 to 5 while that
 * child is active. Each affordable item deducts gold and adds hunger, piss, MD points and
 * sometimes item counts in PlayerStates. It saves those values to PlayerPrefs and closes the
 * panel, while an unaffordable choice shows a refusal and closes it too. The MD points earned here
 * are the balance the points machine spends.
 */
using System;
using UnityEngine;

[Serializable]
public class MartDonalds : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start and used every frame, so martDonaldsMenu with a martDonaldsText child
	/// must exist in the scene.
	/// </summary>
	private GameObject selectionMenu;

	private GameObject player;

	public Texture2D backgroundTexture;

	public AudioClip acceptSound;

	public AudioClip cancelSound;

	public virtual void Start()
	{
		selectionMenu = GameObject.Find("martDonaldsMenu");
		player = GameObject.Find("First Person Controller(Clone)");
	}

	/// <summary>
	/// Checks run in key order within a frame, and any closing branch deactivates the text, so
	/// later checks in that frame see the menu as closed.
	/// </summary>
	public virtual void Update()
	{
		// For example, with 7 gold key 1 leaves 2 gold and adds 15 hunger, 10 piss, 1 crumb and 25
		// MD points; with 4 gold the refusal branch below runs instead.
		if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >= 5 && Input.GetKeyDown("1"))
		{
			PlayerStates.gold -= 5;
			PlayerStates.hunger += 15;
			PlayerStates.piss += 10;
			PlayerStates.crumbs += 1;
			PlayerStates.mdPoints += 25;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> You got 1 [[CRUMBS]] FROM THE BURG! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR MINIBURG! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			// piss is cast to int for saving, so the stored value loses any fractional part.
			PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
		}
		else if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 5 && Input.GetKeyDown("1"))
		{
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Key 2 costs 8 gold and key 3 costs 10. Both add one seed, one crumb and one meat but
		// differ in hunger, piss and points.
		if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >= 8 && Input.GetKeyDown("2"))
		{
			PlayerStates.gold -= 8;
			PlayerStates.seeds += 1;
			PlayerStates.crumbs += 1;
			PlayerStates.meats += 1;
			PlayerStates.hunger += 25;
			PlayerStates.piss += 15;
			PlayerStates.mdPoints += 35;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> > You got 1 [[MEAT FLAKES]] - 1 [[CRUMBS]] - AND 1 [SEEDS] FROM THE BURG! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR MEDIBURG! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
		}
		else if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 8 && Input.GetKeyDown("2"))
		{
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >= 10 && Input.GetKeyDown("3"))
		{
			PlayerStates.gold -= 10;
			PlayerStates.hunger += 30;
			PlayerStates.piss += 25;
			PlayerStates.mdPoints += 50;
			PlayerStates.seeds += 1;
			PlayerStates.crumbs += 1;
			PlayerStates.meats += 1;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> You got 1 [[MEAT FLAKES]] - 1 [[CRUMBS]] - AND 1 [SEEDS] FROM THE BURG! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR NEGABURG! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
		}
		else if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 10 && Input.GetKeyDown("3"))
		{
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// The soda costs the same 10 gold as key 3 and only raises piss and points; no upper limit
		// is applied to piss here.
		if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >= 10 && Input.GetKeyDown("4"))
		{
			PlayerStates.gold -= 10;
			PlayerStates.piss += 75;
			PlayerStates.mdPoints += 50;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> DRINKING THAT SODA GAVE A WHOLE 75 [PISS]! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR SODA! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
		}
		else if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 10 && Input.GetKeyDown("4"))
		{
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Key 5 closes the menu with no charge.
		if (selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && Input.GetKeyDown("5"))
		{
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"PLEASE COME AGAIN!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	/// <summary>
	/// Out-of-range clicks are ignored. A click while the menu is open replays the sound and keeps
	/// the current dialogue instead of showing the greeting again.
	/// </summary>
	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (!(playerDistance > 6f))
		{
			GetComponent<AudioSource>().Play();
			if (!selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf)
			{
				TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"WELCOME TO MART DONALD'S! WHAT WOULD YOU LIKE TODAY?\"\n";
			}
			selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(true);
			CharacterMotor.canControl = false;
		}
	}
}
