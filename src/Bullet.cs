/*
 * Moves forward at a fixed speed, aimed once at the ship if one exists. It spawns an explosion and
 * disappears on any trigger contact, or simply disappears after five seconds.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class Bullet : MonoBehaviour
{
    public float speed;
    private Transform target;
    public GameObject explosion;
    public Bullet()
    {
        speed = 128f;
    }

    public virtual IEnumerator Start()
    {
        // With no ship found, the bullet keeps the rotation it spawned with.
        if (GameObject.Find("DendyShip(Clone)"))
        {
            target = GameObject.Find("DendyShip(Clone)").transform;
            transform.LookAt(target);
        }
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    public virtual void Update()
    {
        // Scaling by deltaTime makes speed a rate per second, so 128 means 128 units each second
        // at any frame rate.
        transform.position = transform.position + Time.deltaTime * speed * transform.forward;
    }

    public virtual void OnTriggerEnter()
    {
        Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
        Destroy(gameObject);
    }
}
