/*
 * Shows planted bread in a garden plot only while the plot's saved plant type is Bread. After
 * enough days pass it shows the grown bush and deletes the plot's saved keys.
 */
using System;
using UnityEngine;

[Serializable]
public class Bread : MonoBehaviour
{
    public GameObject breadBush;
    private int dayPlanted;
    private string saveday = string.Empty;
    private string saveplot = string.Empty;
    public virtual void Start()
    {
        saveday = SaveName.id(gameObject, "dayPlanted");
        saveplot = SaveName.id(gameObject, "foodPlanted");
        if (PlayerPrefs.GetString(saveplot) != "Bread")
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void OnEnable()
    {
        // Enabling the object saves the current day as the planting day and marks the plot as
        // holding bread.
        dayPlanted = Schedule.day;
        PlayerPrefs.SetInt(saveday, dayPlanted);
        PlayerPrefs.SetString(saveplot, "Bread");
    }

    public virtual void Update()
    {
        // Growth needs the stored day to be more than three days old. Planted on day 10, it grows
        // on day 14 (10 < 11) but not on day 13 (10 < 10 is false).
        if (PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 3)
        {
            breadBush.SetActive(true);
            ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
            gameObject.SetActive(false);
            PlayerPrefs.DeleteKey(saveday);
            PlayerPrefs.DeleteKey(saveplot);
        }
    }
}
