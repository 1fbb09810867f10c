/*
 * Plays a timed intro narration, then starts a new game. The Start coroutine steps through nine
 * lines, about 53 seconds in total. It switches on illustration objects for Dendygar, the chaos
 * god and the relics as they are mentioned, and then calls StartGame. Pressing "z" at any point
 * calls StartGame at once. StartGame removes the intro camera and wipes every PlayerPrefs key. It
 * then loads the "House" scene, spawns the player, crosshair and manager prefabs, and marks that a
 * game has been played.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Intro : MonoBehaviour
{
	public GameObject player;

	public GameObject crosshair;

	public GameObject manager;

	public GameObject cameraObj;

	public GameObject dendygarObj;

	public GameObject chaosgodObj;

	public GameObject goddessrelicObj;

	private int textNumber;

	private float waitTime;

	public Intro()
	{
		textNumber = 1;
	}

	public virtual IEnumerator Start()
	{
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WELCOME... TO MY REALM!\"";
		yield return new WaitForSeconds(3f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"I HAVE CALLED YOU HERE ON IMPORTANT BUSINESS... THE FATE OF THIS WORLD!\"";
		yield return new WaitForSeconds(5f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THE LEGIONS OF [DENDYGAR] HAVE MANAGED TO DISPLACE THE 5 [GODDESS RELICS] AND RENDER ME POWERLESS BEFORE HIM... IT'S GETTING ME DOWN!\"";
		// Each illustration is activated at the same moment as the line that names it, and it
		// stays active afterward.
		dendygarObj.SetActive(true);
		yield return new WaitForSeconds(7f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"[DENDYGAR] IS NOW MAKING FINAL PREPARATIONS FOR TOTAL DESTRUCTION OF THE 'CRYPT PLAINS' FROM HIS BASE OF OPERATIONS, DEEP IN THE TUNNELS OF THE 'BLACK CRYPT'... IT MUST END HERE!\"";
		yield return new WaitForSeconds(8f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"AND EVEN WORSE, DARK WHISPERS FROM THE VOID DISCUSS THE RETURN OF THE [CHAOS GOD]... IT WOULD BE UTTER CHAOS IF IT WAS REVIVED!\"";
		chaosgodObj.SetActive(true);
		yield return new WaitForSeconds(6f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THESE EVIL JERKS, WITH THEIR DISDAIN OF ORDER, AND LUST FOR CRIME, WILL RUIN MY COOL WORLD IF THEY AREN'T STOPPED!... I SPENT A LONG TIME MAKING THIS PLACE, YOU KNOW!\"";
		yield return new WaitForSeconds(8f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"TO REGAIN MY POWERS, AND CRUSH THESE OBNOXIOUS PESTS, I WILL FIRST NEED TO GET BACK THE 5 [GODDESS RELICS] WHICH I HAVE NOW LOST... IT'S VERY IMPORTANT!\"";
		goddessrelicObj.SetActive(true);
		yield return new WaitForSeconds(7f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WHEN YOU HAVE RECOVERED THEM, COME FIND ME... IN THE DEPTHS OF THE CRYPTS!\"";
		yield return new WaitForSeconds(4f);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"YOU HAVE 50 DAYS BEFORE DENDYGAR RUINS EVERYTHING- I'LL BE WAITING FOR YOU... NOW, WAKE UP!\"";
		yield return new WaitForSeconds(5f);
		// This is reached only if the full narration plays, after 3+5+7+8+6+8+7+4+5 = 53 seconds.
		StartGame();
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("z"))
		{
			StartGame();
		}
	}

	public virtual void StartGame()
	{
		UnityEngine.Object.Destroy(cameraObj);
		// This erases all saved progress from earlier games, so the new run begins from defaults.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("House");
		// Unity names the copies "First Person Controller(Clone)" and "Manager(Clone)". Other
		// scripts find them by those names, so they depend on these copies.
		UnityEngine.Object.Instantiate(player, player.transform.position, player.transform.rotation);
		UnityEngine.Object.Instantiate(crosshair, crosshair.transform.position, crosshair.transform.rotation);
		UnityEngine.Object.Instantiate(manager, manager.transform.position, manager.transform.rotation);
		// This is written after DeleteAll, so it is the one key that survives the wipe.
		PlayerPrefs.SetInt("GamePlayed", 1);
	}

	public virtual void Main()
	{
	}
}
