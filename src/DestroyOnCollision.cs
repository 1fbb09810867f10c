/*
 * Destroys this object when it hits anything other than the two named clones, and makes a
 * kinematic Rigidbody on the other object physics-driven.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyOnCollision : MonoBehaviour
{
	public DestroyOnCollision():base(){}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name != "Piss(Clone)" && collision.gameObject.name != "First Person Controller(Clone)")
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		if(collision.gameObject.GetComponent<Rigidbody>() && collision.gameObject.GetComponent<Rigidbody>().isKinematic)
		{
			collision.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	
	public virtual void Main()
	{
	}
	
}
