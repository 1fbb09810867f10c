/*
 * Lets the player plant in a garden plot through one shared selection menu. Clicking a plot within
 * 6 units stores it as the static selected plot, shows the menu's background and its "Text" child,
 * and freezes player control. While that child is active, each plot's Update reads keys 1 to 4 to
 * spend one seed, meat, crumb or bone. It then saves the new count and a per-plot "Filled" flag,
 * turns on the matching root object and turns the plot off. Key 5 or an empty count closes the
 * menu, and a plot saved as filled turns itself off in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class GardenPlot : MonoBehaviour
{
	public GameObject appleRoot;

	public GameObject corpseRoot;

	public GameObject meatRoot;

	public GameObject breadRoot;

	public Texture2D backgroundTexture;

	public AudioClip audioClip;

	public AudioClip acceptSound;

	public AudioClip cancelSound;

	/// <summary>
	/// PlayerPrefs key for this plot, built in Start by SaveName.id from the object and "Filled";
	/// it holds "Filled" once something is planted here.
	/// </summary>
	private string saveplot;

	private GameObject selectionMenu;

	// Shared by all plots, so only the plot clicked last takes the keys.
	private static GameObject selectedPlot;

	private GameObject player;

	public GardenPlot()
	{
		saveplot = string.Empty;
	}

	public virtual void OnEnable()
	{
		PlayerPrefs.DeleteKey(saveplot);
	}

	public virtual void Start()
	{
		saveplot = SaveName.id(gameObject, "Filled");
		selectionMenu = GameObject.Find("plantSelectionMenu");
		// A plot planted in an earlier session is turned off, so it can't be clicked again.
		if (PlayerPrefs.GetString(saveplot) == "Filled")
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void Update()
	{
		// Refreshed every frame; OnMouseDown measures the click distance from this reference.
		player = GameObject.Find("First Person Controller(Clone)");
		// The active "Text" child is what marks the menu as open. It is rechecked before every
		// key, so once one branch closes the menu, later checks in this or other plots' Updates in
		// the same frame do nothing.
		if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.seeds > 0 && Input.GetKeyDown("1"))
		{
			// Every plot runs this Update, so only the plot stored by the last click spends the
			// item; the others fall through without acting.
			if (selectedPlot == gameObject)
			{
				GetComponent<AudioSource>().PlayOneShot(acceptSound);
				PlayerStates.seeds--;
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString(saveplot, "Filled");
				// selectedPlot equals this object here, so this turns on this plot's own apple
				// root before the plot itself is turned off.
				selectedPlot.GetComponent<GardenPlot>().appleRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			}
		}
		else
		{
			// The empty-count branch doesn't check selectedPlot, so any active plot shows the
			// message and closes the menu.
			if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.seeds == 0 && Input.GetKeyDown("1"))
			{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [SEEDS]";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// Key 2 repeats the key 1 pattern with meats, the meat root and the "Meats" key.
		if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.meats > 0 && Input.GetKeyDown("2"))
		{
			if (selectedPlot == gameObject)
			{
				GetComponent<AudioSource>().PlayOneShot(acceptSound);
				PlayerStates.meats--;
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString(saveplot, "Filled");
				selectedPlot.GetComponent<GardenPlot>().meatRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			}
		}
		else
		{
			if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.meats == 0 && Input.GetKeyDown("2"))
			{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [MEATS]";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// Key 3 uses crumbs, the bread root and the "Crumbs" key.
		if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.crumbs > 0 && Input.GetKeyDown("3"))
		{
			if (selectedPlot == gameObject)
			{
				GetComponent<AudioSource>().PlayOneShot(acceptSound);
				PlayerStates.crumbs--;
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString(saveplot, "Filled");
				selectedPlot.GetComponent<GardenPlot>().breadRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			}
		}
		else
		{
			if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.crumbs == 0 && Input.GetKeyDown("3"))
			{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [CRUMBS]";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// Key 4 uses bones, the corpse root and the "Bones" key.
		if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.bones > 0 && Input.GetKeyDown("4"))
		{
			if (selectedPlot == gameObject)
			{
				GetComponent<AudioSource>().PlayOneShot(acceptSound);
				PlayerStates.bones--;
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString(saveplot, "Filled");
				selectedPlot.GetComponent<GardenPlot>().corpseRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			}
		}
		else
		{
			if (selectionMenu.transform.Find("Text").gameObject.activeSelf && PlayerStates.bones == 0 && Input.GetKeyDown("4"))
			{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [BONES]";
				GetComponent<AudioSource>().PlayOneShot(cancelSound);
				selectionMenu.GetComponent<GUITexture>().texture = null;
				selectionMenu.transform.Find("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		// Key 5 closes the menu without spending anything or saving.
		if (selectionMenu.transform.Find("Text").gameObject.activeSelf && Input.GetKeyDown("5"))
		{
			selectionMenu.GetComponent<GUITexture>().texture = null;
			GetComponent<AudioSource>().PlayOneShot(cancelSound);
			selectionMenu.transform.Find("Text").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	public virtual void OnMouseDown()
	{
		float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		// A distance of 6 or less counts as in range, so a player 6.0 away opens the menu while
		// one 6.01 away does not.
		if (!(playerDistance > 6f))
		{
			selectedPlot = gameObject;
			selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
			selectionMenu.transform.Find("Text").gameObject.SetActive(true);
			CharacterMotor.canControl = false;
			GetComponent<AudioSource>().PlayOneShot(audioClip);
		}
	}

	public virtual void Main()
	{
	}
}
