/*
 * Caches the spawned player on start, and makes the glitch say a complaint line whenever a piss
 * projectile collides with it.
 */
using System;
using UnityEngine;

[Serializable]
public class BigGlitch : MonoBehaviour
{
    [NonSerialized]
    public static GameObject player;
    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        // The name must match the spawned clone's name exactly, so only instantiated piss objects
        // trigger the line.
        if (other.gameObject.name == "Piss(Clone)")
        {
            TextBox.dialogue = "> (BIG GLITCH) SAYS: \"ACK! DON\'T DO THAT! HAVE YOU NO DECENCY? UGH!\"";
        }
    }
}
