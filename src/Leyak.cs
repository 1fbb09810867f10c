/*
 * Runs a trade with a buyer for the tape obtained elsewhere. A click from within 6 units shows
 * dialogue based on the tape and key flags in PlayerStates. If a tape is held, the click opens the
 * "leyakMenu" prompt and locks player control. Update then polls each frame for "y" or "n" while
 * the prompt's "leyakText" child is active. A sale adds 100 gold, removes the tape and sets the
 * key flag, and the result is saved to PlayerPrefs. Every answer closes the prompt and gives
 * control back.
 */
using System;
using UnityEngine;

[Serializable]
public class Leyak : MonoBehaviour
{
	/// <summary>
	/// The menu is found by scene name in Start. Update searches its "leyakText" child on every
	/// check, so both must exist in the scene.
	/// </summary>
	private GameObject selectionMenu;

	[NonSerialized]
	public static GameObject player;

	public Texture2D backgroundTexture;

	private GameObject manager;

	public AudioClip acceptSound;

	public AudioClip cancelSound;

	public virtual void Start()
	{
		// These lookups use the names Unity gives to spawned prefab copies, so they fail if the
		// copies are named differently.
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
		selectionMenu = GameObject.Find("leyakMenu");
	}

	public virtual void Update()
	{
		// The prompt being open is judged only by whether "leyakText" is active. The OnMouseDown
		// branches that offer a trade are what set it active.
		if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False" && Input.GetKeyDown("y"))
		{
			PlayerStates.gold += 100;
			PlayerStates.hasTape = "False";
			// Selling an unsigned tape sets the key to "Unobtained", not "True". The key is then
			// lost for good, and OnMouseDown treats the buyer as already satisfied.
			PlayerStates.hasLeyakKey = "Unobtained";
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"WELL, HERE'S THE GOLD. HOPE YOU ENJOY IT, I GUESS.\"";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetString("HasTape", PlayerStates.hasTape);
			PlayerPrefs.SetString("HasLeyakKey", PlayerStates.hasLeyakKey);
			// Closing the prompt takes three steps: clear the background texture, hide the text
			// and unlock movement. Each answer branch repeats all three.
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False" && Input.GetKeyDown("n"))
		{
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"OH. WELL, THAT'S DISAPPOINTING.\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// This is a separate if, not an else-if. It cannot also fire after a sale in the first
		// pair, because that sale sets hasTape to "False" in the same frame.
		if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True" && Input.GetKeyDown("y"))
		{
			PlayerStates.gold += 100;
			PlayerStates.hasTape = "False";
			// Only a signed tape gives the real key. For example, selling after HSM has signed it
			// gives 100 gold and a key flag of "True".
			PlayerStates.hasLeyakKey = "True";
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"MY WHOLE LIFE UNTIL NOW HAS REVOLVED AROUND OBTAINING THIS MOST ELUSIVE OBJECT... AND NOW, HERE IT IS, SIGNED, BEYOND COMPREHENSION... OH, IS THIS THE END? OR ONLY THE BEGINNING? EH. I'LL WATCH IT LATER. HERE'S YOUR STUFF.\"";
			ActionBox.dialogue = "> YOU GOT 100 [GOLD] AND THE [LEYAK HOUSE KEY]! THE DOOR IS LOCATED SOMEWHERE INSIDE THE CRYPT. LET'S PARTY!";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetString("HasTape", PlayerStates.hasTape);
			PlayerPrefs.SetString("HasLeyakKey", PlayerStates.hasLeyakKey);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True" && Input.GetKeyDown("n"))
		{
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"WHY ARE YOU TORMENTING ME?\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (!(playerDistance > 6f))
		{
			// hasLeyakKey takes three values: "False" before any sale, "True" after a signed sale
			// and "Unobtained" after an unsigned one. This branch is only for the state before any
			// trade.
			if (PlayerStates.hasTape == "False" && PlayerStates.hasLeyakKey == "False")
			{
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"I'VE HEARD RUMORS OF A RARE 'HORRIBLE SCREAMING MURDERER IV - DIRECTOR CUT' TAPE SHOWING UP AROUND HERE... I MUST HAVE IT AT ANY COST! GAH!\"";
			}
			else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False")
			{
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"HEY! YOU HAVE THE TAPE? YOU MUST GIVE IT TO ME! WAIT... WELL, IT'S NOT SIGNED, SO THAT TAKES A BIT OF VALUE OFF... WELL, HOW DOES 100 GOLD SOUND?\"";
				// This opens the prompt and locks movement. Update stays responsible for closing
				// it on "y" or "n", so no other key gets out of it.
				selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
				selectionMenu.transform.Find("leyakText").gameObject.SetActive(true);
				CharacterMotor.canControl = false;
			}
			else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True")
			{
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"OH WOA! YOU HAVE THE TAPE I'VE BEEN SEARCHING FOR ALL THESE YEARS! I NEED IT, NOW! MY LIFE WILL HAVE MEANING! PLEASE, I'LL GIVE YOU THE KEYS TO MY HOUSE, AND 100 GOLD!\"";
				selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
				selectionMenu.transform.Find("leyakText").gameObject.SetActive(true);
				CharacterMotor.canControl = false;
			}
			else if (PlayerStates.hasLeyakKey == "True" || PlayerStates.hasLeyakKey == "Unobtained")
			{
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"I DON'T KNOW... NOW THAT I HAVE IT, MY LIFE FEELS EVEN MORE EMPTY... MAYBE I'LL NEVER BE HAPPY.\"";
			}
		}
	}

	public virtual void Main()
	{
	}
}
