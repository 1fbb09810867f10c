/*
 * Rewrites the attached GUIText every frame. Its listed prices must match the amounts
 * FarmerMarket.Update applies.
 */
using System;
using UnityEngine;

[Serializable]
public class FarmerMarketMenu : MonoBehaviour
{
	public FarmerMarketMenu()
	{
	}

	public virtual void Update()
	{
		this.GetComponent<GUIText>().text = "SELL ME YOUR STUFF:\n(1) 5 [SEEDS]\nFOR: 10 [GOLD]\n(2) 5 [MEATS]\nFOR: 15 [GOLD]\n(3) 5 [CRUMBS]\nFOR: 20 [GOLD]\n(4) 5 [BONES]\nFOR: 50 [GOLD]\n(5) EXIT";
	}

	public virtual void Main()
	{
	}
}
