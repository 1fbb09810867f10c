/*
 * Decides at scene start whether the summoning spot and its bowl appear. They appear only on days
 * divisible by 5 with no summoning yet that day, and then the scene also gets black fog and the
 * given skybox.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethSummoning : MonoBehaviour {
	
	public GameObject bowlObj;
	
	public Material defaultMat;
	
	public virtual void  Start () {
		// Defaulting to the current day means a missing SummonedDay never clears the flag; after a
		// summoning on day 5, day 10 differs and resets SummonedToday to False.
		if ((PlayerPrefs.GetInt("SummonedDay", Schedule.day) != Schedule.day))
		{
			PlayerPrefs.SetString("SummonedToday", "False");
		}
		if ((Schedule.day % 5 != 0 || PlayerPrefs.GetString("SummonedToday", "False") != "False"))
		{
			gameObject.SetActive(false);
			bowlObj.SetActive(false);
		}
		else
		{
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color(0, 0, 0);
			RenderSettings.skybox = defaultMat;
			RenderSettings.fogDensity = 0.035f;
		}
	}

	public virtual void  Main () {
	}

}
