/*
 * Waits three seconds after spawning, then creates the explosion prefab at the bomb's position and
 * rotation and destroys the bomb.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class Bomb : MonoBehaviour
{
    public GameObject explosion;
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
        Destroy(gameObject);
    }
}
