/*
 * A pickup that, when clicked within 6 units, plays a sound on the manager's AudioSource and adds
 * 6 to PlayerStates.gold. It saves the total under "Gold" and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class GoldBars : MonoBehaviour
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
        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        if(!(playerDistance > 6))
        {
            // The sound plays from the manager object, so it isn't cut off when this bar is
            // destroyed.
            manager.GetComponent<AudioSource>().PlayOneShot(useClip);
            PlayerStates.gold += 6;
            ActionBox.dialogue = "> You got 6 [[GOLD BARS]]!";
            PlayerPrefs.SetInt("Gold", PlayerStates.gold);
            UnityEngine.Object.Destroy(gameObject); 
            
        }
    }

    public virtual void Main()
    {
    }
}
