/*
 * Scrolls this renderer's main texture vertically over time at scrollSpeed per second, defaulting
 * to 0.5.
 */
using System;
using UnityEngine;

[Serializable]
public class MaterialFlow : MonoBehaviour
{
	public float scrollSpeed;

	public MaterialFlow()
	{
		scrollSpeed = 0.5f;
	}

	public virtual void Update()
	{
		float x = Time.time * scrollSpeed;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, x));
	}
}
