/*
 * Teleports the player to a fixed point when the player's collider enters this trigger, covering
 * the jump with a camera fade out and fade in.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class CryptOfficesBeam : MonoBehaviour
{
    [NonSerialized]
    public static GameObject player;
    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");
    }

    /// <summary>
    /// As a coroutine, this pauses for one second between sending fadeOut and moving the player,
    /// then sends fadeIn.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "First Person Controller(Clone)")
        {
            Camera.main.SendMessage("fadeOut");
            yield return new WaitForSeconds(1);
            player.transform.position = new Vector3(-4, -3, -39);
            Quaternion rotation = player.transform.rotation;
            rotation.y = 0f;
            player.transform.rotation = rotation;
            Camera.main.SendMessage("fadeIn");
        }
    }
}
