/*
 * Fires while the right mouse button is held, spawning a bullet every frame at this object's
 * position. Each bullet is pushed forward with force 500 and ignores collisions with the player,
 * and the shoot sound restarts.
 */
using System;
using UnityEngine;

[Serializable]
public class GunShoot : MonoBehaviour
{
    [NonSerialized]
    public static GameObject player;

    public AudioClip shootSound;

    public GameObject[] bullet ;
    
    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual void Update()
    {
        if(Input.GetMouseButton(1))
        {
            // The integer Range excludes 5, so only elements 1 to 4 are picked.
            GameObject newBullet = UnityEngine.Object.Instantiate(bullet[UnityEngine.Random.Range(1, 5)], transform.position, transform.rotation);

            newBullet.GetComponent<Rigidbody>().AddForce(newBullet.transform.forward * 500);
            Physics.IgnoreCollision(newBullet.GetComponent<Collider>(), player.GetComponent<Collider>());


            GetComponent<AudioSource>().clip = shootSound;
            GetComponent<AudioSource>().Play();
        }
    }
    
    public virtual void Main()
    {
    }
}
