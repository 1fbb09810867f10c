/*
 * Spawns the cart prefab at this object's position and rotation right away, then again every
 * waitTime seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class CartSpawn : MonoBehaviour
{
    public GameObject dendyCart;
    public float waitTime;
    public bool canSpawn;
    public CartSpawn()
    {
        canSpawn = true;
    }

    public virtual void Start()
    {
        InvokeRepeating("SpawnCart", 0, waitTime);
    }

    public virtual void SpawnCart()
    {
        // Clearing canSpawn pauses spawning, but the repeating call stays scheduled and resumes
        // when the flag is set again.
        if (canSpawn)
        {
            Instantiate(dendyCart, gameObject.transform.position, gameObject.transform.rotation);
        }
    }
}
