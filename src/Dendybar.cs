/*
 * Bar counter shop. Clicking the counter opens a menu, and while the menu's dendybarText child is
 * active, number keys buy items. Purchases take gold from the shared PlayerStates, write status
 * lines to ActionBox and TextBox, and save progress to PlayerPrefs. The static hasYellowDrink is
 * shared with DendybarMenu and persists between scenes. It tracks whether the one-off yellow drink
 * can still be bought.
 */
using System;
using UnityEngine;

[Serializable]
public class Dendybar : MonoBehaviour
{
	private GameObject selectionMenu;

	private GameObject player;

	public Texture2D backgroundTexture;

	public AudioClip acceptSound;

	public AudioClip cancelSound;

	[NonSerialized]
	public static string hasYellowDrink;

	public virtual void Start()
	{
		// The saved flag is restored only when it matches dating progress. "True" is restored
		// while HSMDating.datingProgress is 0, and "Used" once it is not. In any other case the
		// static keeps its current value, which starts as "False".
		if (PlayerPrefs.GetString("hasYellowDrink", "False") == "True" && HSMDating.datingProgress == 0)
		{
			hasYellowDrink = "True";
		}
		else if (PlayerPrefs.GetString("hasYellowDrink", "False") == "Used" && HSMDating.datingProgress != 0)
		{
			hasYellowDrink = "Used";
		}
		selectionMenu = GameObject.Find("dendybarMenu");
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual void Update()
	{
		// Every option has the same check on whether the menu is open. Each outcome closes the
		// menu by clearing the background, hiding the text and giving control back. Because of
		// that, a later option checked in the same frame fails its open-menu test.
		if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && PlayerStates.gold >= 15 && Input.GetKeyDown("1"))
		{
			PlayerStates.gold -= 15;
			PlayerStates.piss = PlayerStates.maxPiss;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> DRINKING THAT SODA MAXED OUT YOUR PISS! WHAT A DREAM...";
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"I MADE THAT SODA, JUST FOR YOU...\"\n";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			// Piss is saved truncated to an int, so a value like 7.5 is stored as 7.
			PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
		}
		else if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && PlayerStates.gold < 15 && Input.GetKeyDown("1"))
		{
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"I'M SORRY BUT- YOU DON'T HAVE ENOUGH GOLD! PLEASE, DON'T HURT ME!!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && PlayerStates.gold >= 1 && Input.GetKeyDown("2"))
		{
			PlayerStates.gold--;
			PlayerStates.piss += 1f;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> THESE PEANUTS ARE AWFUL. RECEIVE 1 [PISS UNIT].";
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"SOME OF OUR FINEST IN-HOUSE PEANUTS!\"\n";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
		}
		else if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && PlayerStates.gold == 0 && Input.GetKeyDown("2"))
		{
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU DON'T EVEN HAVE ONE GOLD?? I'M SORRY, IT MUST BE SO HARD FOR YOU...\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// The drink can be bought only while the flag is "False". With "True" or "Used", key 3
		// does nothing and the menu stays open.
		if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && PlayerStates.gold >= 10 && hasYellowDrink == "False" && Input.GetKeyDown("3"))
		{
			hasYellowDrink = "True";
			PlayerStates.gold -= 10;
			GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU REALLY DRINK THAT STUFF?? O-OH!! SORRY, NOT TO BE RUDE, BUT THAT STUFF IS TOXIC!! MAYBE PAWN IT OFF ON SOMEONE ELSE...?\"\n";
			ActionBox.dialogue = "> YOU GOT THE [YELLOW DRINK]! MAYBE SOMEONE AROUND HERE COULD USE IT...?";
			// Only the drink flag and gold are saved here, not mdPoints or piss.
			PlayerPrefs.SetString("hasYellowDrink", "True");
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && PlayerStates.gold < 10 && hasYellowDrink == "False" && Input.GetKeyDown("3"))
		{
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"OH... OH, NO! I'M SORRY BUT YOU DON'T HAVE ENOUGH (GOLD BARS)! I HOPE YOU'RE NOT MAD AT ME...\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		if (selectionMenu.transform.Find("dendybarText").gameObject.activeSelf && Input.GetKeyDown("4"))
		{
			TextBox.dialogue = "> (DENDYBAR) SAYS: \"T-THANKS... I REALLY HOPE TO SEE YOU AGAIN, SOON!\"\n";
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		// The menu opens only within 6 units of the player and only if it is not already open. It
		// plays the source's default clip and freezes the player until an option closes it.
		if (!(playerDistance > 6f) && !selectionMenu.transform.Find("dendybarText").gameObject.activeSelf)
		{
			TextBox.dialogue = "> (DENDYGAR) SAYS: \"WELCOME TO THE DENDYGAR... I MEAN DENDYBAR! SORRY! DENDYBAR!\"\n";
			GetComponent<AudioSource>().Play();
			selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
			selectionMenu.transform.Find("dendybarText").gameObject.SetActive(true);
			CharacterMotor.canControl = false;
		}
	}

	public virtual void Main()
	{
	}

	static Dendybar()
	{
		hasYellowDrink = "False";
	}
}
