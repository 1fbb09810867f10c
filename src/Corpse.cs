/*
 * Grows a planted corpse in a garden plot, with a second path: enough piss hits turn it into a
 * Bart head, which later grows into a full Bart instead of the normal corpse. Plot state is stored
 * in PlayerPrefs under per-object keys from SaveName.id: plant type, planting day, form, remaining
 * piss count and a filled marker. Start hides the object when the plot doesn't hold a corpse, and
 * reloads the remaining piss count if piss was already added.
 */
using System;
using UnityEngine;

[Serializable]
public class Corpse : MonoBehaviour
{
    public GameObject corpseFull;
    public GameObject bartFull;
    public GameObject bartHead;
    private int dayPlanted;
    private string saveday = string.Empty;
    private string saveplot = string.Empty;
    private string saveform = string.Empty;
    private string savepiss = string.Empty;
    private string savefilled = string.Empty;
    /// <summary>
    /// Counts down by one per piss collision; at zero or below, the corpse switches to the Bart
    /// head form.
    /// </summary>
    private int pissNeeded = 25;
    public virtual void Start()
    {
        saveday = SaveName.id(gameObject, "dayPlanted");
        saveplot = SaveName.id(gameObject, "foodPlanted");
        saveform = SaveName.id(gameObject, "corpseForm");
        savepiss = SaveName.id(gameObject, "savePissCorpse");
        savefilled = SaveName.id(gameObject, "corpseFilled");
        if (PlayerPrefs.GetString(saveplot) != "Corpse")
        {
            gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString(savefilled) == "corpseFilled")
        {
            pissNeeded = PlayerPrefs.GetInt(savepiss);
        }
    }

    public virtual void OnEnable()
    {
        dayPlanted = Schedule.day;
        PlayerPrefs.SetInt(saveday, dayPlanted);
        PlayerPrefs.SetString(saveplot, "Corpse");
    }

    public virtual void Update()
    {
        // Growth needs more than four days. Planted on day 10, it grows on day 15 (10 < 11) but
        // not on day 14.
        if (PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 4 && PlayerPrefs.GetString(saveform) != "BartHead")
        {
            corpseFull.SetActive(true);
            ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
            gameObject.SetActive(false);
            PlayerPrefs.DeleteKey(saveday);
            PlayerPrefs.DeleteKey(saveplot);
        }
        else
        {
            // The Bart head path also resets the piss counter to 25 and deletes the piss and
            // filled keys, so a later planting starts from scratch.
            if (PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 4 && PlayerPrefs.GetString(saveform) == "BartHead")
            {
                bartFull.SetActive(true);
                bartHead.SetActive(false);
                pissNeeded = 25;
                PlayerPrefs.DeleteKey(savepiss);
                PlayerPrefs.DeleteKey(savefilled);
                ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
                gameObject.SetActive(false);
                PlayerPrefs.DeleteKey(saveday);
                PlayerPrefs.DeleteKey(saveplot);
            }
        }
        // Once the count reaches zero, the BartHead form is saved, the head object is shown and
        // this object hides itself.
        if (pissNeeded <= 0)
        {
            PlayerPrefs.SetString(saveform, "BartHead");
            bartHead.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Piss(Clone)")
        {
            // Each piss collision removes one. The new count and the filled marker are saved so
            // that Start can resume from them.
            pissNeeded--;
            PlayerPrefs.SetInt(savepiss, pissNeeded);
            PlayerPrefs.SetString(savefilled, "corpseFilled");
        }
    }
}
