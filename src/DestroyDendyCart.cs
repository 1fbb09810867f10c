/*
 * Trigger volume that destroys any entering object named exactly DendyCart(Clone), which is how
 * Unity names a spawned copy of an object called DendyCart.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyDendyCart : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "DendyCart(Clone)")
		{
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
