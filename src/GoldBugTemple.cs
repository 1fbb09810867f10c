/*
 * Temple priestess that, when clicked within 6 units, plays its sound and compares
 * HolyBowlPiss.curDay with Schedule.day. If they differ she tells the player to use the holy bowl;
 * if they match she says today's blessing is already taken.
 */
using System;
using UnityEngine;

[Serializable]
public class GoldBugTemple : MonoBehaviour
{
    private GameObject selectionMenu;
    private GameObject player;

    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual void OnMouseDown()
    {
        float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
        // Clicks from farther than 6 units match neither branch and do nothing.
        if(!(playerDistance > 6) && (HolyBowlPiss.curDay != Schedule.day))
        {
            GetComponent<AudioSource>().Play();
            TextBox.dialogue = "> (BUG PRIESTESS) SAYS: \"HAVE YOU COME TO WORSHIP TODAY? PISS IN THE HOLY BOWL IN FRONT OF ME TO RECEIVE THE BLESSING OF THE GODDESS.\"";
            
        }
        else if(!(playerDistance > 6) && (HolyBowlPiss.curDay == Schedule.day))
        {
            GetComponent<AudioSource>().Play();
            TextBox.dialogue = "> (BUG PRIESTESS) SAYS: \"YOU HAVE ALREADY RECEIVED YOUR BLESSING TODAY!\"";
           
        }
    }

    public virtual void Main()
    {
    }
}
