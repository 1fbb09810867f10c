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
        speed = (128f);
    }

    /// <summary>
    /// Aims once at the ship if one exists; otherwise the bullet keeps its spawn heading. It lives
    /// five seconds at most.
    /// </summary>
    public virtual IEnumerator Start()
    {
        if ((bool)(GameObject.Find("DendyShip(Clone)")))
        {
            target = GameObject.Find("DendyShip(Clone)").transform;
            ((Component)(this)).transform.LookAt(target);
        }
        yield return new WaitForSeconds((float)(5));
        Destroy(((Component)(this)).gameObject);
    }

    /// <summary>
    /// Moves speed units per second, 128 by default, whatever the frame rate.
    /// </summary>
    public virtual void Update()
    {
        ((Component)(this)).transform.position = ((Component)(this)).transform.position + Time.deltaTime * speed * ((Component)(this)).transform.forward;
    }

    /// <summary>
    /// Any trigger contact explodes the bullet, whatever it touched.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
        Instantiate(explosion, ((Component)(this)).gameObject.transform.position, ((Component)(this)).gameObject.transform.rotation);
        Destroy(((Component)(this)).gameObject);
    }
}
