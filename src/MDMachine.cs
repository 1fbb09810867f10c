/*
 * Runs the points-trading machine. A click within 6 units opens the mdPointsMenu panel, shows its
 * mdPointsText child and freezes player control; Update then reads keys while that child is
 * active. Each purchase spends MD points from PlayerStates and grants gold, a wallet or an unlock
 * flag. It writes the changed values to PlayerPrefs and closes the panel, while a short balance
 * shows a refusal and closes it too. The active state of mdPointsText is the only marker of an
 * open menu, and every closing branch clears the background texture and restores control.
 */
using System;
using UnityEngine;

[Serializable]
public class MDMachine : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start and dereferenced on every frame and click, so the scene must contain
	/// mdPointsMenu with an mdPointsText child.
	/// </summary>
	private GameObject selectionMenu;

	private GameObject player;

	public Texture2D backgroundTexture;

	public AudioClip acceptSound;

	public AudioClip cancelSound;

	/// <summary>
	/// Public, but Start overwrites any inspector value with the object named Manager(Clone); its
	/// AudioSource plays the accept and cancel clips.
	/// </summary>
	public GameObject manager;

	/// <summary>
	/// Name lookups run once, so the menu, player and manager must already exist when this
	/// component starts.
	/// </summary>
	public virtual void Start()
	{
		selectionMenu = GameObject.Find("mdPointsMenu");
		player = GameObject.Find("First Person Controller(Clone)");
		manager = GameObject.Find("Manager(Clone)");
	}

	/// <summary>
	/// The option checks run in order within one frame, and any branch that closes the menu makes
	/// activeSelf false. Later checks in that frame then fail, so at most one closing option runs
	/// per frame.
	/// </summary>
	public virtual void Update()
	{
		// Key 1 can be repeated and has no flag: for example, 230 points becomes 130 and gold
		// rises by 10, and the new balance is shown and saved.
		if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerStates.mdPoints >= 100 && Input.GetKeyDown("1"))
		{
			PlayerStates.gold += 10;
			PlayerStates.mdPoints -= 100;
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 100 MD POINTS FOR 10 GOLD. YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
		}
		else if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerStates.mdPoints < 100 && Input.GetKeyDown("1"))
		{
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Keys 2, 3 and 4 are one-time purchases guarded by a PlayerPrefs flag. Once the flag
		// reads "True", neither the buy nor the refusal branch fires, so the key is ignored and
		// the menu stays open.
		if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("MDWalletObtained", "False") == "False" && PlayerStates.mdPoints >= 200 && Input.GetKeyDown("2"))
		{
			PlayerStates.wallet += 1;
			PlayerStates.mdPoints -= 200;
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			// maxGold is read after the wallet count has been increased.
			ActionBox.dialogue = "> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD]! BETTER GET COLLECTING!";
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 200 MD POINTS FOR A NEW [WALLET]. THIS ALLOWS YOU TO CARRY ANOTHER 100 [GOLD]! YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			// Storing this flag is what blocks a second wallet purchase on later visits and
			// sessions.
			PlayerPrefs.SetString("MDWalletObtained", "True");
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
		}
		else if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("MDWalletObtained", "False") == "False" && PlayerStates.mdPoints < 200 && Input.GetKeyDown("2"))
		{
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Costs 350 points and only records TrashRoomObtained; no other PlayerStates value changes
		// here.
		if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("TrashRoomObtained", "False") == "False" && PlayerStates.mdPoints >= 350 && Input.GetKeyDown("3"))
		{
			PlayerStates.mdPoints -= 350;
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 350 MD POINTS FOR A TRASH DISPOSAL ROOM. CHECK YOUR BASEMENT! YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetString("TrashRoomObtained", "True");
		}
		else if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("TrashRoomObtained", "False") == "False" && PlayerStates.mdPoints < 350 && Input.GetKeyDown("3"))
		{
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Same pattern at 500 points, recording PersonalCavernsObtained.
		if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False" && PlayerStates.mdPoints >= 500 && Input.GetKeyDown("4"))
		{
			PlayerStates.mdPoints -= 500;
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 500 MD POINTS FOR PERSONAL SPOT. CHECK YOUR BASEMENT! YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetString("PersonalCavernsObtained", "True");
		}
		else if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False" && PlayerStates.mdPoints < 500 && Input.GetKeyDown("4"))
		{
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Key 5 closes the menu without spending anything, whatever the balance.
		if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && Input.GetKeyDown("5"))
		{
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// The h option needs isCyborg set and MDMachineHacked unset, costs no points and has no
		// refusal branch. Pressing h in any other state leaves the menu open.
		if (selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerStates.isCyborg == "True" && PlayerPrefs.GetString("MDMachineHacked", "False") == "False" && Input.GetKeyDown("h"))
		{
			PlayerStates.wallet += 1;
			PlayerStates.pissUpgrades += 1;
			manager.GetComponent<AudioSource>().PlayOneShot(acceptSound);
			ActionBox.dialogue = "> YOU GOT A [WALLET] AND [PISS UPGRADE]! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD] AND " + PlayerStates.maxPiss + " [PISS]! BETTER GET COLLECTING!";
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"BEEP BOOP BEEP BOP. DOES NOT COMPUTE. [WALLET]- [PISS UPGRADE]! TAKE THEM NOW.\"";
			selectionMenu.GetComponent<GUITexture>().texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetString("MDMachineHacked", "True");
			PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
			PlayerPrefs.SetInt("PissUpgrades", PlayerStates.pissUpgrades);
		}
	}

	/// <summary>
	/// Clicks from farther than 6 units are ignored. Clicking while the menu is already open keeps
	/// the current dialogue but still resets the texture and replays the sound.
	/// </summary>
	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (!(playerDistance > 6f))
		{
			if (!selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf)
			{
				TextBox.dialogue = "> (MD-MACHINE) SAYS: \"WELCOME TO MD POINT TRADING MACHINE! TAKE A LOOK AT OUR PRIZES. YOU CURRENTLY HAVE " + PlayerStates.mdPoints + " MD POINTS!\"";
			}
			selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(true);
			CharacterMotor.canControl = false;
			GetComponent<AudioSource>().Play();
		}
	}
}
