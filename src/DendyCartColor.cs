/*
 * Gives the object's renderer material a random colour once at startup, drawing each red, green
 * and blue channel between 0 and 1.
 */
using System;
using UnityEngine;

[Serializable]
public class DendyCartColor : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<Renderer>().material.color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
	}

	public virtual void Main()
	{
	}
}
