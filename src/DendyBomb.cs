/*
 * Bomb that lasts at most three seconds. Start runs as a coroutine and destroys the object after
 * the wait. If it touches a collider tagged Ground first, it spawns the explosion prefab at its
 * own position and rotation and is destroyed at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DendyBomb : MonoBehaviour
{
	public GameObject explosion;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Ground")
		{
			UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
