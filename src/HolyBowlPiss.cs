/*
 * Runs a daily bowl-filling task for 50 gold. Each "Piss(Clone)" object that enters the trigger
 * lowers holeLeftToFill from 50, and the count is saved at once. Update turns the liquid object on
 * or off by the remaining count, and at zero it pays out, records the day and destroys the bowl.
 * Start restores saved progress. It removes the bowl if it was already filled today, or clears the
 * saved keys if the fill was on an earlier day.
 */
using System;
using UnityEngine;

[Serializable]
public class HolyBowlPiss : MonoBehaviour
{
	/// <summary>
	/// Counts down from 50; the value 0 triggers the reward.
	/// </summary>
	private int holeLeftToFill;

	private string filled;

	private string filledFull;

	private string filledDay;

	private string filledToday;

	public GameObject bowlObj;

	public GameObject pissInBowl;

	[NonSerialized]
	public static int curDay;

	public HolyBowlPiss()
	{
		holeLeftToFill = 50;
		filled = string.Empty;
		filledFull = string.Empty;
		filledDay = string.Empty;
		filledToday = string.Empty;
	}

	public virtual void Start()
	{
		// Keys are derived from this object, so each bowl keeps its own progress and its own
		// "FilledToday" mark.
		filled = SaveName.id(gameObject, "HoleLeftToFill");
		filledFull = SaveName.id(gameObject, "HoleBeganFilled");
		filledDay = SaveName.id(gameObject, "DayFilled");
		filledToday = SaveName.id(gameObject, "FilledToday");
		curDay = PlayerPrefs.GetInt(filledDay);
		// The saved count is trusted only when the "HoleFilled" marker exists. Otherwise it keeps
		// the default of 50.
		if (PlayerPrefs.GetString(filledFull) == "HoleFilled")
		{
			holeLeftToFill = PlayerPrefs.GetInt(filled);
		}
		if (PlayerPrefs.GetString(filledToday, "False") == "True" && PlayerPrefs.GetInt(filledDay) == Schedule.day)
		{
			UnityEngine.Object.Destroy(bowlObj);
			// Destroy waits for the end of the frame, so Update is stopped now, or this frame would pay
			// the restored count of 0 again.
			enabled = false;
		}
		else if (PlayerPrefs.GetString(filledToday, "False") == "True" && PlayerPrefs.GetInt(filledDay) < Schedule.day)
		{
			PlayerPrefs.DeleteKey(filled);
			PlayerPrefs.DeleteKey(filledFull);
			PlayerPrefs.DeleteKey(filledToday);
			holeLeftToFill = 50;
		}
	}

	public virtual void Update()
	{
		if (holeLeftToFill <= 0)
		{
			// The payout and the saved state are written together, so a reload on the same day
			// takes the destroy branch in Start.
			PlayerStates.gold += 50;
			curDay = Schedule.day;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt(filledDay, curDay);
			PlayerPrefs.SetInt(filled, holeLeftToFill);
			PlayerPrefs.SetString(filledFull, "HoleFilled");
			PlayerPrefs.SetString(filledToday, "True");
			pissInBowl.SetActive(true);
			TextBox.dialogue = "> (BUG PRIESTESS) SAYS: \"REJOICE! THE GODDESS HAS HEARD YOUR WISHES. YOU RECEIVE 50 [GOLD]! COME AGAIN TOMORROW FOR MORE WORSHIPPING ACTION.\"";
			UnityEngine.Object.Destroy(bowlObj);
		}
		else if (holeLeftToFill <= 10 && holeLeftToFill > 0)
		{
			pissInBowl.SetActive(true);
		}
		else if (holeLeftToFill <= 20 && holeLeftToFill > 10)
		{
			pissInBowl.SetActive(true);
		}
		else if (holeLeftToFill <= 30 && holeLeftToFill > 20)
		{
			pissInBowl.SetActive(true);
		}
		else if (holeLeftToFill <= 40 && holeLeftToFill > 30)
		{
			pissInBowl.SetActive(false);
		}
		else if (holeLeftToFill <= 50 && holeLeftToFill > 40)
		{
			pissInBowl.SetActive(false);
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		// The check on holeLeftToFill > 0 keeps the count from going below zero.
		if (collision.gameObject.name == "Piss(Clone)" && holeLeftToFill > 0)
		{
			holeLeftToFill--;
			PlayerPrefs.SetInt(filled, holeLeftToFill);
			PlayerPrefs.SetString(filledFull, "HoleFilled");
		}
	}

	public virtual void Main()
	{
	}
}
