/*
 * Keeps this object alive across scene loads, marking it in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class DoNotDestroy : MonoBehaviour
{
	public DoNotDestroy():base(){}
	
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}
	
	public virtual void Main()
	{
	}
	
}
