/*
 * Runs a sell-only trading menu: clicking this object from within 6 units opens the shared
 * "farmerMarketMenu" overlay and locks player movement, and Update then watches keys 1 to 5 while
 * the overlay's "farmerMarketText" child is active. Keys 1 to 4 each trade 5 of one item for gold,
 * or show a refusal when the player has fewer than 5. Key 5 just leaves. Every branch writes to
 * the static TextBox and CharacterMotor state, and every branch closes the overlay.
 */
using System;
using UnityEngine;

[Serializable]
public class FarmerMarket : MonoBehaviour
{
	public FarmerMarket()
	{
	}

	public virtual void Start()
	{
		// Both objects are found by name once. Update and OnMouseDown use them without null
		// checks, so both must exist when Start runs.
		this.selectionMenu = GameObject.Find("farmerMarketMenu");
		this.player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual void Update()
	{
		// The active state of the "farmerMarketText" child is the only open-menu flag. Every
		// branch below turns it off, so later checks in the same frame fail and at most one trade
		// runs per frame. Example: with 7 seeds, key 1 leaves 2 seeds and adds 10 gold.
		if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.seeds >= 5 && Input.GetKeyDown("1"))
		{
			PlayerStates.seeds -= 5;
			PlayerStates.gold += 10;
			this.GetComponent<AudioSource>().PlayOneShot(this.acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"HERE YA GO- 10 [GOLD] FOR THESE PATHETIC SEEDS. THANKS A TON, HUN!\"\n";
			ActionBox.dialogue = "> GOT 10 [GOLD]";
			// Only the two counts changed by this trade are saved, right after they change.
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			// The three closing steps undo what OnMouseDown set: the overlay texture, the text
			// child and the movement lock.
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.seeds < 5 && Input.GetKeyDown("1"))
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"YOU DON'T EVEN HAVE 5 [SEEDS]! WHAT SORT OF FARMER ARE YA, HUH? HUH?\"\n";
			this.GetComponent<AudioSource>().PlayOneShot(this.cancelSound);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Meats trade the same way as seeds, but pay 15 gold. Example: 5 meats become 0 and gold
		// rises by 15.
		if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.meats >= 5 && Input.GetKeyDown("2"))
		{
			PlayerStates.meats -= 5;
			PlayerStates.gold += 15;
			this.GetComponent<AudioSource>().PlayOneShot(this.acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"THANKS A TON, HUN! I'LL MAKE A KILLING PAWNING THIS OFF ON THOSE SHADY MARTDONALD'S GUYS. IDIOT!\"\n";
			ActionBox.dialogue = "> GOT 15 [GOLD]";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.meats < 5 && Input.GetKeyDown("2"))
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"YOU'RE A REAL NERD! AWFUL! DON'T EVEN HAVE 5 [MEAT FLAKES]! WELL IF YOU EVER SHAPE UP YOU OWE ME. SCRAM!\"\n";
			this.GetComponent<AudioSource>().PlayOneShot(this.cancelSound);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Crumbs pay 20 gold for 5.
		if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.crumbs >= 5 && Input.GetKeyDown("3"))
		{
			PlayerStates.crumbs -= 5;
			PlayerStates.gold += 20;
			this.GetComponent<AudioSource>().PlayOneShot(this.acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"THANKS A TON, HUN! I'LL POISON THESE AND SOON ALL MY ENEMIES WILL BE DEAD. SEE YA!\"\n";
			ActionBox.dialogue = "> GOT 20 [GOLD]";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.crumbs < 5 && Input.GetKeyDown("3"))
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"UGH! WHY WOULD YOU TRY TO SELL ME SOMETHING YOU DON'T HAVE? I'LL HAVE TO PUT YOU ON 'THE LIST'... WATCH OUT, JERK!\"\n";
			this.GetComponent<AudioSource>().PlayOneShot(this.cancelSound);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Bones pay 50 gold for 5, the highest rate.
		if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.bones >= 5 && Input.GetKeyDown("4"))
		{
			PlayerStates.bones -= 5;
			PlayerStates.gold += 50;
			this.GetComponent<AudioSource>().PlayOneShot(this.acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"THANKS A TON, HUN! THESE WILL BE GREAT FOR HEXES! NEVER HURTS TO HAVE EXTRAS!\"\n";
			ActionBox.dialogue = "> GOT 50 [GOLD]";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && PlayerStates.bones < 5 && Input.GetKeyDown("4"))
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"GET OUT! GET OUT! YOU WILL END UP AS MERE BONES YOURSELF IF YOU KEEP THIS UP! YOU DON'T EVEN HAVE 5 [BONES]! GET OUT!\"\n";
			this.GetComponent<AudioSource>().PlayOneShot(this.cancelSound);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Exit needs no inventory check and closes the overlay the same way as a refusal.
		if (this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf && Input.GetKeyDown("5"))
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"IT WAS A PLEASURE DOING BUSINESS! I HOPE YOU DIE! BRING ME ALL YOUR VALUABLE BELONGINGS, HUN! BYE!\"\n";
			this.GetComponent<AudioSource>().PlayOneShot(this.cancelSound);
			this.selectionMenu.GetComponent<GUITexture>().texture = null;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	public virtual void OnMouseDown()
	{
		// The distance is measured between transform positions in world units.
		float playerDistance = Vector3.Distance(this.gameObject.transform.position, this.player.transform.position);
		// Skipping the click while the text is already active stops the menu from being reopened
		// and its sound from restarting.
		if (playerDistance <= 6f && !this.selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf)
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"I'LL BUY ANY EXTRA FARMING MATERIALS YA GOT, HUN!\"\n";
			this.selectionMenu.GetComponent<GUITexture>().texture = this.backgroundTexture;
			this.selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(true);
			// Movement stays locked until one of the Update branches closes the menu.
			CharacterMotor.canControl = false;
			this.GetComponent<AudioSource>().Play();
		}
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Set by Start, and shared by Update and OnMouseDown.
	/// </summary>
	private GameObject selectionMenu;

	private GameObject player;

	public Texture2D backgroundTexture;

	public AudioClip acceptSound;

	public AudioClip cancelSound;
}
