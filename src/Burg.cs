/*
 * A clickable food pickup. A click from within six units plays a sound through the manager's audio
 * source, adds items and stat gains to PlayerStates, saves them to PlayerPrefs, and destroys the
 * pickup.
 */
using System;
using UnityEngine;

[Serializable]
public class Burg : MonoBehaviour
{
    [NonSerialized]
    public static GameObject player;
    public AudioClip useClip;
    private GameObject manager;
    public virtual void Start()
    {
        manager = GameObject.Find("Manager(Clone)");
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual void OnMouseDown()
    {
        float fDistance = Vector3.Distance(player.transform.position, transform.position);
        // Clicks from farther than six units are ignored, and nothing is granted.
        if (fDistance > 6)
        {
            return;
        }
        manager.GetComponent<AudioSource>().PlayOneShot(useClip);
        PlayerStates.seeds += 2;
        PlayerStates.meats += 2;
        PlayerStates.crumbs += 2;
        PlayerStates.hunger += 30;
        PlayerStates.piss += 25;
        ActionBox.dialogue = "> You got 2 [[MEAT FLAKES]] - 2 [[CRUMBS]] - AND 2 [SEEDS] FROM THE BURG! WOW!";
        PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
        PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
        PlayerPrefs.SetInt("Meats", PlayerStates.meats);
        PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
        // Piss is cast to int before saving, so any fractional part is dropped; Continue reads it
        // back with GetInt.
        PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
        Destroy(gameObject);
    }
}
